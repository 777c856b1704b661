/*
 * Builds display names for enemies and allies. GetEnemyName looks up a localized name for the
 * enemy type in the monster resource table and falls back to the enum name. For a subset of types
 * it then adds a localized variant word before or after that name. GetAllyNames returns a fixed
 * pair of literal names per ally type and falls back to the enum name in the first slot only.
 * Neither method keeps state between calls, so each call depends only on its arguments and the
 * resource lookups.
 */
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
	/// <summary>
	/// A monster stats helper.
	/// </summary>
	public partial class EnemyStatsHelper 
	{
		/// <summary>
		/// Resolves the name in two stages: the switch picks a resource key per type (and, for
		/// insect, beasts and boss_twinsdemon, per wizard variant), then an optional second stage
		/// decorates the name with a variant word. Types not listed in the switch get the enum's
		/// own name.
		/// </summary>
		public static string GetEnemyName (Common.XQConsts.EnemiesTypes enemyType, Common.XQConsts.EnemiesVariants enemyVariant) {
			// Starts empty so that a type with no case, or a lookup that yields null or empty,
			// reaches the enum-name fallback below.
			string result = string.Empty;
			// Set only for goblin, zombie, orc, skeleton, wraith, ratkin, ratkin_leader,
			// demon_dog, troll and lizard; only these ten types get a variant word added, and
			// every other type ignores enemyVariant outside its own case.
			bool isDefaultVariant = false;

			switch (enemyType) {
			case Common.XQConsts.EnemiesTypes.spider:
				result = Language.XMonstersRes.GetString ("enemy_spider");
				break;
			case Common.XQConsts.EnemiesTypes.goblin:
				result = Language.XMonstersRes.GetString ("enemy_goblin");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.troll_giant:
				result = Language.XMonstersRes.GetString ("enemy_troll_giant");
				break;
			case Common.XQConsts.EnemiesTypes.zombie:
				result = Language.XMonstersRes.GetString ("enemy_zombie");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.zombie_leader:
				result = Language.XMonstersRes.GetString ("enemy_zombie_leader");
				break;
			case Common.XQConsts.EnemiesTypes.spider1_giant:
				result = Language.XMonstersRes.GetString ("enemy_spider1_giant");
				break;
			case Common.XQConsts.EnemiesTypes.spider2_arachnid:
				result = Language.XMonstersRes.GetString ("enemy_spider2_arachnid");
				break;
			case Common.XQConsts.EnemiesTypes.spider3_mutant:
				result = Language.XMonstersRes.GetString ("enemy_spider3_mutant");
				break;
			case Common.XQConsts.EnemiesTypes.spider4_alien:
				result = Language.XMonstersRes.GetString ("enemy_spider4_alien");
				break;
			case Common.XQConsts.EnemiesTypes.orc:
				result = Language.XMonstersRes.GetString ("enemy_orc");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.ogre:
				result = Language.XMonstersRes.GetString ("enemy_ogre");
				break;
			case Common.XQConsts.EnemiesTypes.fat_ogre:
				result = Language.XMonstersRes.GetString ("enemy_fat_ogre");
				break;
			case Common.XQConsts.EnemiesTypes.hellrot:
				result = Language.XMonstersRes.GetString ("enemy_hellrot");
				break;
			case Common.XQConsts.EnemiesTypes.demon_dark:
				result = Language.XMonstersRes.GetString ("enemy_demon_dark");
				break;
			case Common.XQConsts.EnemiesTypes.skeleton:
				result = Language.XMonstersRes.GetString ("enemy_skeleton");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.wraith:
				result = Language.XMonstersRes.GetString ("enemy_wraith");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.ghoul:
				result = Language.XMonstersRes.GetString ("enemy_ghoul");
				break;
			case Common.XQConsts.EnemiesTypes.ratkin:
				result = Language.XMonstersRes.GetString ("enemy_ratkin");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.ratkin_leader:
				result = Language.XMonstersRes.GetString ("enemy_ratkin_leader");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.poison_trap:
				result = Language.XMonstersRes.GetString ("enemy_poison_trap");
				break;
			case Common.XQConsts.EnemiesTypes.poison_claw:
				result = Language.XMonstersRes.GetString ("enemy_poison_claw");
				break;
			case Common.XQConsts.EnemiesTypes.pangolin:
				result = Language.XMonstersRes.GetString ("enemy_pangolin");
				break;
			case Common.XQConsts.EnemiesTypes.insect:
				// The wizard variant gets its own resource key here rather than a variant word,
				// because insect does not set isDefaultVariant; any other variant, archer
				// included, yields the plain insect name.
				if (enemyVariant == Common.XQConsts.EnemiesVariants.wizard) {
					result = Language.XMonstersRes.GetString ("enemy_insect_wizard");
				} else {
					result = Language.XMonstersRes.GetString ("enemy_insect");
				}
				break;
			case Common.XQConsts.EnemiesTypes.parazite_slider:
				result = Language.XMonstersRes.GetString ("enemy_parazite_slider");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_spider:
				result = Language.XMonstersRes.GetString ("enemy_parazite_spider");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_soldier:
				result = Language.XMonstersRes.GetString ("enemy_parazite_soldier");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_slug:
				result = Language.XMonstersRes.GetString ("enemy_parazite_slug");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_fat:
				result = Language.XMonstersRes.GetString ("enemy_parazite_fat");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_hunter:
				result = Language.XMonstersRes.GetString ("enemy_parazite_hunter");
				break;
			case Common.XQConsts.EnemiesTypes.parazite_juggernaut:
				result = Language.XMonstersRes.GetString ("enemy_parazite_juggernaut");
				break;
			case Common.XQConsts.EnemiesTypes.demon_dog:
				result = Language.XMonstersRes.GetString ("enemy_demon_dog");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.rain_soldier:
				result = Language.XMonstersRes.GetString ("enemy_rain_soldier");
				break;
			case Common.XQConsts.EnemiesTypes.rain_mage:
				result = Language.XMonstersRes.GetString ("enemy_rain_mage");
				break;
			case Common.XQConsts.EnemiesTypes.rain_leader_warrior:
				result = Language.XMonstersRes.GetString ("enemy_rain_leader_warrior");
				break;
			case Common.XQConsts.EnemiesTypes.rain_leader_giant:
				result = Language.XMonstersRes.GetString ("enemy_rain_leader_giant");
				break;
			case Common.XQConsts.EnemiesTypes.white_ghost:
				result = Language.XMonstersRes.GetString ("enemy_white_ghost");
				break;
			case Common.XQConsts.EnemiesTypes.troll:
				result = Language.XMonstersRes.GetString ("enemy_troll");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.lizard:
				result = Language.XMonstersRes.GetString ("enemy_lizard");
				isDefaultVariant = true;
				break;
			case Common.XQConsts.EnemiesTypes.lizard_leader:
				result = Language.XMonstersRes.GetString ("enemy_lizard_leader");
				break;
			case Common.XQConsts.EnemiesTypes.cyclop:
				result = Language.XMonstersRes.GetString ("enemy_cyclop");
				break;
			case Common.XQConsts.EnemiesTypes.cyclop_leader:
				result = Language.XMonstersRes.GetString ("enemy_cyclop_leader");
				break;
			case Common.XQConsts.EnemiesTypes.beasts:
				// Same pattern as insect: wizard picks a separate key, all other variants share
				// the base key, and no variant word is added later.
				if (enemyVariant == Common.XQConsts.EnemiesVariants.wizard) {
					result = Language.XMonstersRes.GetString ("enemy_beasts_wizard");
				} else {
					result = Language.XMonstersRes.GetString ("enemy_beasts");
				}
				break;
			case Common.XQConsts.EnemiesTypes.pighead:
				result = Language.XMonstersRes.GetString ("enemy_pighead");
				break;
			case Common.XQConsts.EnemiesTypes.centaur:
				result = Language.XMonstersRes.GetString ("enemy_centaur");
				break;
			case Common.XQConsts.EnemiesTypes.merc_knight:
				result = Language.XMonstersRes.GetString ("enemy_merc_knight");
				break;
			case Common.XQConsts.EnemiesTypes.merc_fallen_angel:
				result = Language.XMonstersRes.GetString ("enemy_merc_fallen_angel");
				break;
			case Common.XQConsts.EnemiesTypes.merc_evil_priest:
				result = Language.XMonstersRes.GetString ("enemy_merc_evil_priest");
				break;
			case Common.XQConsts.EnemiesTypes.merc_golem1:
				result = Language.XMonstersRes.GetString ("enemy_merc_golem1");
				break;
			case Common.XQConsts.EnemiesTypes.merc_golem2:
				result = Language.XMonstersRes.GetString ("enemy_merc_golem2");
				break;
			case Common.XQConsts.EnemiesTypes.merc_golem3:
				result = Language.XMonstersRes.GetString ("enemy_merc_golem3");
				break;
			case Common.XQConsts.EnemiesTypes.merc_golem4:
				result = Language.XMonstersRes.GetString ("enemy_merc_golem4");
				break;
			case Common.XQConsts.EnemiesTypes.boss_arachnya:
				result = Language.XMonstersRes.GetString ("enemy_boss_arachnya");
				break;
			case Common.XQConsts.EnemiesTypes.boss_axemaster:
				result = Language.XMonstersRes.GetString ("enemy_boss_axemaster");
				break;
			case Common.XQConsts.EnemiesTypes.boss_destroyer:
				result = Language.XMonstersRes.GetString ("enemy_boss_destroyer");
				break;
			case Common.XQConsts.EnemiesTypes.boss_fire_demon:
				result = Language.XMonstersRes.GetString ("enemy_boss_fire_demon");
				break;
			case Common.XQConsts.EnemiesTypes.boss_reptil:
				result = Language.XMonstersRes.GetString ("enemy_boss_reptil");
				break;
			case Common.XQConsts.EnemiesTypes.boss_dragon:
				result = Language.XMonstersRes.GetString ("enemy_boss_dragon");
				break;
			case Common.XQConsts.EnemiesTypes.boss_leviathan:
				result = Language.XMonstersRes.GetString ("enemy_boss_leviathan");
				break;
			case Common.XQConsts.EnemiesTypes.boss_demongod:
				result = Language.XMonstersRes.GetString ("enemy_boss_demongod");
				break;
			case Common.XQConsts.EnemiesTypes.boss_twinsdemon:
				// The boss twin demon is the only boss whose name depends on the variant; wizard
				// selects its own key.
				if (enemyVariant == Common.XQConsts.EnemiesVariants.wizard) {
					result = Language.XMonstersRes.GetString ("enemy_boss_twinsdemon_wizard");
				} else {
					result = Language.XMonstersRes.GetString ("enemy_boss_twinsdemon");
				}
				break;
			}

			// Also covers a listed type whose resource lookup came back null or empty, so the
			// caller never gets an empty name. For example, an unlisted type yields its enum
			// identifier text, and for a flagged type a variant word is still added to it.
			if (string.IsNullOrEmpty (result)) {
				result = enemyType.ToString ();
			}

			// Archer and wizard words go after the name and fat and strong words go before it; any
			// other variant value falls to the warrior word after the name. For example, orc with
			// fat gives the fat word, a space, then the orc name. Orc with wizard gives the orc
			// name, a space, then the wizard word.
			if (isDefaultVariant) {
				// add variant postfix
				if (enemyVariant == Common.XQConsts.EnemiesVariants.archer) {
					result = result + " " + Language.XRes.GetString ("enemyVariantArcher");
				} else if (enemyVariant == Common.XQConsts.EnemiesVariants.wizard) {
					result = result + " " + Language.XRes.GetString ("enemyVariantWizard");
				} else if (enemyVariant == Common.XQConsts.EnemiesVariants.fat) {
					result = Language.XRes.GetString ("enemyVariantFat") + " " + result;
				} else if (enemyVariant == Common.XQConsts.EnemiesVariants.strong) {
					result = Language.XRes.GetString ("enemyVariantStrong") + " " + result;
				} else {
					// common warrior
					result = result + " " + Language.XRes.GetString ("enemyVariantWarrior");
				}

			}

			// Holds either a localized name, a decorated name, or the enum text; it is never empty
			// when a flagged or listed type resolves.
			return result;
		}

		/// <summary>
		/// Returns literal names that are not looked up in any resource table, so changing them
		/// means editing this switch.
		/// </summary>
		public static string[] GetAllyNames (Common.XQConsts.AllyTypes allyType) {
			// Always two entries, both pre-set to empty so that no element is ever null; callers
			// can index 0 and 1 without checks.
			string[] result = new string[2];
			result [0] = string.Empty;
			result [1] = string.Empty;

			switch (allyType) {
			case Common.XQConsts.AllyTypes.default_knight:
				result [0] = "Cenon";
				result [1] = "Cenon";
				break;
			case Common.XQConsts.AllyTypes.barbarian1:
				result [0] = "Brogrer";
				result [1] = "Brogrer";
				break;
			case Common.XQConsts.AllyTypes.wizard1:
				result [0] = "Rowan";
				result [1] = "Rowan";
				break;
			case Common.XQConsts.AllyTypes.paladin1:
				result [0] = "Eryn";
				result [1] = "Eryn";
				break;
			case Common.XQConsts.AllyTypes.thief1:
				result [0] = "Jag";
				result [1] = "Jag";
				break;
			case Common.XQConsts.AllyTypes.shaman1:
				result [0] = "Mera";
				result [1] = "Mera";
				break;
			case Common.XQConsts.AllyTypes.dwarf1:
				result [0] = "Thrazir";
				result [1] = "Thrazir";
				break;
			case Common.XQConsts.AllyTypes.baron_daughter:
				result [0] = "Leya";
				result [1] = "Leya";
				break;
			// baron_soldier and templar1 are the only types whose two slots hold different
			// strings; every other listed type repeats the same name in both.
			case Common.XQConsts.AllyTypes.baron_soldier:
				result [0] = "Soldier";
				result [1] = "Soldato";
				break;
			case Common.XQConsts.AllyTypes.templar1:
				result [0] = "Templar";
				result [1] = "Templare";
				break;
			}

			// Only slot 0 gets the enum-name fallback; for an unlisted type slot 1 stays empty, so
			// a caller reading slot 1 must handle an empty string.
			if (string.IsNullOrEmpty (result [0])) {
				result [0] = allyType.ToString ();
			}

			// The caller gets a new array on each call, so changing it does not affect later
			// calls.
			return result;
		}
	}
}
