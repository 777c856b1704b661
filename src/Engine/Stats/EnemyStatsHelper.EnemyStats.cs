/*
 * Fills one Enemy with its full combat profile from EnemyType, EnemyVariant and CharLevel. A
 * single switch on the type picks the profile, with nested switches on the variant for families
 * that have archers, wizards or heavier forms. Each profile writes speed, health, XP, attack
 * timing keys, sounds, blood and hit look, AI fallback weights and any spell cards straight onto
 * the enemy. The same pass fills a local weapon card and a local armour card, which are finished
 * and placed in the equipment slots only after the switch. Normal types scale linearly with level
 * through Convert.ToInt32, while bosses use a zero slope and fixed XP.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;

using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine.Stats {
    /// <summary>
    /// Static helper that fills in an enemy's stats, sounds, blood look, AI weights and spells from
    /// its type and variant, then equips a generated weapon and armour. It keeps no state of its
    /// own, so each call depends only on the enemy passed in.
    /// </summary>
    public partial class EnemyStatsHelper {

        /// <summary>
        /// Expects EnemyType, EnemyVariant and CharLevel to be set before the call. Every value is
        /// written straight onto the enemy and its equipment slots, and nothing is returned. Most
        /// level-scaled formulas take the form base + slope * (CharLevel - 1), so level 1 gets
        /// exactly the base value. At CharLevel 0 or below, the slope term turns negative and
        /// lowers the base.
        /// </summary>
        public static void InitEnemyStats(Enemy enemy) {

            // The weapon and armour cards start from their type defaults. Each case below
            // overwrites only the fields it cares about, so any field a case leaves alone keeps
            // the card default.
            GameCardEquipment weaponCard = new GameCardEquipment(XQConsts.EquipCardTypes.EnemyWeapon);
            // Armour carries BlockPct and ArmorClass. The weapon carries damage, crit and ranged
            // data.
            GameCardEquipment armorCard = new GameCardEquipment(XQConsts.EquipCardTypes.EnemyArmor);

            // set new or empty fields
            enemy.Spells = new System.Collections.Generic.List<GameCardSpell>();
            // These dictionaries are replaced on every call, so the Add calls below never meet a
            // key left over from an earlier call. Inside a single case, though, each key may be
            // added only once, because Dictionary.Add throws on a duplicate key.
            enemy.TargetLengths = new System.Collections.Generic.Dictionary<string, float>();
            // TrailDirections is reset here but no case fills it, so it always leaves this method
            // empty.
            enemy.TrailDirections = new System.Collections.Generic.Dictionary<string, string>();
            // Only Spells and the three dictionaries are reset. Fields such as BloodColor,
            // BloodScale, HitYRange, HitCenterOffset and SfxTaunt are set by some cases only, so
            // cases that skip them keep whatever value the enemy already had.
            enemy.SfxTypes = new System.Collections.Generic.Dictionary<string, string>();

            // If EnemyType matches no case, nothing below runs. The enemy keeps its earlier stats,
            // the collections stay empty, and it still gets default cards with AnimationLength
            // copied from its current AttackCooldown.
            switch (enemy.EnemyType) {
                // Smallest melee profile in the table. At level 1 it ends with 4 damage, 8 armour,
                // 12 HP, 3 block and 26 XP, all among the lowest starting values here. A
                // maintainer comparing tiers can use this case as the floor.
                case XQConsts.EnemiesTypes.spider:
                    // Speed 4 is shared with the base zombie. Only the strong and fat zombies (3)
                    // and the stationary traps and claws (0) are slower than this.
                    enemy.MoveSpeed = 4.0f;
                    // Convert.ToInt32 on a float rounds to the nearest integer, and halves go to
                    // the even neighbour. Here level 1 gives 3, and the 0.1 slope adds one point
                    // only about every ten levels: level 11 gives 4.
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    // The crit suffix rounds to 0 at low levels, so early spiders get no real crit
                    // bonus. Level 11 gives 0.1 * 10 = 1.
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // The assignment chain gives DamageMin and DamageMax the same value, so this
                    // weapon always deals fixed damage. Level 3 gives 4 + 1.32 * 2 = 6.64, which
                    // rounds to 7.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (4.0f + 1.32f * (enemy.CharLevel - 1)));
                    // This value is also copied into weaponCard.AnimationLength after the switch,
                    // so changing it changes the attack animation length as well.
                    enemy.AttackCooldown = 3.6f;
                    // Level 3 gives 8 + 0.75 * 2 = 9.5, which rounds to the even value 10.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (8.0f + 0.75f * (enemy.CharLevel - 1)));
                    // Halves round to even here. Level 1 gives 12.5, which becomes 12. Level 3
                    // gives 19.5, which becomes 20.
                    enemy.HPMax = Convert.ToInt32(0 + (12.5f + 3.5f * (enemy.CharLevel - 1)));
                    // No enemy in this method gets mana. Spells are listed separately and do not
                    // rely on MPMax here.
                    enemy.MPMax = 0;
                    // XP is a flat bonus plus 10 per level with no (CharLevel - 1) offset. Level 3
                    // gives 16 + 30 = 46.
                    enemy.XPPerKill = 16 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Each melee key has a matching "AttackRange" key with the same value. Both
                    // share one animation length, so keep them in step when editing.
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    // Both spider attacks last 1.0, so whichever attack index the caller picks,
                    // the timing looked up through these keys is the same.
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    // Sound keys follow the same pairing as TargetLengths. Attack N and
                    // AttackRange N play the same sound.
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack1");
                    // Attack2 maps to a different sound name from Attack1, so the two attacks
                    // share a length but not a sound.
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack2");
                    // Keep this equal to the number of "AttackN" keys added above. Here that is
                    // Attack1 and Attack2.
                    enemy.AvailableAttacksCount = 2;

                    // Death and hurt names are lower-case, dash-separated keys, unlike the
                    // PascalCase attack sound names. Both are stored as plain strings and nothing
                    // in this method checks that a sound exists under that name.
                    enemy.SfxDeathName = "spider-small-dead";
                    enemy.SfxHurtName = "spider-small-hurt";
                    // Every case sets SfxSteps to the same "x", so step sounds do not vary by
                    // type.
                    enemy.SfxSteps = "x";

                    // DarkGreen is also chosen by every zombie variant, the zombie leader,
                    // spider3_mutant, the melee lizard and boss_destroyer. Any case without a
                    // BloodColor assignment keeps the colour the enemy already had.
                    enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                    // A scale of 0.7 ties with the melee poison claw. Only the claw caster goes
                    // lower, at 0.6.
                    enemy.BloodScale = 0.7f;
                    // Two-element range as a lower and upper bound. Only some types set it; the
                    // rest keep their previous value.
                    enemy.HitYRange = new float[] { 0.1f, 0.3f };

                    // The spider sets the lowest fallback weights used in melee cases. Poison
                    // claws go lower still, with 0.
                    enemy.AiFallbackChances = 1;
                    // The pair (1, 1) is also used by every zombie variant. Most normal enemies
                    // use (3, 2), and the elites and bosses mostly use (1, 3).
                    enemy.AiFallbackAggressive = 1;
                    break;

                // Goblins pick their profile from EnemyVariant. Archer and wizard have their own
                // cases, and every other value takes the melee default. All three variants share
                // the goblin death and hurt names, the 0.9 blood scale and the flat XP bonus of
                // 18.
                case XQConsts.EnemiesTypes.goblin:
                    // Listing default first does not change matching. Any variant not named below,
                    // including none, falls into it.
                    switch (enemy.EnemyVariant) {
                        // Base goblin melee set, used for every variant other than archer and
                        // wizard.
                        default:
                            // The melee goblin starts at 7 damage, 20 armour, 25 HP and 28 XP. It
                            // moves at 6.7, a little faster than the archer and wizard at 6.5.
                            enemy.MoveSpeed = 6.7f;
                            // This block formula is used by nearly every normal enemy. Level 1
                            // gives 3 and level 21 gives 3 + 0.1 * 20 = 5.
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            // Every matched case adds exactly one crit_pct suffix, even when its
                            // value rounds to 0. The suffix is therefore present on the weapon
                            // card for all known types, and only its Value varies.
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 7. Level 5 gives 7 + 1.21 * 4 = 11.84, which rounds to
                            // 12.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (7.0f + 1.21f * (enemy.CharLevel - 1)));
                            // The melee goblin's 1.8 cooldown is shared by many other cases in
                            // this method.
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 20 armour, and each level adds 1, so level 11 gives
                            // 30.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.0f * (enemy.CharLevel - 1)));
                            // Level 1 gives 25, and each level adds 7, so level 4 gives 25 + 21 =
                            // 46.
                            enemy.HPMax = Convert.ToInt32(0 + (25.0f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            // Level 1 gives 18 + 10 = 28.
                            enemy.XPPerKill = 18 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // The three attacks get rising lengths of 0.9, 1.1 and 1.2. The
                            // AttackRange twin of each must carry the same number, or the two
                            // names for one attack would disagree.
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            enemy.TargetLengths.Add("Attack2", 1.1f);
                            enemy.TargetLengths.Add("AttackRange2", 1.1f);
                            enemy.TargetLengths.Add("Attack3", 1.2f);
                            enemy.TargetLengths.Add("AttackRange3", 1.2f);
                            enemy.SfxTypes.Add("Attack1", "GoblinAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "GoblinAttack1");
                            enemy.SfxTypes.Add("Attack2", "GoblinAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "GoblinAttack2");
                            enemy.SfxTypes.Add("Attack3", "GoblinAttack3");
                            enemy.SfxTypes.Add("AttackRange3", "GoblinAttack3");
                            // Three attacks, matching the three Attack keys added above.
                            enemy.AvailableAttacksCount = 3;

                            // The goblin death and hurt names are shared by all three goblin
                            // variants and by rain_soldier.
                            enemy.SfxDeathName = "goblin-dead";
                            enemy.SfxHurtName = "goblin-hurt";
                            enemy.SfxSteps = "x";

                            // BloodColor is not set in this branch, so the enemy keeps whatever
                            // colour it already had.
                            enemy.BloodScale = 0.9f;

                            // (3, 2) is the most common fallback pair among normal enemies. All
                            // three goblin variants use it.
                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            // This break leaves only the inner variant switch. The outer break
                            // after the inner switch is what leaves the type switch.
                            break;

                        // Ranged archer. IsRanged and the projectile data are set on the weapon
                        // card itself, not on the enemy.
                        case XQConsts.EnemiesVariants.archer:
                            // The archer starts at 8 damage, 15 armour, 15 HP and 28 XP. It keeps
                            // 6.5 speed against the melee goblin's 6.7, but has 60 percent of its
                            // base HP (15 against 25).
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 8, and level 3 gives 8 + 1.54 * 2 = 11.08, which
                            // rounds to 11.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (8.0f + 1.54f * (enemy.CharLevel - 1)));
                            // The 1.92 cooldown is a little longer than the melee goblin's 1.8.
                            enemy.AttackCooldown = 1.92f;
                            // 0.75 per level. Level 5 gives 15 + 3 = 18 armour.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.75f * (enemy.CharLevel - 1)));
                            // Level 1 gives 15, and level 3 gives 15 + 7.7 = 22.7, which rounds to
                            // 23.
                            enemy.HPMax = Convert.ToInt32(0 + (15.0f + 3.85f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            // Without IsRanged, the RangedStats values set next would sit on a
                            // melee weapon.
                            weaponCard.IsRanged = true;
                            // Range 6. The goblin wizard uses 7 and the boss wizard uses 9.
                            weaponCard.RangedStats.RangeSize = 6f;
                            // The orc and skeleton archers use the same arrow projectile name.
                            // Arrows set no ProjectileExplosion, so that field keeps whatever the
                            // new card held.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                            // Speed 1.5 for arrows, against 1 for every projectile that has an
                            // explosion name. The ratkin bullet (2) and the lizard spear (1.3) are
                            // the only other speeds.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                            // Every ranged case in this method uses the same 2.5 lifetime, so only
                            // range, speed, type and offset tell them apart.
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The spawn offset is a local Vector3 offset for where the projectile
                            // appears. Each type tunes its own.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.1f, 0f, 0f);
                            // Archers use the same XP formula as the melee goblin. Being ranged
                            // adds nothing.
                            enemy.XPPerKill = 18 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            // Only the one attack pair exists, matching AvailableAttacksCount = 1.
                            enemy.SfxTypes.Add("Attack1", "Bow2");
                            enemy.SfxTypes.Add("AttackRange1", "Bow2");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "goblin-dead";
                            enemy.SfxHurtName = "goblin-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 0.9f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The wizard has both a ranged weapon projectile and a separate spell
                        // card.
                        case XQConsts.EnemiesVariants.wizard:
                            // The goblin wizard starts at 6 damage, 10 armour, 12 HP and 28 XP. It
                            // keeps the archer's 6.5 speed and trades lower damage (6 base against
                            // 8) for a spell card.
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 6, and level 4 gives 6 + 1.43 * 3 = 10.29, which
                            // rounds to 10.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (6.0f + 1.43f * (enemy.CharLevel - 1)));
                            // The 2.04 cooldown is the longest of the three goblin variants, and
                            // it also becomes this weapon's animation length.
                            enemy.AttackCooldown = 2.04f;
                            // 0.75 is an exact binary fraction, so exact halves occur. Level 3
                            // gives 11.5, which rounds to the even value 12.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 0.75f * (enemy.CharLevel - 1)));
                            // Level 1 gives 12.5, which rounds down to the even value 12. Level 2
                            // gives 16.35, which rounds to 16.
                            enemy.HPMax = Convert.ToInt32(0 + (12.5f + 3.85f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            // RangeSize is a float, although every range set in this method is a
                            // whole number between 6 and 9.
                            weaponCard.RangedStats.RangeSize = 7f;
                            // Fire projectile with a named explosion. Arrow projectiles above set
                            // no explosion.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                            // Every projectile in this method that has an explosion name moves at
                            // speed 1.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The spawn offset (0.6, 0, 0.8) puts the shot further out on X and Z
                            // than the goblin archer's (0.1, 0, 0).
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.6f, 0f, 0.8f);
                            enemy.XPPerKill = 18 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            // "NA" is used for every wizard and caster attack sound, in place of a
                            // named sound.
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "goblin-dead";
                            enemy.SfxHurtName = "goblin-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 0.9f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // The spell's stats scale with CharLevel through EnemySpellStats. Its
                            // argument values are passed as they stand and are not read by this
                            // method.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Cast1", 0f, 0f, "FrostMuzzleBig", "AreaIceRain8", 0f, 0f, "HitEffectBlue",
                                "GoblinSpell1", 12f, 70, 35, 0.7f)));
                            // Spells and AvailableAttacksCount are independent. This wizard ends
                            // with one weapon attack and one entry in Spells.
                            break;
                    }
                    // Ends the goblin type after whichever variant ran.
                    break;

                // Large single-variant enemy with 150 base HP, far above the early normal types.
                case XQConsts.EnemiesTypes.troll_giant:
                    // troll_giant starts at 16 damage, 20 armour, 150 HP, 4 block and 50 XP. Its
                    // 6.0 speed is slower than the melee goblin but faster than the spiders and
                    // zombies.
                    enemy.MoveSpeed = 6.0f;
                    // Block starts at 4 here, compared with 3 for almost every other normal type.
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (4.0f + 0.1f * (enemy.CharLevel - 1)));
                    // This is the normal crit formula, so the giant's higher HP and block do not
                    // carry over into its crit suffix.
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 16, and level 3 gives 16 + 1.98 * 2 = 19.96, which rounds to
                    // 20.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 1.98f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 2.04f;
                    // Level 1 gives 20. Level 2 gives 21.7, which rounds to 22.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.7f * (enemy.CharLevel - 1)));
                    // Level 5 gives 150 + 8.4 * 4 = 183.6, which rounds to 184.
                    enemy.HPMax = Convert.ToInt32(0 + (150.0f + 8.4f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Tougher enemies raise only the flat XP bonus. The per-level 10 stays the
                    // same for all normal types.
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // All three attacks last 1.3, so the choice of attack does not change timing
                    // for this type.
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.TargetLengths.Add("Attack3", 1.3f);
                    enemy.TargetLengths.Add("AttackRange3", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "TrollAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "TrollAttack1");
                    enemy.SfxTypes.Add("Attack2", "TrollAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "TrollAttack2");
                    enemy.SfxTypes.Add("Attack3", "TrollAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "TrollAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "troll-dead";
                    enemy.SfxHurtName = "troll-hurt";
                    // SfxTaunt is set only by some types. The rest keep their earlier value.
                    enemy.SfxTaunt = "troll-taunt";
                    enemy.SfxSteps = "x";

                    // 1.6 is the largest blood scale outside the bosses. Only boss_destroyer (1.7)
                    // and boss_leviathan (1.8) go higher.
                    enemy.BloodScale = 1.6f;

                    // (2, 3) is the weight pair used by the heavier non-boss types, such as
                    // spider3, spider4 and several leaders.
                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;

                    // Charge spell reused unchanged by parazite_hunter below.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdCharge, enemy.CharLevel,
                        "Taunt", 0f, 0.4f, "", "AreaSpinningStorm", 0f, 0f, "HitEffectBlue",
                        "TrollCharge", 10f, 80, 40, 1f)));
                    break;

                case XQConsts.EnemiesTypes.zombie:
                    // Zombie variants differ mainly in speed, damage, armour and HP. XP stays 20 +
                    // 10 per level for all of them.
                    switch (enemy.EnemyVariant) {
                        // Plain zombie, used for every variant other than strong and fat.
                        default:
                            enemy.MoveSpeed = 4.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // 7.5 is an exact half, so level 1 rounds to the even value 8. Level 2
                            // gives 9.7, which rounds to 10.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (7.5f + 2.2f * (enemy.CharLevel - 1)));
                            // 1.56 is the shortest zombie cooldown. The strong variant uses 1.68
                            // and the fat variant 2.16.
                            enemy.AttackCooldown = 1.56f;
                            // Level 1 gives 10, and level 3 gives 10 + 1.6 = 11.6, which rounds to
                            // 12.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 0.8f * (enemy.CharLevel - 1)));
                            // Level 1 gives 22.5, which rounds to the even value 22.
                            enemy.HPMax = Convert.ToInt32(0 + (22.5f + 6.3f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            // Level 1 gives 30 XP, and each later level adds 10.
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Attack1 is longer (1.1) than Attack2 (0.9). All three zombie
                            // variants reuse these lengths, so only the sound names differ between
                            // them.
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 0.9f);
                            enemy.TargetLengths.Add("AttackRange2", 0.9f);
                            enemy.SfxTypes.Add("Attack1", "ZombieAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "ZombieAttack1");
                            enemy.SfxTypes.Add("Attack2", "ZombieAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "ZombieAttack2");
                            enemy.AvailableAttacksCount = 2;

                            // These death and hurt names are shared by every zombie variant and by
                            // zombie_leader.
                            enemy.SfxDeathName = "zombie-dead";
                            enemy.SfxHurtName = "zombie-hurt";
                            enemy.SfxSteps = "x";

                            // Zombie branches set BloodColor but never BloodScale, so the scale
                            // stays at its previous value.
                            enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                            enemy.AiFallbackChances = 1;
                            enemy.AiFallbackAggressive = 1;
                            break;

                        // Slower than the base zombie (3 against 4) but with more damage, armour
                        // and HP.
                        case XQConsts.EnemiesVariants.strong:
                            enemy.MoveSpeed = 3.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 9, and level 2 gives 9 + 2.31 = 11.31, which rounds to
                            // 11.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (9.0f + 2.31f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.68f;
                            // Level 1 gives 15 armour, half again the base zombie's 10, on the
                            // same 0.8 slope.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.8f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 6.65f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 0.9f);
                            enemy.TargetLengths.Add("AttackRange2", 0.9f);
                            // The strong zombie has its own sound names, although its attack
                            // lengths match the base zombie.
                            enemy.SfxTypes.Add("Attack1", "ZombieStrongAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "ZombieStrongAttack1");
                            enemy.SfxTypes.Add("Attack2", "ZombieStrongAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "ZombieStrongAttack2");
                            enemy.AvailableAttacksCount = 2;

                            enemy.SfxDeathName = "zombie-dead";
                            enemy.SfxHurtName = "zombie-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                            enemy.AiFallbackChances = 1;
                            enemy.AiFallbackAggressive = 1;
                            break;

                        // Slowest zombie variant, with the longest cooldown (2.16) of the three.
                        case XQConsts.EnemiesVariants.fat:
                            enemy.MoveSpeed = 3.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 11, and level 2 gives 13.53, which rounds to 14.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (11.0f + 2.53f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 2.16f;
                            // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30, and level 3 gives 30 + 14.7 = 44.7, which rounds
                            // to 45.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.35f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 0.9f);
                            enemy.TargetLengths.Add("AttackRange2", 0.9f);
                            // The fat zombie also has its own sound names on the shared 1.1 and
                            // 0.9 lengths.
                            enemy.SfxTypes.Add("Attack1", "ZombieFatAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "ZombieFatAttack1");
                            enemy.SfxTypes.Add("Attack2", "ZombieFatAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "ZombieFatAttack2");
                            enemy.AvailableAttacksCount = 2;

                            enemy.SfxDeathName = "zombie-dead";
                            enemy.SfxHurtName = "zombie-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                            enemy.AiFallbackChances = 1;
                            enemy.AiFallbackAggressive = 1;
                            break;
                    }
                    // Ends the zombie type after its variant.
                    break;

                // Leader with 150 base HP and a slow-area spell.
                case XQConsts.EnemiesTypes.zombie_leader:
                    // The leader starts at 13 damage, 20 armour, 150 HP and 50 XP. Its speed of 5
                    // sits between the base zombie (4) and most other melee types.
                    enemy.MoveSpeed = 5.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 13, and level 2 gives 15.64, which rounds to 16.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (13.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Same armour curve as troll_giant. Level 2 gives 21.7, which rounds to 22.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.7f * (enemy.CharLevel - 1)));
                    // Level 3 gives 150 + 14 * 2 = 178.
                    enemy.HPMax = Convert.ToInt32(0 + (150.0f + 14.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // The leaders' flat bonus of 40 plus 10 per level gives 50 XP at level 1.
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Both leader attacks last 1.1, so they differ only in sound.
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "ZombieLeaderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "ZombieLeaderAttack1");
                    enemy.SfxTypes.Add("Attack2", "ZombieLeaderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "ZombieLeaderAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "zombie-dead";
                    enemy.SfxHurtName = "zombie-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                    enemy.AiFallbackChances = 1;
                    // The leader keeps the zombies' chance weight of 1 but raises the aggressive
                    // weight to 3.
                    enemy.AiFallbackAggressive = 3;

                    // The spell's second-to-last number is 0 here, while the other area spells use
                    // positive values.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdSlowAoE, enemy.CharLevel,
                        "Ground1", 0f, 0.5f, "ShadowMuzzleBig", "AreaZombieGrab6", 0f, 0f, "DebufDark",
                        "ZombieSpell1", 12f, 90, 30, 0f)));
                    break;

                // From here on, the spider types climb in damage, armour and HP from one to the
                // next.
                case XQConsts.EnemiesTypes.spider1_giant:
                    // spider1_giant starts at 10 damage, 10 armour, 28 HP and 30 XP. It is faster
                    // than the small spider (5.5 against 4), and all the numbered spider types
                    // share that 5.5 speed.
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 10, and level 2 gives 11.98, which rounds to 12.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (10.0f + 1.98f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Slope 1 per level. Level 1 gives 10 and level 6 gives 15.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 1.0f * (enemy.CharLevel - 1)));
                    // Level 1 gives 27.5, which rounds to 28.
                    enemy.HPMax = Convert.ToInt32(0 + (27.5f + 7.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Standard flat 20, so level 1 gives 30 XP, 4 more than the small spider's 26.
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 0.9f);
                    enemy.TargetLengths.Add("AttackRange1", 0.9f);
                    enemy.TargetLengths.Add("Attack2", 0.9f);
                    enemy.TargetLengths.Add("AttackRange2", 0.9f);
                    // Reuses the small spider's two attack sounds, as well as its death and hurt
                    // names below.
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack1");
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-small-dead";
                    enemy.SfxHurtName = "spider-small-hurt";
                    enemy.SfxSteps = "x";

                    // BloodScale is not set in this case, so it keeps its previous value.
                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    // Same hit height band as the small spider, 0.1 to 0.3.
                    enemy.HitYRange = new float[] { 0.1f, 0.3f };

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // spider2_arachnid starts at 13 damage, 12 armour, 30 HP and 30 XP. It keeps
                // spider1's speed and cooldown and raises damage, armour and HP.
                case XQConsts.EnemiesTypes.spider2_arachnid:
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 13, and level 3 gives 13 + 4.4 = 17.4, which rounds to 17.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (13.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 12, and level 4 gives 15.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (12.0f + 1.0f * (enemy.CharLevel - 1)));
                    // Level 1 gives 30. Level 2 gives 37.35, which rounds to 37.
                    enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.35f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 0.9f);
                    enemy.TargetLengths.Add("AttackRange1", 0.9f);
                    enemy.TargetLengths.Add("Attack2", 0.9f);
                    enemy.TargetLengths.Add("AttackRange2", 0.9f);
                    // Attack1 uses SpiderAttack3 while Attack2 keeps SpiderAttack2, so this type
                    // shares one attack sound with the smaller spiders.
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack3");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack3");
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-small-dead";
                    enemy.SfxHurtName = "spider-small-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    enemy.BloodScale = 1.1f;
                    // The hit band moves up to 0.3 to 0.5, above the smaller spiders' 0.1 to 0.3.
                    enemy.HitYRange = new float[] { 0.3f, 0.5f };

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // Three-attack spider. Its flat XP bonus of 36 sits between the normal 20 and the
                // leaders' 40.
                case XQConsts.EnemiesTypes.spider3_mutant:
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 14, and level 2 gives 16.53, which rounds to 17.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.53f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 18. Level 2 gives 19.4, which rounds to 19.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (18.0f + 1.4f * (enemy.CharLevel - 1)));
                    // Level 1 gives 37.5, which rounds to the even value 38.
                    enemy.HPMax = Convert.ToInt32(0 + (37.5f + 8.05f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 2 gives 36 + 20 = 56.
                    enemy.XPPerKill = 36 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Attack lengths climb from 1.2 to 1.4 across the three attacks. Each
                    // AttackRange twin repeats its partner's value.
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.TargetLengths.Add("Attack3", 1.4f);
                    enemy.TargetLengths.Add("AttackRange3", 1.4f);
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack4");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack4");
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack3");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack3");
                    enemy.SfxTypes.Add("Attack3", "SpiderAttack2");
                    enemy.SfxTypes.Add("AttackRange3", "SpiderAttack2");
                    enemy.AvailableAttacksCount = 3;

                    // These spider-alien death and hurt names are shared with spider4_alien and
                    // parazite_spider.
                    enemy.SfxDeathName = "spider-alien-dead";
                    enemy.SfxHurtName = "spider-alien-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                    enemy.BloodScale = 1.3f;

                    // Uses the heavier (2, 3) weight pair, like troll_giant and spider4_alien.
                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;
                    break;

                // HitYRange is set higher than for smaller spiders, which matches a taller model.
                case XQConsts.EnemiesTypes.spider4_alien:
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // spider4_alien starts at 18 damage, 24 armour, 45 HP and 50 XP. Level 2
                    // damage is 20.64, which rounds to 21.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (18.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 24. Level 2 gives 25.4, which rounds to 25.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (24.0f + 1.4f * (enemy.CharLevel - 1)));
                    // Level 1 gives 45. Level 2 gives 53.4, which rounds to 53.
                    enemy.HPMax = Convert.ToInt32(0 + (45.0f + 8.4f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Uses the leader-sized flat bonus of 40, so level 1 gives 50 XP.
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack1");
                    // Attack2 uses SpiderAttack4, the sound spider3_mutant uses for its first
                    // attack.
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack4");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack4");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-alien-dead";
                    enemy.SfxHurtName = "spider-alien-hurt";
                    enemy.SfxSteps = "x";

                    // DarkPurple is also chosen by the melee poison claw, parazite_spider,
                    // parazite_slug, centaur and several bosses.
                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.3f;
                    enemy.HitYRange = new float[] { 0.4f, 0.6f };

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;
                    break;

                case XQConsts.EnemiesTypes.orc:
                    // Orc variants: plain melee, archer and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee orc starts at 12 damage, 25 armour, 38 HP and 30 XP. It
                            // moves at 6.5, the same as the orc archer.
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 12. Level 2 gives 14.2, which rounds to 14.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (12.0f + 2.2f * (enemy.CharLevel - 1)));
                            // The melee orc uses a 1.68 cooldown, while the archer and wizard both
                            // use 1.92.
                            enemy.AttackCooldown = 1.68f;
                            // Level 1 gives 25. Level 3 gives 27.6, which rounds to 28.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.3f * (enemy.CharLevel - 1)));
                            // Level 1 gives 37.5, which rounds to 38. Level 2 gives 46.6, which
                            // rounds to 47.
                            enemy.HPMax = Convert.ToInt32(0 + (37.5f + 9.1f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // A single attack pair, so this melee orc has one attack where most
                            // melee types have two or three.
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            // Short2 is a generic sound name that the ogre and the melee skeleton
                            // also use.
                            enemy.SfxTypes.Add("Attack1", "Short2");
                            enemy.SfxTypes.Add("AttackRange1", "Short2");
                            enemy.AvailableAttacksCount = 1;

                            // These orc death and hurt names are shared by all three orc variants.
                            enemy.SfxDeathName = "orc-dead";
                            enemy.SfxHurtName = "orc-hurt";
                            enemy.SfxSteps = "x";

                            // Every orc variant uses 1.2 blood scale, and no orc branch sets
                            // BloodColor.
                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The orc archer starts at 16 damage, 20 armour, 28 HP and 30 XP. It uses
                        // the same arrow projectile values as the goblin archer.
                        case XQConsts.EnemiesVariants.archer:
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The orc archer hits harder than the goblin archer (16 base against
                            // 8).
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.53f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.92f;
                            // Level 1 gives 20 armour, and level 5 gives 24.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.0f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28. Level 2 gives 34.5, which
                            // rounds to the even value 34.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 6f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // Same (0.1, 0, 0) spawn offset as the goblin archer.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.1f, 0f, 0f);
                            // The orc archer uses the standard flat 20, against the goblin
                            // archer's 18.
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            enemy.SfxTypes.Add("Attack1", "Bow2");
                            enemy.SfxTypes.Add("AttackRange1", "Bow2");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "orc-dead";
                            enemy.SfxHurtName = "orc-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The orc wizard uses a green projectile, and its spell uses a fire area.
                        case XQConsts.EnemiesVariants.wizard:
                            // The orc wizard starts at 15 damage, 14 armour, 25 HP and 30 XP. It
                            // is the slowest orc at 6.0.
                            enemy.MoveSpeed = 6.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 15. Level 2 gives 17.53, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.53f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.92f;
                            // Level 1 gives 14. Level 3 gives 15.8, which rounds to 16.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (14.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 25. Level 2 gives 31.3, which rounds to 31.
                            enemy.HPMax = Convert.ToInt32(0 + (25.0f + 6.3f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 7f;
                            // The insect wizard and parazite_slug use the same green projectile
                            // and explosion pair.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileGreenSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "GreenSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The spawn offset (0.4, 0, 0.8) is close to the goblin wizard's (0.6,
                            // 0, 0.8).
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.4f, 0f, 0.8f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "orc-dead";
                            enemy.SfxHurtName = "orc-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Same spell type as the goblin wizard, but with its own effect names.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Cast1", 0f, 0f, "FireMuzzleBig", "AreaFireCircle8", 0f, 0f, "FireballExplosionSmall",
                                "OrcSpell1", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    // Ends the orc type.
                    break;

                // The ogre pairs a named attack sound with the generic "Short2".
                case XQConsts.EnemiesTypes.ogre:
                    // The ogre starts at 20 damage, 35 armour, 62 HP and 44 XP. Its speed is 6.5,
                    // and the fat ogre is slower at 6.
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 20. Level 2 gives 22.42, which rounds to 22.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (20.0f + 2.42f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    // Level 1 gives 35 armour. Level 2 gives 36.3, which rounds to 36.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.3f * (enemy.CharLevel - 1)));
                    // Level 1 gives 62.5, which rounds to the even value 62.
                    enemy.HPMax = Convert.ToInt32(0 + (62.5f + 10.5f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 34 + 10 = 44.
                    enemy.XPPerKill = 34 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Both attacks last 0.9, shorter than the fat ogre's 1.2.
                    enemy.TargetLengths.Add("Attack1", 0.9f);
                    enemy.TargetLengths.Add("AttackRange1", 0.9f);
                    enemy.TargetLengths.Add("Attack2", 0.9f);
                    enemy.TargetLengths.Add("AttackRange2", 0.9f);
                    enemy.SfxTypes.Add("Attack1", "OgreAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "OgreAttack1");
                    enemy.SfxTypes.Add("Attack2", "Short2");
                    enemy.SfxTypes.Add("AttackRange2", "Short2");
                    enemy.AvailableAttacksCount = 2;

                    // Both ogre types share these death and hurt names, while their taunts differ.
                    enemy.SfxDeathName = "ogre-dead";
                    enemy.SfxHurtName = "ogre-hurt";
                    enemy.SfxTaunt = "ogre-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.3f;

                    // The (2, 2) weight pair is also used by demon_dark, ghoul and several other
                    // mid-tier types.
                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;

                    // The charged-hit spell is keyed to "Attack3", which is not among the
                    // TargetLengths keys set above.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "Attack3", 0f, 0.6f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "OgreChargedHit", 8f, 80, 20, 1.8f)));
                    break;

                // A heavier ogre with more damage, armour and HP, and a longer cooldown (2.28).
                case XQConsts.EnemiesTypes.fat_ogre:
                    // The fat ogre starts at 26 damage, 40 armour, 75 HP and 44 XP.
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Same 2.42 slope as the ogre with a base 6 higher. Level 2 gives 28.42, which
                    // rounds to 28.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (26.0f + 2.42f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 2.28f;
                    // Level 1 gives 40. Level 2 gives 41.4, which rounds to 41.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (40.0f + 1.4f * (enemy.CharLevel - 1)));
                    // Level 1 gives 75. Level 2 gives 85.5, which rounds to the even value 86.
                    enemy.HPMax = Convert.ToInt32(0 + (75.0f + 10.5f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // The fat ogre gets the same XP as the ogre despite its higher stats.
                    enemy.XPPerKill = 34 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "OgreAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "OgreAttack1");
                    enemy.SfxTypes.Add("Attack2", "OgreAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "OgreAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "ogre-dead";
                    enemy.SfxHurtName = "ogre-hurt";
                    // The fat ogre's taunt name differs from the ogre's, while their death and
                    // hurt names match.
                    enemy.SfxTaunt = "ogre-taunt2";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.5f;

                    // The fat ogre drops to a chance weight of 1, against the ogre's 2. The
                    // aggressive weight stays at 2.
                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;

                    // Same charged hit as the ogre, except for its effect name and one timing
                    // value.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "Attack3", 0f, 0.45f, "EnemyEarthCrackFire", "", 0f, 0f, "",
                        "OgreChargedHit", 8f, 80, 20, 1.8f)));
                    break;

                // This case sets neither BloodColor nor BloodScale, so both stay at their previous
                // values.
                case XQConsts.EnemiesTypes.hellrot:
                    // hellrot starts at 21 damage, 28 armour, 42 HP and 30 XP. Its speed of 7 is
                    // among the faster melee values.
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 21. Level 2 gives 23.2, which rounds to 23.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (21.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    // Level 1 gives 28, and level 4 gives 31.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (28.0f + 1.0f * (enemy.CharLevel - 1)));
                    // Level 1 gives 42.5, which rounds to the even value 42.
                    enemy.HPMax = Convert.ToInt32(0 + (42.5f + 7.7f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 0.9f);
                    enemy.TargetLengths.Add("AttackRange1", 0.9f);
                    // Attack2 lasts 1.25, the only quarter step among the attack lengths in this
                    // method.
                    enemy.TargetLengths.Add("Attack2", 1.25f);
                    enemy.TargetLengths.Add("AttackRange2", 1.25f);
                    enemy.SfxTypes.Add("Attack1", "HellrotAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "HellrotAttack1");
                    enemy.SfxTypes.Add("Attack2", "HellrotAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "HellrotAttack2");
                    enemy.AvailableAttacksCount = 2;

                    // rain_mage also uses these hellrot death and hurt names.
                    enemy.SfxDeathName = "hellrot-dead";
                    enemy.SfxHurtName = "hellrot-hurt";
                    enemy.SfxSteps = "x";

                    // A chance weight of 3 with an aggressive weight of 1 appears only in this
                    // case.
                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 1;
                    break;

                // One of the few types that sets HitCenterOffset.
                case XQConsts.EnemiesTypes.demon_dark:
                    // demon_dark starts at 23 damage, 30 armour, 62 HP and 30 XP.
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 23. Level 2 gives 25.2, which rounds to 25.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (23.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    // Level 1 gives 30. Level 3 gives 32.2, which rounds to 32.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.1f * (enemy.CharLevel - 1)));
                    // Level 1 gives 62.5, which rounds to 62.
                    enemy.HPMax = Convert.ToInt32(0 + (62.5f + 9.1f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Two 1.2 attacks and a shorter 1.0 third attack.
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.TargetLengths.Add("Attack3", 1f);
                    enemy.TargetLengths.Add("AttackRange3", 1f);
                    // parazite_soldier reuses these demon attack sounds in the same order.
                    enemy.SfxTypes.Add("Attack1", "DemonAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DemonAttack1");
                    enemy.SfxTypes.Add("Attack2", "DemonAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "DemonAttack2");
                    enemy.SfxTypes.Add("Attack3", "DemonAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "DemonAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "demon-dead";
                    enemy.SfxHurtName = "demon-hurt";
                    enemy.SfxSteps = "x";

                    // DarkBlue is also chosen by rain_soldier, rain_mage, white_ghost, merc_golem1
                    // and the melee twin boss.
                    enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                    enemy.BloodScale = 1.2f;
                    // The hit band of 0.6 to 0.85 is the highest in this method.
                    enemy.HitYRange = new float[] { 0.6f, 0.85f };
                    // HitCenterOffset is set only by some types. The rest keep their previous
                    // value.
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;
                    break;

                case XQConsts.EnemiesTypes.skeleton:
                    // Skeleton variants: melee with a charged hit, archer and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee skeleton starts at 14 damage, 24 armour, 45 HP and 30 XP.
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 14. Level 2 gives 15.87, which rounds to 16.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 1.87f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.68f;
                            // Level 1 gives 24. Level 2 gives 25.1, which rounds to 25.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (24.0f + 1.1f * (enemy.CharLevel - 1)));
                            // Level 1 gives 45. Level 2 gives 54.1, which rounds to 54.
                            enemy.HPMax = Convert.ToInt32(0 + (45.0f + 9.1f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // All three skeleton attacks last 1.1.
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 1.1f);
                            enemy.TargetLengths.Add("AttackRange2", 1.1f);
                            enemy.TargetLengths.Add("Attack3", 1.1f);
                            enemy.TargetLengths.Add("AttackRange3", 1.1f);
                            // The first two attacks use the generic Short1 and Short2 names, and
                            // only the third has a skeleton-specific name.
                            enemy.SfxTypes.Add("Attack1", "Short1");
                            enemy.SfxTypes.Add("AttackRange1", "Short1");
                            enemy.SfxTypes.Add("Attack2", "Short2");
                            enemy.SfxTypes.Add("AttackRange2", "Short2");
                            enemy.SfxTypes.Add("Attack3", "SkeletonAttack3");
                            enemy.SfxTypes.Add("AttackRange3", "SkeletonAttack3");
                            enemy.AvailableAttacksCount = 3;

                            // These skeleton death and hurt names are shared by all three skeleton
                            // variants.
                            enemy.SfxDeathName = "skeleton-dead";
                            enemy.SfxHurtName = "skeleton-hurt";
                            enemy.SfxSteps = "x";

                            // Only the colour is set here, not BloodScale.
                            enemy.BloodColor = XQConsts.BloodColors.DarkGray;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // The charged hit is keyed to an animation named "EnemyStrongAttack3".
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                                "EnemyStrongAttack3", 0f, 0.5f, "GroundImpactAlt", "", 0f, 0f, "HitEffectRed",
                                "SkeletonSpecialAttack", 7f, 80, 20, 2f)));
                            break;

                        // The skeleton archer has range 7, against 6 for the goblin and orc
                        // archers.
                        case XQConsts.EnemiesVariants.archer:
                            // The skeleton archer starts at 16 damage, 20 armour, 30 HP and 30 XP.
                            // Its speed of 6.2 is a little under the melee skeleton's 6.5.
                            enemy.MoveSpeed = 6.2f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 16. Level 2 gives 18.09, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.09f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 20. Level 3 gives 21.8, which rounds to 22.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30, and level 2 gives 37.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 7f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The 0.2 X offset is a little wider than the goblin and orc archers'
                            // 0.1.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.2f, 0f, 0f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Attack length 1.0, against 0.9 for the goblin and orc archers.
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            enemy.SfxTypes.Add("Attack1", "Bow2");
                            enemy.SfxTypes.Add("AttackRange1", "Bow2");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "skeleton-dead";
                            enemy.SfxHurtName = "skeleton-hurt";
                            enemy.SfxSteps = "x";

                            // DarkGray for every skeleton variant, with no BloodScale set in any
                            // of them.
                            enemy.BloodColor = XQConsts.BloodColors.DarkGray;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The skeleton wizard has the longest range of the wizards below the boss,
                        // at 8.
                        case XQConsts.EnemiesVariants.wizard:
                            // The skeleton wizard starts at 16 damage, 15 armour, 28 HP and 30 XP.
                            enemy.MoveSpeed = 6.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 16. Level 2 gives 18.42, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.42f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.92f;
                            // Level 1 gives 15. Level 2 gives 15.9, which rounds to 16.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28. Level 2 gives 33.8, which
                            // rounds to 34.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 6.3f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            // rain_mage reuses this dark worm projectile and explosion pair.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileDarkWorm";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "DarkWormExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The -0.1 on Y puts this spawn point slightly below the origin
                            // height.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.5f, -0.1f, 0.4f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "skeleton-dead";
                            enemy.SfxHurtName = "skeleton-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkGray;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Two slots in the spell arguments are non-zero here (6f), while the
                            // goblin wizard passes 0 in both.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "HandCast2", 0f, 0.5f, "ShadowMuzzleBig", "AreaDarkOne6", 6f, 0f, "HitEffectRed",
                                "SkeletonSpell", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    // Ends the skeleton type.
                    break;

                case XQConsts.EnemiesTypes.wraith:
                    // Wraith variants: melee and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee wraith starts at 14 damage, 18 armour, 45 HP and 30 XP,
                            // with speed 7.
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 14. Level 3 gives 18.4, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.2f * (enemy.CharLevel - 1)));
                            // The 1.56 cooldown is shorter than the wraith wizard's 1.8.
                            enemy.AttackCooldown = 1.56f;
                            // Level 1 gives 18. Level 2 gives 19.2, which rounds to 19.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (18.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 45. Level 2 gives 54.8, which rounds to 55.
                            enemy.HPMax = Convert.ToInt32(0 + (45.0f + 9.8f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Both wraith attacks last 1.0.
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            enemy.TargetLengths.Add("Attack2", 1.0f);
                            enemy.TargetLengths.Add("AttackRange2", 1.0f);
                            enemy.SfxTypes.Add("Attack1", "WraithAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "WraithAttack1");
                            enemy.SfxTypes.Add("Attack2", "WraithAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "WraithAttack2");
                            enemy.AvailableAttacksCount = 2;

                            enemy.SfxDeathName = "wraith-dead";
                            enemy.SfxHurtName = "wraith-hurt";
                            enemy.SfxSteps = "x";

                            // MediumGray is used by both wraith variants and by the melee demon
                            // dog.
                            enemy.BloodColor = XQConsts.BloodColors.MediumGray;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The wraith wizard starts at 17 damage, 12 armour, 28 HP and 30 XP.
                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 17. Level 2 gives 19.86, which rounds to 20.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (17.0f + 2.86f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 12, and level 4 gives 15.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (12.0f + 1.0f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28. Level 2 gives 33.8, which
                            // rounds to 34.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 6.3f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 7f;
                            // ProjectileAcid is paired with GreenSmallExplosion, the explosion
                            // name the green projectiles also use.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileAcid";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "GreenSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.2f, 0f, 0.7f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "wraith-dead";
                            enemy.SfxHurtName = "wraith-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.MediumGray;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Spell sound "WraithSpell" is shared with the demon_dog wizard and
                            // rain_mage.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "AttackSpell1", 0f, 0.5f, "StormMuzzleLarge", "AreaSoulRain8", 6f, 0f, "HitEffectRed",
                                "WraithSpell", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    // Ends the wraith type.
                    break;

                // This ghoul's cooldown of 2.64 is among the longest for normal melee, and it also
                // becomes its animation length.
                case XQConsts.EnemiesTypes.ghoul:
                    // ghoul starts at 12 damage, 16 armour, 38 HP and 30 XP, with speed 7.
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 12. Level 2 gives 14.2, which rounds to 14.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (12.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 2.64f;
                    // Level 1 gives 16, and level 5 gives 20.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (16.0f + 1.0f * (enemy.CharLevel - 1)));
                    // Level 1 gives 37.5, which rounds to the even value 38. Level 2 gives 45.2,
                    // which rounds to 45.
                    enemy.HPMax = Convert.ToInt32(0 + (37.5f + 7.7f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "GhoulAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "GhoulAttack1");
                    enemy.SfxTypes.Add("Attack2", "GhoulAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "GhoulAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "ghoul-dead";
                    enemy.SfxHurtName = "ghoul-hurt";
                    enemy.SfxSteps = "x";

                    // MediumGreen, with no BloodScale set, so the scale stays at the enemy's
                    // earlier value.
                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;
                    break;

                case XQConsts.EnemiesTypes.ratkin:
                    // Ratkin variants: melee, rifle archer and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee ratkin starts at 14 damage, 25 armour, 48 HP and 30 XP,
                            // with speed 7.
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 14. Level 2 gives 16.2, which rounds to 16.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.2f * (enemy.CharLevel - 1)));
                            // A 1.2 cooldown is the shortest here. It also sets AnimationLength to
                            // 1.2.
                            enemy.AttackCooldown = 1.2f;
                            // Level 1 gives 25. Level 3 gives 27.6, which rounds to 28.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.3f * (enemy.CharLevel - 1)));
                            // Level 1 gives 47.5, which rounds to the even value 48.
                            enemy.HPMax = Convert.ToInt32(0 + (47.5f + 9.8f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Three attacks, all at 1.0.
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            enemy.TargetLengths.Add("Attack2", 1.0f);
                            enemy.TargetLengths.Add("AttackRange2", 1.0f);
                            enemy.TargetLengths.Add("Attack3", 1.0f);
                            enemy.TargetLengths.Add("AttackRange3", 1.0f);
                            enemy.SfxTypes.Add("Attack1", "RatAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "RatAttack1");
                            enemy.SfxTypes.Add("Attack2", "RatAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "RatAttack2");
                            enemy.SfxTypes.Add("Attack3", "RatAttack3");
                            enemy.SfxTypes.Add("AttackRange3", "RatAttack3");
                            enemy.AvailableAttacksCount = 3;

                            // These rat death and hurt names are shared by all ratkin variants.
                            enemy.SfxDeathName = "rat-dead";
                            enemy.SfxHurtName = "rat-hurt";
                            enemy.SfxSteps = "x";

                            // Only the melee ratkin sets BloodScale. The archer and wizard set
                            // neither scale nor colour.
                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The ratkin archer starts at 16 damage, 20 armour, 32 HP and 30 XP.
                        case XQConsts.EnemiesVariants.archer:
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 16. Level 2 gives 18.64, which rounds to 19.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.64f * (enemy.CharLevel - 1)));
                            // 1.56 is the shortest cooldown among the archers. The others use
                            // 1.68, 1.8 or 1.92.
                            enemy.AttackCooldown = 1.56f;
                            // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 32.5, which rounds to the even value 32. Level 2 gives
                            // 39.5, which rounds to the even value 40.
                            enemy.HPMax = Convert.ToInt32(0 + (32.5f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 7f;
                            // The archer variant fires bullets, at a projectile speed of 2 where
                            // arrows use 1.5.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileBulletStd";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 2f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // The negative Y puts the bullet's spawn point below the origin
                            // height.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.6f, -0.3f, 0.7f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            // Rifle1 is used only by this variant.
                            enemy.SfxTypes.Add("Attack1", "Rifle1");
                            enemy.SfxTypes.Add("AttackRange1", "Rifle1");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "rat-dead";
                            enemy.SfxHurtName = "rat-hurt";
                            enemy.SfxSteps = "x";

                            // No blood values are set in this branch, so colour and scale stay at
                            // their earlier values.
                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The ratkin wizard starts at 15 damage, 15 armour, 30 HP and 30 XP.
                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 6.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 15. Level 2 gives 17.64, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.64f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 15. Level 2 gives 15.9, which rounds to 16.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30, and level 2 gives 37.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            // Range 8, one more than the goblin and orc wizards.
                            weaponCard.RangedStats.RangeSize = 8f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // A Z of 1 ties with the claw caster for the largest Z among spell
                            // projectiles.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.8f, 0f, 1f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "rat-dead";
                            enemy.SfxHurtName = "rat-hurt";
                            enemy.SfxSteps = "x";

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Plague rain area, reused by rain_mage.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Cast2", 0f, 0.5f, "StormMuzzleLarge", "AreaPlagueRain8", 6f, 0f, "HitEffectRed",
                                "RatSpell", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    // Ends the ratkin type.
                    break;

                // Ratkin leader: 125 base HP and a charged hit.
                case XQConsts.EnemiesTypes.ratkin_leader:
                    // ratkin_leader starts at 25 damage, 30 armour, 125 HP and 50 XP. Its speed of
                    // 6.5 is a bit under the melee ratkin's 7.
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 25. Level 2 gives 27.64, which rounds to 28.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (25.0f + 2.64f * (enemy.CharLevel - 1)));
                    // A 1.2 cooldown, as short as the melee ratkin's.
                    enemy.AttackCooldown = 1.2f;
                    // Level 1 gives 30. Level 2 gives 31.5, which rounds to the even value 32.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.5f * (enemy.CharLevel - 1)));
                    // Level 1 gives 125. Level 2 gives 135.5, which rounds to the even value 136.
                    enemy.HPMax = Convert.ToInt32(0 + (125.0f + 10.5f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 50 XP.
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "RatLeaderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "RatLeaderAttack1");
                    enemy.SfxTypes.Add("Attack2", "RatLeaderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "RatLeaderAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "ratleader-dead";
                    enemy.SfxHurtName = "ratleader-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;

                    // The charged hit is keyed to EnemyStrongAttack2, next to the skeleton's
                    // EnemyStrongAttack3 name.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "EnemyStrongAttack2", 0f, 0.5f, "FireSlash", "", 0f, 0f, "HitEffectRed",
                        "RatLeaderChargedHit", 7f, 80, 20, 1.8f)));
                    break;

                // MoveSpeed 0 keeps the trap stationary. Its stats still scale with level like any
                // other enemy.
                case XQConsts.EnemiesTypes.poison_trap:
                    enemy.MoveSpeed = 0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // poison_trap starts at 21 damage, 10 armour, 32 HP and 26 XP. Level 2 damage
                    // is 23.64, which rounds to 24.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (21.0f + 2.64f * (enemy.CharLevel - 1)));
                    // The trap's 3.6 cooldown matches the spider's, the longest in this method.
                    enemy.AttackCooldown = 3.6f;
                    // Level 1 gives 10. Level 3 gives 11.8, which rounds to 12.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 0.9f * (enemy.CharLevel - 1)));
                    // Level 1 gives 32.5, which rounds to the even value 32.
                    enemy.HPMax = Convert.ToInt32(0 + (32.5f + 7.7f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // The flat 16 matches the small spider, so level 1 gives 26 XP.
                    enemy.XPPerKill = 16 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // A single attack of length 1.1.
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "TrapAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "TrapAttack1");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "trap-dead";
                    enemy.SfxHurtName = "trap-hurt";
                    enemy.SfxSteps = "x";

                    // No blood values are set, so both colour and scale keep their earlier values.
                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                case XQConsts.EnemiesTypes.poison_claw:
                    // Poison claws are stationary in both variants.
                    switch (enemy.EnemyVariant) {
                        // The melee claw starts at 11 damage, 10 armour, 35 HP and 26 XP.
                        default:
                            enemy.MoveSpeed = 0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 11. Level 2 gives 13.42, which rounds to 13.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (11.0f + 2.42f * (enemy.CharLevel - 1)));
                            // The 1.32 cooldown appears only in this branch.
                            enemy.AttackCooldown = 1.32f;
                            // Same armour curve as the poison trap, so level 3 also gives 12.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 35. Level 2 gives 43.4, which rounds to 43.
                            enemy.HPMax = Convert.ToInt32(0 + (35.0f + 8.4f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            // Flat 16 like the trap, so level 1 gives 26 XP.
                            enemy.XPPerKill = 16 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "ClawAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "ClawAttack1");
                            enemy.AvailableAttacksCount = 1;

                            // Both claw variants share these death and hurt names.
                            enemy.SfxDeathName = "claw-dead";
                            enemy.SfxHurtName = "claw-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                            enemy.BloodScale = 0.7f;

                            // A fallback chance of 0 appears only for the claws, which cannot
                            // move.
                            enemy.AiFallbackChances = 0;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The stationary caster fires from a large downward offset (0, -1, 1).
                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The claw caster starts at 14 damage, 10 armour, 25 HP and 26 XP.
                            // Level 2 damage is 16.86, which rounds to 17.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.86f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.56f;
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (10.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 25. Level 3 gives 25 + 11.2 = 36.2, which rounds to
                            // 36.
                            enemy.HPMax = Convert.ToInt32(0 + (25.0f + 5.6f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            // white_ghost, the beast wizard and merc_evil_priest use the same
                            // light ball projectile and explosion pair.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileLightBall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "LightBallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, -1f, 1f);
                            enemy.XPPerKill = 16 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "claw-dead";
                            enemy.SfxHurtName = "claw-hurt";
                            enemy.SfxSteps = "x";

                            // The caster bleeds MediumGreen, while the melee claw bleeds
                            // DarkPurple.
                            enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                            enemy.BloodScale = 0.6f;

                            enemy.AiFallbackChances = 0;
                            enemy.AiFallbackAggressive = 2;
                            break;
                    }
                    // Ends the poison claw type.
                    break;

                // This pangolin sets BloodScale but not BloodColor.
                case XQConsts.EnemiesTypes.pangolin:
                    // pangolin starts at 15 damage, 30 armour, 50 HP and 30 XP. Its speed of 7.5
                    // is the highest in this method, shared with the melee insect, troll and
                    // lizard and with centaur.
                    enemy.MoveSpeed = 7.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 15. Level 2 gives 17.42, which rounds to 17.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.42f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.56f;
                    // Level 1 gives 30 armour. Level 2 gives 31.3, which rounds to 31.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.3f * (enemy.CharLevel - 1)));
                    // Level 1 gives 50. Level 2 gives 59.8, which rounds to 60.
                    enemy.HPMax = Convert.ToInt32(0 + (50.0f + 9.8f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    // Both demon dog variants reuse the pangolin sounds and death and hurt names.
                    enemy.SfxTypes.Add("Attack1", "PangolinAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "PangolinAttack1");
                    enemy.SfxTypes.Add("Attack2", "PangolinAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "PangolinAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "pangolin-dead";
                    enemy.SfxHurtName = "pangolin-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                case XQConsts.EnemiesTypes.insect:
                    // Insect variants: melee and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee insect starts at 14 damage, 20 armour, 40 HP and 30 XP.
                            enemy.MoveSpeed = 7.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 14. Level 2 gives 16.42, which rounds to 16.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.42f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.56f;
                            // Level 1 gives 20. Level 2 gives 21.1, which rounds to 21.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.1f * (enemy.CharLevel - 1)));
                            // Level 1 gives 40. Level 2 gives 49.1, which rounds to 49.
                            enemy.HPMax = Convert.ToInt32(0 + (40.0f + 9.1f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 1.1f);
                            enemy.TargetLengths.Add("AttackRange2", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "InsectAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "InsectAttack1");
                            enemy.SfxTypes.Add("Attack2", "InsectAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "InsectAttack2");
                            enemy.AvailableAttacksCount = 2;

                            // Both insect variants share these death and hurt names.
                            enemy.SfxDeathName = "insect-dead";
                            enemy.SfxHurtName = "insect-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 1.1f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The insect wizard starts at 15 damage, 16 armour, 28 HP and 30 XP. It
                        // has a ranged weapon but no spell card.
                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 15. Level 2 gives 17.86, which rounds to 18.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.86f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 16. Level 2 gives 17.1, which rounds to 17.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (16.0f + 1.1f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 6.3f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 7f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileGreenSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "GreenSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // A zero spawn offset launches the projectile from the enemy's origin.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0f, 0f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Attack length 1.3, longer than the melee insect's 1.1.
                            enemy.TargetLengths.Add("Attack1", 1.3f);
                            enemy.TargetLengths.Add("AttackRange1", 1.3f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "insect-dead";
                            enemy.SfxHurtName = "insect-hurt";
                            enemy.SfxSteps = "x";

                            // Scale 1 here, against 1.1 for the melee insect. Neither insect
                            // branch sets BloodColor.
                            enemy.BloodScale = 1f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;
                    }
                    break;

                // Parazite family: their values are tuned per type below.
                case XQConsts.EnemiesTypes.parazite_slider:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 12.5, which rounds to the even value 12.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (12.5f + 2.31f * (enemy.CharLevel - 1)));
                    // The 1.44 cooldown is shared only with the melee lizard.
                    enemy.AttackCooldown = 1.44f;
                    // Level 1 gives 15. Level 2 gives 15.8, which rounds to 16.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.8f * (enemy.CharLevel - 1)));
                    // Level 1 gives 30, and level 2 gives 37.
                    enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    // Uses spider attack sounds and small-spider death and hurt names, although it
                    // is a parazite type.
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack1");
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack3");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack3");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-small-dead";
                    enemy.SfxHurtName = "spider-small-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // parazite_spider starts at 14 damage, 25 armour, 45 HP and 30 XP. It has the same
                // damage, armour and HP curves as parazite_soldier, and the two differ only in
                // speed, cooldown, lengths, sounds and blood.
                case XQConsts.EnemiesTypes.parazite_spider:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 14. Level 2 gives 16.42, which rounds to 16.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.42f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.56f;
                    // Level 1 gives 25 armour, and level 6 gives 30.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.0f * (enemy.CharLevel - 1)));
                    // Level 1 gives 45. Level 2 gives 54.1, which rounds to 54.
                    enemy.HPMax = Convert.ToInt32(0 + (45.0f + 9.1f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "SpiderAttack4");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderAttack4");
                    enemy.SfxTypes.Add("Attack2", "SpiderAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-alien-dead";
                    enemy.SfxHurtName = "spider-alien-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // Reuses the demon attack, death and hurt sounds.
                case XQConsts.EnemiesTypes.parazite_soldier:
                    // parazite_soldier moves at 6.0, slower than parazite_spider's 6.5.
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.42f * (enemy.CharLevel - 1)));
                    // A 1.68 cooldown, against parazite_spider's 1.56.
                    enemy.AttackCooldown = 1.68f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.0f * (enemy.CharLevel - 1)));
                    enemy.HPMax = Convert.ToInt32(0 + (45.0f + 9.1f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Three attacks with lengths 1.2, 1.3 and 1.3.
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.TargetLengths.Add("Attack3", 1.3f);
                    enemy.TargetLengths.Add("AttackRange3", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "DemonAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DemonAttack1");
                    enemy.SfxTypes.Add("Attack2", "DemonAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "DemonAttack2");
                    enemy.SfxTypes.Add("Attack3", "DemonAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "DemonAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "demon-dead";
                    enemy.SfxHurtName = "demon-hurt";
                    enemy.SfxSteps = "x";

                    // parazite_soldier bleeds MediumGreen, although it shares demon sounds with
                    // demon_dark, which bleeds DarkBlue.
                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // A ranged slug with a breath spell. Its weapon projectile and the spell are
                // separate.
                case XQConsts.EnemiesTypes.parazite_slug:
                    // parazite_slug starts at 14 damage, 15 armour, 30 HP and 30 XP. Its speed of
                    // 5.5 matches the numbered spiders.
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 14. Level 2 gives 16.31, which rounds to 16.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.31f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 2.04f;
                    // Level 1 gives 15, and level 3 gives 17.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 1.0f * (enemy.CharLevel - 1)));
                    enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    weaponCard.IsRanged = true;
                    weaponCard.RangedStats.RangeSize = 7f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileGreenSmall";
                    weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "GreenSmallExplosion";
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    // The offset moves only on Y, placing the spawn point 0.2 below the origin
                    // height.
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, -0.2f, 0f);
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // A single attack of length 1.2.
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "NA");
                    enemy.SfxTypes.Add("AttackRange1", "NA");
                    enemy.AvailableAttacksCount = 1;

                    // Demon death and hurt names, as with parazite_soldier.
                    enemy.SfxDeathName = "demon-dead";
                    enemy.SfxHurtName = "demon-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;

                    // The breath spell is keyed to the "Taunt" animation and passes non-zero
                    // values (5.5, 3.5, 3.5) where other spells pass 0.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdBreathAoE, enemy.CharLevel,
                        "Taunt", 5.5f, 0.2f, "", "AreaAcidSpraySlug", 3.5f, 3.5f, "",
                        "DemonFire", 12f, 70, 35, 0.5f)));
                    break;

                // Elite-tier enemy: 400 base HP and a flat XP bonus of 100.
                case XQConsts.EnemiesTypes.parazite_fat:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // parazite_fat starts at 28 damage, 30 armour, 400 HP and 110 XP. Level 2
                    // damage is 30.64, which rounds to 31.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (28.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 30. Level 2 gives 31.2, which rounds to 31.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.2f * (enemy.CharLevel - 1)));
                    // Slope is 10 HP per level. Level 5 gives 400 + 40 = 440.
                    enemy.HPMax = Convert.ToInt32(0 + (400.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 5 gives 100 + 50 = 150.
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Attack1, at 1.3, is longer than Attack2 at 1.2.
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "JuggerAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "JuggerAttack1");
                    enemy.SfxTypes.Add("Attack2", "JuggerAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "JuggerAttack2");
                    enemy.AvailableAttacksCount = 2;

                    // parazite_juggernaut shares these jugger death and hurt names.
                    enemy.SfxDeathName = "jugger-dead";
                    enemy.SfxHurtName = "jugger-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;
                    break;

                // Elite with 550 base HP that reuses the troll_giant charge spell.
                case XQConsts.EnemiesTypes.parazite_hunter:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // parazite_hunter starts at 34 damage, 30 armour, 550 HP and 110 XP. Level 2
                    // damage is 36.64, which rounds to 37.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (34.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.2f * (enemy.CharLevel - 1)));
                    // The elite HP slope is 10. Level 1 gives 550 and level 3 gives 570.
                    enemy.HPMax = Convert.ToInt32(0 + (550.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 110 XP.
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    // Attack2 lasts 1.6, the longest single attack length in this method.
                    enemy.TargetLengths.Add("Attack2", 1.6f);
                    enemy.TargetLengths.Add("AttackRange2", 1.6f);
                    enemy.SfxTypes.Add("Attack1", "TrollAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "TrollAttack1");
                    enemy.SfxTypes.Add("Attack2", "TrollAttack4");
                    enemy.SfxTypes.Add("AttackRange2", "TrollAttack4");
                    enemy.AvailableAttacksCount = 2;

                    // These troll death and hurt names are shared with troll_giant and both
                    // cyclops.
                    enemy.SfxDeathName = "troll-dead";
                    enemy.SfxHurtName = "troll-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdCharge, enemy.CharLevel,
                        "Taunt", 0f, 0.4f, "", "AreaSpinningStorm", 0f, 0f, "HitEffectBlue",
                        "TrollCharge", 10f, 80, 40, 1f)));
                    break;

                // Elite with 750 base HP and three attacks.
                case XQConsts.EnemiesTypes.parazite_juggernaut:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // parazite_juggernaut starts at 36 damage, 30 armour, 750 HP and 110 XP. Level
                    // 2 damage is 38.64, which rounds to 39.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (36.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.2f * (enemy.CharLevel - 1)));
                    // Level 1 gives 750, and level 4 gives 780.
                    enemy.HPMax = Convert.ToInt32(0 + (750.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Three attacks with lengths 1.3, 1.3 and 1.4.
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.TargetLengths.Add("Attack3", 1.4f);
                    enemy.TargetLengths.Add("AttackRange3", 1.4f);
                    enemy.SfxTypes.Add("Attack1", "JuggerAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "JuggerAttack1");
                    enemy.SfxTypes.Add("Attack2", "JuggerAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "JuggerAttack2");
                    enemy.SfxTypes.Add("Attack3", "JuggerAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "JuggerAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "jugger-dead";
                    enemy.SfxHurtName = "jugger-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // Charged hit keyed to "AttackSpecial", with no area effect name.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "AttackSpecial", 0f, 0.4f, "GroundImpactAlt", "", 0f, 0f, "",
                        "JuggerSpell", 7f, 80, 20, 1.8f)));
                    break;

                case XQConsts.EnemiesTypes.demon_dog:
                    // Demon dog variants: melee and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            // The melee demon dog starts at 15 damage, 20 armour, 45 HP and 30 XP,
                            // with speed 7.
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 15. Level 2 gives 17.42, which rounds to 17.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.42f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 45. Level 2 gives 54.1, which rounds to 54.
                            enemy.HPMax = Convert.ToInt32(0 + (45.0f + 9.1f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            // Three attacks, each lasting 1.1.
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 1.1f);
                            enemy.TargetLengths.Add("AttackRange2", 1.1f);
                            enemy.TargetLengths.Add("Attack3", 1.1f);
                            enemy.TargetLengths.Add("AttackRange3", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "PangolinAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "PangolinAttack1");
                            enemy.SfxTypes.Add("Attack2", "PangolinAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "PangolinAttack2");
                            // Attack3 reuses the Attack2 sound.
                            enemy.SfxTypes.Add("Attack3", "PangolinAttack2");
                            enemy.SfxTypes.Add("AttackRange3", "PangolinAttack2");
                            enemy.AvailableAttacksCount = 3;

                            enemy.SfxDeathName = "pangolin-dead";
                            enemy.SfxHurtName = "pangolin-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.MediumGray;
                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        // The demon dog wizard starts at 14 damage, 12 armour, 30 HP and 30 XP.
                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 6.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Level 1 gives 14. Level 2 gives 16.75, which rounds to 17.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (14.0f + 2.75f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 2.04f;
                            // Level 1 gives 12. Level 2 gives 12.9, which rounds to 13.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (12.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30, and level 2 gives 37.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // A negative X offset spawns the projectile on the opposite side to
                            // most wizards.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(-0.4f, -0.3f, 0f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            // Uses the pangolin death and hurt names, like the melee dog.
                            enemy.SfxDeathName = "pangolin-dead";
                            enemy.SfxHurtName = "pangolin-hurt";
                            enemy.SfxSteps = "x";

                            // Only the scale is set here, so BloodColor keeps its earlier value.
                            // The melee dog sets MediumGray.
                            enemy.BloodScale = 1.1f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // The spell is keyed to "Taunt" and reuses the "WraithSpell" sound.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Taunt", 0f, 0.5f, "StormMuzzleLarge", "AreaTeslaRain8", 6f, 0f, "HitEffectBlue",
                                "WraithSpell", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    break;

                // Single-attack soldier that reuses goblin sounds.
                case XQConsts.EnemiesTypes.rain_soldier:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // rain_soldier starts at 9 damage, 15 armour, 32 HP and 30 XP, with speed 7.
                    // Level 2 damage is 11.2, which rounds to 11.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (9.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    // Level 1 gives 15. Level 2 gives 15.9, which rounds to 16.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.9f * (enemy.CharLevel - 1)));
                    // Level 1 gives 32.5, which rounds to the even value 32.
                    enemy.HPMax = Convert.ToInt32(0 + (32.5f + 8.4f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 30 XP.
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.SfxTypes.Add("Attack1", "GoblinAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "GoblinAttack1");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "goblin-dead";
                    enemy.SfxHurtName = "goblin-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // The caster's spell is keyed to "AttackRange1", the same name used as a
                // TargetLengths key.
                case XQConsts.EnemiesTypes.rain_mage:
                    // rain_mage starts at 11 damage, 15 armour, 28 HP and 30 XP. Its speed of 5.5
                    // ties with parazite_slug as the slowest mobile ranged type.
                    enemy.MoveSpeed = 5.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 11. Level 2 gives 13.2, which rounds to 13.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (11.0f + 2.2f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 2.04f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (15.0f + 0.9f * (enemy.CharLevel - 1)));
                    // Level 1 gives 27.5, which rounds to 28.
                    enemy.HPMax = Convert.ToInt32(0 + (27.5f + 7.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    weaponCard.IsRanged = true;
                    weaponCard.RangedStats.RangeSize = 7f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileDarkWorm";
                    weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "DarkWormExplosion";
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.2f, 0f, 0.2f);
                    enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.4f);
                    enemy.TargetLengths.Add("AttackRange1", 1.4f);
                    enemy.SfxTypes.Add("Attack1", "NA");
                    enemy.SfxTypes.Add("AttackRange1", "NA");
                    enemy.AvailableAttacksCount = 1;

                    // Reuses the hellrot death and hurt names.
                    enemy.SfxDeathName = "hellrot-dead";
                    enemy.SfxHurtName = "hellrot-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 3;
                    enemy.AiFallbackAggressive = 2;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                        "AttackRange1", 0f, 0.5f, "StormMuzzleLarge", "AreaPlagueRain8", 6f, 0f, "HitEffectRed",
                        "WraithSpell", 12f, 70, 35, 0.5f)));
                    break;

                // Leader with only one attack and no spell.
                case XQConsts.EnemiesTypes.rain_leader_warrior:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // rain_leader_warrior starts at 18 damage, 20 armour, 50 HP and 50 XP. Level 2
                    // damage is 20.64, which rounds to 21.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (18.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                    // Level 1 gives 50. Level 2 gives 59.1, which rounds to 59.
                    enemy.HPMax = Convert.ToInt32(0 + (50.0f + 9.1f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 50 XP.
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    // boss_axemaster also uses the AxeMaster attack sound and death and hurt
                    // names.
                    enemy.SfxTypes.Add("Attack1", "AxeMasterAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "AxeMasterAttack1");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "axemaster-dead";
                    enemy.SfxHurtName = "axemaster-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;
                    break;

                // Same damage as rain_leader_warrior, with more armour and HP.
                case XQConsts.EnemiesTypes.rain_leader_giant:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (18.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 30. Level 2 gives 31.3, which rounds to 31.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.3f * (enemy.CharLevel - 1)));
                    // Level 1 gives 62.5, which rounds to 62.
                    enemy.HPMax = Convert.ToInt32(0 + (62.5f + 9.1f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 40 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    // The beast sounds are also used by lizard_leader and the beasts family.
                    enemy.SfxTypes.Add("Attack1", "BeastAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "BeastAttack1");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "beast-dead";
                    enemy.SfxHurtName = "beast-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;
                    break;

                // Ranged elite with 800 base HP and a cleave spell.
                case XQConsts.EnemiesTypes.white_ghost:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // white_ghost starts at 15 damage, 20 armour, 800 HP and 110 XP. Level 2
                    // damage is 17.64, which rounds to 18.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (15.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.1f * (enemy.CharLevel - 1)));
                    // Level 1 gives 800, and level 2 gives 810.
                    enemy.HPMax = Convert.ToInt32(0 + (800f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    weaponCard.IsRanged = true;
                    weaponCard.RangedStats.RangeSize = 7f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileLightBall";
                    weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "LightBallExplosion";
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    // The positive Y places this spawn point above the origin height.
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.4f, 0.2f, 0.5f);
                    // Level 1 gives 110 XP.
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "NA");
                    enemy.SfxTypes.Add("AttackRange1", "NA");
                    enemy.AvailableAttacksCount = 1;

                    // merc_evil_priest reuses these ghost death and hurt names.
                    enemy.SfxDeathName = "ghost-dead";
                    enemy.SfxHurtName = "ghost-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                    enemy.BloodScale = 1.1f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // Cleave spell with no effect names.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdCleaveAttack, enemy.CharLevel,
                        "HandCast3", 0f, 0.5f, "", "", 0f, 0f, "",
                        "GhostSpell2", 8f, 90, 15, 1.7f)));
                    break;

                case XQConsts.EnemiesTypes.troll:
                    // Troll variants: melee and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            enemy.MoveSpeed = 7.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The melee troll starts at 12 damage, 20 armour, 50 HP and 30 XP.
                            // Level 2 damage is 14.42, which rounds to 14.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (12.0f + 2.42f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.68f;
                            // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 50. Level 2 gives 59.8, which rounds to 60.
                            enemy.HPMax = Convert.ToInt32(0 + (50.0f + 9.8f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.2f);
                            enemy.TargetLengths.Add("AttackRange1", 1.2f);
                            enemy.TargetLengths.Add("Attack2", 1.2f);
                            enemy.TargetLengths.Add("AttackRange2", 1.2f);
                            // The tribal sounds and names are used only by the troll family.
                            enemy.SfxTypes.Add("Attack1", "TribalAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "TribalAttack1");
                            enemy.SfxTypes.Add("Attack2", "TribalAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "TribalAttack2");
                            enemy.AvailableAttacksCount = 2;

                            enemy.SfxDeathName = "tribal-dead";
                            enemy.SfxHurtName = "tribal-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 6.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The troll wizard starts at 16 damage, 12 armour, 28 HP and 30 XP.
                            // Level 2 damage is 18.86, which rounds to 19.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.86f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 2.04f;
                            // Level 1 gives 12. Level 2 gives 12.9, which rounds to 13.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (12.0f + 0.9f * (enemy.CharLevel - 1)));
                            // Level 1 gives 27.5, which rounds to 28.
                            enemy.HPMax = Convert.ToInt32(0 + (27.5f + 7.7f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // A negative X offset, like the demon dog wizard.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(-0.4f, 0f, 0.4f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "tribal-dead";
                            enemy.SfxHurtName = "tribal-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                            enemy.BloodScale = 1.1f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Keyed to Ground1 like the zombie leader's spell, and using the same
                            // effect names as the orc wizard's spell.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Ground1", 0f, 0.5f, "FireMuzzleBig", "AreaFireCircle8", 0f, 0f, "FireballExplosionSmall",
                                "TribalSpell1", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    break;

                case XQConsts.EnemiesTypes.lizard:
                    // Lizard variants: melee and spear-throwing archer.
                    switch (enemy.EnemyVariant) {
                        default:
                            enemy.MoveSpeed = 7.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The melee lizard starts at 20 damage, 25 armour, 50 HP and 30 XP.
                            // Level 2 damage is 22.42, which rounds to 22.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (20.0f + 2.42f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.44f;
                            // Level 1 gives 25, and level 5 gives 29.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.0f * (enemy.CharLevel - 1)));
                            // Level 1 gives 50. Level 2 gives 59.8, which rounds to 60.
                            enemy.HPMax = Convert.ToInt32(0 + (50.0f + 9.8f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 0.9f);
                            enemy.TargetLengths.Add("AttackRange1", 0.9f);
                            // Pairs the goblin attack sound with lizard death and hurt names.
                            enemy.SfxTypes.Add("Attack1", "GoblinAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "GoblinAttack1");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "lizard-dead";
                            enemy.SfxHurtName = "lizard-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkGreen;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        case XQConsts.EnemiesVariants.archer:
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The lizard archer starts at 24 damage, the most of any archer at
                            // level 1. Level 2 gives 26.86, which rounds to 27.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (24.0f + 2.86f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.68f;
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.0f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30. Level 2 gives 37.7, which rounds to 38.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.7f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            // The spear projectile sets no explosion name and moves at speed 1.3.
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileSpear";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1.3f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // Spear spawn offset placed well forward and up (1.8 forward).
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.2f, 0.6f, 1.8f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.0f);
                            enemy.TargetLengths.Add("AttackRange1", 1.0f);
                            // Uses the NA attack sound, like the casters, although this is an
                            // archer.
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "lizard-dead";
                            enemy.SfxHurtName = "lizard-hurt";
                            enemy.SfxSteps = "x";

                            // The lizard archer bleeds MediumGreen, while the melee lizard bleeds
                            // DarkGreen.
                            enemy.BloodColor = XQConsts.BloodColors.MediumGreen;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;
                    }
                    break;

                // Elite leader with 600 base HP, 45 base armour and a flat XP bonus of 60.
                case XQConsts.EnemiesTypes.lizard_leader:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // lizard_leader starts at 30 damage, 45 armour, 600 HP and 70 XP. Level 2
                    // damage is 32.75, which rounds to 33.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (30.0f + 2.75f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 45. Level 2 gives 46.5, which rounds to the even value 46.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (45.0f + 1.5f * (enemy.CharLevel - 1)));
                    // Level 1 gives 600, and level 3 gives 620.
                    enemy.HPMax = Convert.ToInt32(0 + (600.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // A flat 60, so level 1 gives 70 XP.
                    enemy.XPPerKill = 60 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "BeastAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "BeastAttack1");
                    enemy.SfxTypes.Add("Attack2", "BeastAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "BeastAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "beast-dead";
                    enemy.SfxHurtName = "beast-hurt";
                    // cyclop_leader and pighead also use this taunt name.
                    enemy.SfxTaunt = "cyclop_leader-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.4f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "AttackSpecial", 0f, 0.5f, "GroundImpactAlt", "", 0f, 0f, "",
                        "BeastSpell", 7f, 80, 20, 1.8f)));
                    break;

                // Uses mixed ogre and troll attack sounds across its three attacks.
                case XQConsts.EnemiesTypes.cyclop:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // cyclop starts at 24 damage, 35 armour, 60 HP and 40 XP. Level 2 damage is
                    // 26.42, which rounds to 26.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (24.0f + 2.42f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 35. Level 2 gives 36.3, which rounds to 36.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.3f * (enemy.CharLevel - 1)));
                    // Level 1 gives 60. Level 2 gives 69.8, which rounds to 70.
                    enemy.HPMax = Convert.ToInt32(0 + (60.0f + 9.8f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // A flat bonus of 30 appears only here, so level 1 gives 40 XP.
                    enemy.XPPerKill = 30 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    // Attack3, at 1.1, is slightly longer than the first two attacks at 1.0.
                    enemy.TargetLengths.Add("Attack3", 1.1f);
                    enemy.TargetLengths.Add("AttackRange3", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "OgreAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "OgreAttack1");
                    enemy.SfxTypes.Add("Attack2", "TrollAttack4");
                    enemy.SfxTypes.Add("AttackRange2", "TrollAttack4");
                    enemy.SfxTypes.Add("Attack3", "TrollAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "TrollAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "troll-dead";
                    enemy.SfxHurtName = "troll-hurt";
                    enemy.SfxTaunt = "cyclop-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.2f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // Leader with 800 base HP and a charged hit on "Attack3".
                case XQConsts.EnemiesTypes.cyclop_leader:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // cyclop_leader starts at 32 damage, 45 armour, 800 HP and 110 XP. Level 2
                    // damage is 34.75, which rounds to 35.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (32.0f + 2.75f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Same armour curve as lizard_leader, so level 2 also gives 46.5, which rounds
                    // to 46.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (45.0f + 1.5f * (enemy.CharLevel - 1)));
                    // Level 1 gives 800, and level 2 gives 810.
                    enemy.HPMax = Convert.ToInt32(0 + (800f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Level 1 gives 110 XP.
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "TrollAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "TrollAttack1");
                    enemy.SfxTypes.Add("Attack2", "TrollAttack4");
                    enemy.SfxTypes.Add("AttackRange2", "TrollAttack4");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "troll-dead";
                    enemy.SfxHurtName = "troll-hurt";
                    enemy.SfxTaunt = "cyclop_leader-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 3;

                    // boss_reptil and boss_leviathan also use TrollAttack5 as their spell sound.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "Attack3", 0f, 0.5f, "GroundImpactAlt", "", 0f, 0f, "",
                        "TrollAttack5", 7f, 80, 20, 1.8f)));
                    break;

                case XQConsts.EnemiesTypes.beasts:
                    // Beast variants: melee and wizard.
                    switch (enemy.EnemyVariant) {
                        default:
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // The melee beast starts at 16 damage, 30 armour, 50 HP and 30 XP.
                            // Level 2 damage is 18.64, which rounds to 19.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (16.0f + 2.64f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.56f;
                            // Level 1 gives 30. Level 2 gives 31.2, which rounds to 31.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.2f * (enemy.CharLevel - 1)));
                            // Level 1 gives 50. Level 2 gives 59.8, which rounds to 60.
                            enemy.HPMax = Convert.ToInt32(0 + (50.0f + 9.8f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.1f);
                            enemy.TargetLengths.Add("AttackRange1", 1.1f);
                            enemy.TargetLengths.Add("Attack2", 1.1f);
                            enemy.TargetLengths.Add("AttackRange2", 1.1f);
                            enemy.TargetLengths.Add("Attack3", 1.1f);
                            enemy.TargetLengths.Add("AttackRange3", 1.1f);
                            enemy.SfxTypes.Add("Attack1", "BeastAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "BeastAttack1");
                            enemy.SfxTypes.Add("Attack2", "BeastAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "BeastAttack2");
                            enemy.SfxTypes.Add("Attack3", "BeastAttack3");
                            enemy.SfxTypes.Add("AttackRange3", "BeastAttack3");
                            enemy.AvailableAttacksCount = 3;

                            enemy.SfxDeathName = "beast-dead";
                            enemy.SfxHurtName = "beast-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 1.2f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;
                            break;

                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 6.5f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                            // Damage slope 3.08 is the steepest among normal wizards. Level 2
                            // gives 23.08, which rounds to 23.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (20.0f + 3.08f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            // Level 1 gives 25. Level 2 gives 26.1, which rounds to 26.
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.1f * (enemy.CharLevel - 1)));
                            // Level 1 gives 30, and level 2 gives 37.
                            enemy.HPMax = Convert.ToInt32(0 + (30.0f + 7.0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            weaponCard.RangedStats.RangeSize = 8f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileLightBall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "LightBallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.4f, 0f, 0.8f);
                            enemy.XPPerKill = 20 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                            enemy.TargetLengths.Add("Attack1", 1.3f);
                            enemy.TargetLengths.Add("AttackRange1", 1.3f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "beast-dead";
                            enemy.SfxHurtName = "beast-hurt";
                            enemy.SfxSteps = "x";

                            enemy.BloodScale = 1.1f;

                            enemy.AiFallbackChances = 3;
                            enemy.AiFallbackAggressive = 2;

                            // Keyed to Buff02, a name no other spell in this method uses.
                            enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                                "Buff02", 0f, 0.5f, "FrostMuzzleBig", "AreaTeslaRain8", 0f, 0f, "HitEffectBlue",
                                "BeastSpell", 12f, 70, 35, 0.5f)));
                            break;
                    }
                    break;

                // Elite with 400 base HP that reuses the beast charged-hit sound.
                case XQConsts.EnemiesTypes.pighead:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // pighead starts at 30 damage, 40 armour, 400 HP and 110 XP. Level 2 damage is
                    // 32.64, which rounds to 33.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (30.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 40. Level 2 gives 41.4, which rounds to 41.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (40.0f + 1.4f * (enemy.CharLevel - 1)));
                    // Level 1 gives 400, and level 2 gives 410.
                    enemy.HPMax = Convert.ToInt32(0 + (400.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "TrollAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "TrollAttack1");
                    enemy.SfxTypes.Add("Attack2", "TrollAttack3");
                    enemy.SfxTypes.Add("AttackRange2", "TrollAttack3");
                    enemy.AvailableAttacksCount = 2;

                    // The trollfight death and hurt names are used only here.
                    enemy.SfxDeathName = "trollfight-dead";
                    enemy.SfxHurtName = "trollfight-hurt";
                    enemy.SfxTaunt = "cyclop_leader-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.4f;

                    enemy.AiFallbackChances = 2;
                    enemy.AiFallbackAggressive = 2;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "AttackSpecial", 0f, 0.5f, "GroundImpactAlt", "", 0f, 0f, "",
                        "BeastSpell", 7f, 80, 20, 1.8f)));
                    break;

                // Elite with 700 base HP. Its BloodColor, BloodScale and HitCenterOffset are all
                // set.
                case XQConsts.EnemiesTypes.centaur:
                    enemy.MoveSpeed = 7.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // centaur starts at 32 damage, 40 armour, 700 HP and 110 XP. Level 2 damage is
                    // 34.64, which rounds to 35.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (32.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (40.0f + 1.4f * (enemy.CharLevel - 1)));
                    // Level 1 gives 700, and level 2 gives 710.
                    enemy.HPMax = Convert.ToInt32(0 + (700.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    // merc_knight reuses these centaur sounds in a different order.
                    enemy.SfxTypes.Add("Attack1", "CentaurAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "CentaurAttack1");
                    enemy.SfxTypes.Add("Attack2", "CentaurAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "CentaurAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "centaur-dead";
                    enemy.SfxHurtName = "centaur-hurt";
                    enemy.SfxTaunt = "centaur-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // Its spell sound, CentaurAttack3, is also merc_knight's third attack sound.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "AttackSpecial", 0f, 0.5f, "GroundImpactAlt", "", 0f, 0f, "",
                        "CentaurAttack3", 7f, 80, 20, 1.8f)));
                    break;

                // Merc types: elites with 300 to 900 base HP and a flat XP bonus of 100.
                case XQConsts.EnemiesTypes.merc_knight:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // merc_knight starts at 30 damage, 30 armour, 300 HP and 110 XP. Level 2
                    // damage is 32.64, which rounds to 33.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (30.0f + 2.64f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.56f;
                    // Level 1 gives 30. Level 2 gives 31.3, which rounds to 31.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (30.0f + 1.3f * (enemy.CharLevel - 1)));
                    // HP slope 8. Level 1 gives 300 and level 4 gives 324.
                    enemy.HPMax = Convert.ToInt32(0 + (300.0f + 8.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.TargetLengths.Add("Attack3", 1.1f);
                    enemy.TargetLengths.Add("AttackRange3", 1.1f);
                    // The knight's Attack1 uses CentaurAttack2 and its Attack2 uses
                    // CentaurAttack1, the reverse of the centaur's order.
                    enemy.SfxTypes.Add("Attack1", "CentaurAttack2");
                    enemy.SfxTypes.Add("AttackRange1", "CentaurAttack2");
                    enemy.SfxTypes.Add("Attack2", "CentaurAttack1");
                    enemy.SfxTypes.Add("AttackRange2", "CentaurAttack1");
                    enemy.SfxTypes.Add("Attack3", "CentaurAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "CentaurAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "centaur-dead";
                    enemy.SfxHurtName = "centaur-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.3f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // merc_fallen_angel starts at 50 damage, 25 armour, 400 HP and 110 XP, with no
                // spell.
                case XQConsts.EnemiesTypes.merc_fallen_angel:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Highest normal base damage here, at 50.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (50.0f + 3.08f * (enemy.CharLevel - 1)));
                    // The 2.04 cooldown is longer than the other mercs' 1.56, 1.8 and 1.92.
                    enemy.AttackCooldown = 2.04f;
                    // Level 1 gives 25. Level 2 gives 26.3, which rounds to 26.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (25.0f + 1.3f * (enemy.CharLevel - 1)));
                    // HP slope 9. Level 1 gives 400 and level 3 gives 418.
                    enemy.HPMax = Convert.ToInt32(0 + (400.0f + 9.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    // Both attacks last 1.5.
                    enemy.TargetLengths.Add("Attack1", 1.5f);
                    enemy.TargetLengths.Add("AttackRange1", 1.5f);
                    enemy.TargetLengths.Add("Attack2", 1.5f);
                    enemy.TargetLengths.Add("AttackRange2", 1.5f);
                    enemy.SfxTypes.Add("Attack1", "FallenAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "FallenAttack1");
                    enemy.SfxTypes.Add("Attack2", "FallenAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "FallenAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "fallen-dead";
                    enemy.SfxHurtName = "fallen-hurt";
                    enemy.SfxTaunt = "fallen-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // Ranged merc. Its zero spawn offset fires from the origin.
                case XQConsts.EnemiesTypes.merc_evil_priest:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // merc_evil_priest starts at 35 damage, 20 armour, 500 HP and 110 XP. Level 2
                    // damage is 37.86, which rounds to 38.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (35.0f + 2.86f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    // Level 1 gives 20. Level 2 gives 21.2, which rounds to 21.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (20.0f + 1.2f * (enemy.CharLevel - 1)));
                    // Level 1 gives 500, and level 2 gives 509.
                    enemy.HPMax = Convert.ToInt32(0 + (500.0f + 9.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    weaponCard.IsRanged = true;
                    weaponCard.RangedStats.RangeSize = 8f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileLightBall";
                    weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "LightBallExplosion";
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 0f, 0f);
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.3f);
                    enemy.TargetLengths.Add("AttackRange1", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "NA");
                    enemy.SfxTypes.Add("AttackRange1", "NA");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "ghost-dead";
                    enemy.SfxHurtName = "ghost-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodScale = 1.3f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;
                    break;

                // Golem 1 to 4 share damage, armour and cooldown and differ in HP, sounds and
                // blood colour.
                case XQConsts.EnemiesTypes.merc_golem1:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    // Level 1 gives 40. Level 2 gives 43.08, which rounds to 43.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (40.0f + 3.08f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.92f;
                    // Level 1 gives 35. Level 2 gives 36.4, which rounds to 36.
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.4f * (enemy.CharLevel - 1)));
                    // HP slope 8.5 is exact, so halves occur. Level 2 gives 608.5, which rounds to
                    // the even value 608. Level 3 gives 617.
                    enemy.HPMax = Convert.ToInt32(0 + (600.0f + 8.5f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    enemy.SfxTypes.Add("Attack1", "GolemAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "GolemAttack1");
                    enemy.SfxTypes.Add("Attack2", "GolemAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "GolemAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "golem-dead";
                    enemy.SfxHurtName = "golem-hurt";
                    // golem-taunt1 is used here and on golem3, while golems 2 and 4 use
                    // golem-taunt2.
                    enemy.SfxTaunt = "golem-taunt1";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;

                    // All four golems pass identical spell arguments.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "GolemAttack3", 0f, 0.6f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "OgreChargedHit", 12f, 70, 35, 0.5f)));
                    break;

                // merc_golem2 keeps golem1's damage, armour, speed and cooldown, and starts at 700
                // HP.
                case XQConsts.EnemiesTypes.merc_golem2:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (40.0f + 3.08f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.92f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.4f * (enemy.CharLevel - 1)));
                    // HP slope 9. Level 1 gives 700 and level 3 gives 718.
                    enemy.HPMax = Convert.ToInt32(0 + (700.0f + 9.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    // Golem2 starts with GolemAttack3, where golem1 starts with GolemAttack1.
                    enemy.SfxTypes.Add("Attack1", "GolemAttack3");
                    enemy.SfxTypes.Add("AttackRange1", "GolemAttack3");
                    enemy.SfxTypes.Add("Attack2", "GolemAttack1");
                    enemy.SfxTypes.Add("AttackRange2", "GolemAttack1");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "golem-dead";
                    enemy.SfxHurtName = "golem-hurt";
                    enemy.SfxTaunt = "golem-taunt2";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "GolemAttack3", 0f, 0.6f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "OgreChargedHit", 12f, 70, 35, 0.5f)));
                    break;

                // merc_golem3 keeps the shared golem stats and starts at 800 HP.
                case XQConsts.EnemiesTypes.merc_golem3:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (40.0f + 3.08f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.92f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.4f * (enemy.CharLevel - 1)));
                    // HP slope 9.5. Level 3 gives 800 + 19 = 819.
                    enemy.HPMax = Convert.ToInt32(0 + (800f + 9.5f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    // Same two attack sounds as golem1.
                    enemy.SfxTypes.Add("Attack1", "GolemAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "GolemAttack1");
                    enemy.SfxTypes.Add("Attack2", "GolemAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "GolemAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "golem-dead";
                    enemy.SfxHurtName = "golem-hurt";
                    enemy.SfxTaunt = "golem-taunt1";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkGray;
                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "GolemAttack3", 0f, 0.6f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "OgreChargedHit", 12f, 70, 35, 0.5f)));
                    break;

                // merc_golem4 keeps the shared golem stats and starts at 900 HP, the largest golem
                // pool.
                case XQConsts.EnemiesTypes.merc_golem4:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (3.0f + 0.1f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (0.1f * (enemy.CharLevel - 1))) });
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (40.0f + 3.08f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.92f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 1.4f * (enemy.CharLevel - 1)));
                    // HP slope 10. Level 1 gives 900 and level 3 gives 920.
                    enemy.HPMax = Convert.ToInt32(0 + (900.0f + 10.0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 100 + Convert.ToInt32(0 + (10.0f * enemy.CharLevel));
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.0f);
                    enemy.TargetLengths.Add("AttackRange2", 1.0f);
                    // Golem4 uses GolemAttack2, then GolemAttack3.
                    enemy.SfxTypes.Add("Attack1", "GolemAttack2");
                    enemy.SfxTypes.Add("AttackRange1", "GolemAttack2");
                    enemy.SfxTypes.Add("Attack2", "GolemAttack3");
                    enemy.SfxTypes.Add("AttackRange2", "GolemAttack3");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "golem-dead";
                    enemy.SfxHurtName = "golem-hurt";
                    enemy.SfxTaunt = "golem-taunt2";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.5f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 2;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "GolemAttack3", 0f, 0.6f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "OgreChargedHit", 12f, 70, 35, 0.5f)));
                    break;

                // From here on, the bosses pass a 0 slope, so their stats ignore CharLevel. Only
                // the spells still receive the level.
                case XQConsts.EnemiesTypes.boss_arachnya:
                    enemy.MoveSpeed = 5.5f;
                    // Bosses get a flat 5 block, compared with 3 + 0.1 per level for normal
                    // enemies.
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    // Flat 3 crit at every level, where normal enemies get 0.1 per level.
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 30 damage at any level.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (30.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (35.0f + 0f * (enemy.CharLevel - 1)));
                    // A fixed 450 HP, the lowest pool among the bosses.
                    enemy.HPMax = Convert.ToInt32(0 + (450.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // Flat XP bonus with no level term at all.
                    enemy.XPPerKill = 300;
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    // The SpiderFem sounds are used only by this boss.
                    enemy.SfxTypes.Add("Attack1", "SpiderFemAttack3");
                    enemy.SfxTypes.Add("AttackRange1", "SpiderFemAttack3");
                    enemy.SfxTypes.Add("Attack2", "SpiderFemAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "SpiderFemAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "spider-fem-dead";
                    enemy.SfxHurtName = "spider-fem-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // Summon spell. Its last argument is 0, as with the other summon spell.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdSummonSpiders, enemy.CharLevel,
                        "Attack3", 0f, 0.5f, "ShadowMuzzleLarge", "", 0f, 0f, "",
                        "ArachnyaSummon", 15f, 80, 40, 0f)));
                    break;

                // This boss adds two spells, so the Spells list holds two entries.
                case XQConsts.EnemiesTypes.boss_axemaster:
                    enemy.MoveSpeed = 6.5f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 45 damage, 40 armour and 800 HP at any level.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (45.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (40.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.HPMax = Convert.ToInt32(0 + (800f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    // A fixed 400 XP, 100 above arachnya. The bosses that follow each add 100 in
                    // turn, up to 1100 for both twins.
                    enemy.XPPerKill = 400;
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.2f);
                    enemy.TargetLengths.Add("AttackRange2", 1.2f);
                    enemy.SfxTypes.Add("Attack1", "AxeMasterAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "AxeMasterAttack1");
                    enemy.SfxTypes.Add("Attack2", "AxeMasterAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "AxeMasterAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "axemaster-dead";
                    enemy.SfxHurtName = "axemaster-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkGray;
                    enemy.BloodScale = 1.5f;
                    // HitCenterOffset 0.3 is the only value set in this method other than 0.25.
                    enemy.HitCenterOffset = 0.3f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // The charged hit is added first and the summon second, so index 0 of Spells
                    // is the charged hit for this boss.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "Attack3", 0f, 0.4f, "EnemyEarthCrackGreen", "", 0f, 0f, "",
                        "AxeMasterChargedHit", 7f, 75, 15, 2f)));
                    // Summon skeletons, reused with the same numbers by boss_fire_demon.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdSummonSkeletons, enemy.CharLevel,
                        "Buff03", 0f, 0.6f, "StormMuzzleLarge", "", 0f, 0f, "",
                        "AxeMasterSummon", 15f, 40, 20, 0f)));
                    break;

                // Two spells: a stomp keyed to "Jump" and a fire breath.
                case XQConsts.EnemiesTypes.boss_destroyer:
                    enemy.MoveSpeed = 6.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 65 damage at any level.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (65.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.92f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (45.0f + 0f * (enemy.CharLevel - 1)));
                    // Fixed 1300 HP, with the 45 armour set just above.
                    enemy.HPMax = Convert.ToInt32(0 + (1300.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 500;
                    // Both attacks last 1.4.
                    enemy.TargetLengths.Add("Attack1", 1.4f);
                    enemy.TargetLengths.Add("AttackRange1", 1.4f);
                    enemy.TargetLengths.Add("Attack2", 1.4f);
                    enemy.TargetLengths.Add("AttackRange2", 1.4f);
                    enemy.SfxTypes.Add("Attack1", "FireBeastAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "FireBeastAttack1");
                    enemy.SfxTypes.Add("Attack2", "FireBeastAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "FireBeastAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "destroyer-dead";
                    enemy.SfxHurtName = "destroyer-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkGreen;
                    enemy.BloodScale = 1.7f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // The stomp is added before the breath, so it sits at index 0 of Spells.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdStompAoE, enemy.CharLevel,
                        "Jump", 0f, 0.45f, "GroundImpactAlt", "", 0f, 0f, "",
                        "DestroyerJump", 6f, 60, 20, 1.5f)));
                    // The breath spell is keyed to "SpellAttack", which the dragon uses too.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdBreathAoE, enemy.CharLevel,
                        "SpellAttack", 0f, 0.1f, "", "AreaFireSprayDestroyer", 0f, 0f, "",
                        "DestroyerFire", 12f, 80, 20, 1f)));
                    break;

                // Three attacks plus two spells.
                case XQConsts.EnemiesTypes.boss_fire_demon:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 85 damage at any level.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (85.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.68f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (50.0f + 0f * (enemy.CharLevel - 1)));
                    // Fixed 1800 HP and 50 armour.
                    enemy.HPMax = Convert.ToInt32(0 + (1800f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 600;
                    enemy.TargetLengths.Add("Attack1", 1.0f);
                    enemy.TargetLengths.Add("AttackRange1", 1.0f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.TargetLengths.Add("Attack3", 1.1f);
                    enemy.TargetLengths.Add("AttackRange3", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "FireDemonAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "FireDemonAttack1");
                    enemy.SfxTypes.Add("Attack2", "FireDemonAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "FireDemonAttack2");
                    enemy.SfxTypes.Add("Attack3", "FireDemonAttack3");
                    enemy.SfxTypes.Add("AttackRange3", "FireDemonAttack3");
                    enemy.AvailableAttacksCount = 3;

                    enemy.SfxDeathName = "firedemon-dead";
                    enemy.SfxHurtName = "firedemon-hurt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // The summon is added first and the charged hit second, the reverse of
                    // boss_axemaster's order.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdSummonSkeletons, enemy.CharLevel,
                        "Buff03", 0f, 0.6f, "StormMuzzleLarge", "", 0f, 0f, "",
                        "FireDemonSummon", 15f, 40, 20, 0f)));
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "SpecialAttack1", 0f, 0.4f, "EnemyEarthCrackFire", "", 0f, 0f, "",
                        "FireDemonChargedHit", 7f, 75, 15, 2f)));
                    break;

                // Uses destroyer-named attack sounds and exterminator death, hurt and taunt
                // sounds.
                case XQConsts.EnemiesTypes.boss_reptil:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 95 damage and 60 armour.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (95.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (60.0f + 0f * (enemy.CharLevel - 1)));
                    // Fixed 2300 HP.
                    enemy.HPMax = Convert.ToInt32(0 + (2300f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 700;
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    // This boss uses the Destroyer attack sound names. boss_destroyer itself uses
                    // the FireBeast sounds.
                    enemy.SfxTypes.Add("Attack1", "DestroyerAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DestroyerAttack1");
                    enemy.SfxTypes.Add("Attack2", "DestroyerAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "DestroyerAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "exterminator-dead";
                    enemy.SfxHurtName = "exterminator-hurt";
                    enemy.SfxTaunt = "exterminator-taunt1";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // Charged hit with the short 0.3 value in the fourth argument.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "Attack3", 0f, 0.3f, "EarthWallCircleGreen", "", 0f, 0f, "",
                        "TrollAttack5", 7f, 75, 15, 2f)));
                    break;

                // Two spells: a breath and an area fire circle.
                case XQConsts.EnemiesTypes.boss_dragon:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 105 damage. The 65 armour below is the highest of any boss.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (105.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (65.0f + 0f * (enemy.CharLevel - 1)));
                    // Fixed 2700 HP.
                    enemy.HPMax = Convert.ToInt32(0 + (2700.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 800;
                    enemy.TargetLengths.Add("Attack1", 1.1f);
                    enemy.TargetLengths.Add("AttackRange1", 1.1f);
                    enemy.TargetLengths.Add("Attack2", 1.1f);
                    enemy.TargetLengths.Add("AttackRange2", 1.1f);
                    enemy.SfxTypes.Add("Attack1", "DragonAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DragonAttack1");
                    enemy.SfxTypes.Add("Attack2", "DragonAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "DragonAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "dragon-dead";
                    enemy.SfxHurtName = "dragon-hurt";
                    enemy.SfxTaunt = "dragon-taunt";
                    enemy.SfxSteps = "x";

                    // The dragon sets no BloodColor, so it keeps the enemy's earlier colour.
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    // The breath is added first and the area spell second. This breath passes 1 in
                    // a slot where the destroyer's breath passes 0.
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdBreathAoE, enemy.CharLevel,
                        "SpellAttack", 0f, 0.1f, "", "AreaFireSprayDragon", 1f, 0f, "",
                        "DragonSpell2", 12f, 80, 20, 1.5f)));
                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdDamageAoE, enemy.CharLevel,
                        "Taunt", 0f, 0.5f, "FireMuzzleBig", "AreaFireCircle8", 0f, 0f, "FireballExplosionSmall",
                        "DragonSpell1", 12f, 60, 20, 1.2f)));
                    break;

                // Same sound set as boss_reptil, with more HP (3500).
                case XQConsts.EnemiesTypes.boss_leviathan:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 120 damage at any level.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (120.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (60.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.HPMax = Convert.ToInt32(0 + (3500.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 900;
                    enemy.TargetLengths.Add("Attack1", 1.2f);
                    enemy.TargetLengths.Add("AttackRange1", 1.2f);
                    enemy.TargetLengths.Add("Attack2", 1.3f);
                    enemy.TargetLengths.Add("AttackRange2", 1.3f);
                    enemy.SfxTypes.Add("Attack1", "DestroyerAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DestroyerAttack1");
                    enemy.SfxTypes.Add("Attack2", "DestroyerAttack2");
                    enemy.SfxTypes.Add("AttackRange2", "DestroyerAttack2");
                    enemy.AvailableAttacksCount = 2;

                    enemy.SfxDeathName = "exterminator-dead";
                    enemy.SfxHurtName = "exterminator-hurt";
                    enemy.SfxTaunt = "exterminator-taunt1";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.MediumGreen;
                    // 1.8 is the largest blood scale in this method.
                    enemy.BloodScale = 1.8f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;

                    enemy.Spells.Add(new GameCardSpell(new EnemySpellStats(XQConsts.SpellCardTypes.EnemyStdChargedHit, enemy.CharLevel,
                        "AttackSpecial", 0f, 0.5f, "EarthWallCircleGreen", "", 0f, 0f, "",
                        "TrollAttack5", 10f, 80, 20, 2f)));
                    break;

                // Single-attack boss with no spells.
                case XQConsts.EnemiesTypes.boss_demongod:
                    enemy.MoveSpeed = 7.0f;
                    armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                    weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                    // Fixed 140 damage and 4500 HP.
                    weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (140.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.AttackCooldown = 1.8f;
                    armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (60.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.HPMax = Convert.ToInt32(0 + (4500.0f + 0f * (enemy.CharLevel - 1)));
                    enemy.MPMax = 0;
                    enemy.XPPerKill = 1000;
                    // A single attack of length 1.5.
                    enemy.TargetLengths.Add("Attack1", 1.5f);
                    enemy.TargetLengths.Add("AttackRange1", 1.5f);
                    enemy.SfxTypes.Add("Attack1", "DemonGodAttack1");
                    enemy.SfxTypes.Add("AttackRange1", "DemonGodAttack1");
                    enemy.AvailableAttacksCount = 1;

                    enemy.SfxDeathName = "demongod-dead";
                    enemy.SfxHurtName = "demongod-hurt";
                    enemy.SfxTaunt = "demongod-taunt";
                    enemy.SfxSteps = "x";

                    enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                    enemy.BloodScale = 1.5f;
                    enemy.HitCenterOffset = 0.25f;

                    enemy.AiFallbackChances = 1;
                    enemy.AiFallbackAggressive = 3;
                    // No spell is added, so Spells stays empty for this boss.
                    break;

                case XQConsts.EnemiesTypes.boss_twinsdemon:
                    // Twin boss variants: the default melee twin and the wizard twin, each with
                    // its own fixed stats.
                    switch (enemy.EnemyVariant) {
                        default:
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                            // Fixed 160 damage, the highest value in this method.
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (160.0f + 0f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.8f;
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (60.0f + 0f * (enemy.CharLevel - 1)));
                            // Fixed 5500 HP, the largest pool in this method.
                            enemy.HPMax = Convert.ToInt32(0 + (5500.0f + 0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            enemy.XPPerKill = 1100;
                            enemy.TargetLengths.Add("Attack1", 1.2f);
                            enemy.TargetLengths.Add("AttackRange1", 1.2f);
                            enemy.TargetLengths.Add("Attack2", 1.3f);
                            enemy.TargetLengths.Add("AttackRange2", 1.3f);
                            enemy.SfxTypes.Add("Attack1", "DestroyerAttack1");
                            enemy.SfxTypes.Add("AttackRange1", "DestroyerAttack1");
                            enemy.SfxTypes.Add("Attack2", "DestroyerAttack2");
                            enemy.SfxTypes.Add("AttackRange2", "DestroyerAttack2");
                            enemy.AvailableAttacksCount = 2;

                            enemy.SfxDeathName = "exterminator-dead";
                            enemy.SfxHurtName = "exterminator-hurt";
                            enemy.SfxTaunt = "exterminator-taunt1";
                            enemy.SfxSteps = "x";

                            // The melee twin bleeds DarkBlue and the wizard twin bleeds
                            // DarkPurple.
                            enemy.BloodColor = XQConsts.BloodColors.DarkBlue;
                            enemy.BloodScale = 1.5f;
                            enemy.HitCenterOffset = 0.25f;

                            enemy.AiFallbackChances = 1;
                            enemy.AiFallbackAggressive = 3;
                            // Neither twin variant adds a spell, so Spells stays empty for both.
                            break;

                        case XQConsts.EnemiesVariants.wizard:
                            enemy.MoveSpeed = 7.0f;
                            armorCard.Effects.BlockPct = Convert.ToInt32(0 + (5.0f + 0f * (enemy.CharLevel - 1)));
                            weaponCard.Suffixes.Add(new EquipmentAffix { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Value = Convert.ToInt32(0 + (3f + 0f * (enemy.CharLevel - 1))) });
                            // The wizard twin has lower damage and HP than the melee twin (140 and
                            // 4000 against 160 and 5500).
                            weaponCard.Effects.DamageMin = weaponCard.Effects.DamageMax = Convert.ToInt32(0 + (140.0f + 0f * (enemy.CharLevel - 1)));
                            enemy.AttackCooldown = 1.92f;
                            armorCard.Effects.ArmorClass = Convert.ToInt32(0 + (60.0f + 0f * (enemy.CharLevel - 1)));
                            enemy.HPMax = Convert.ToInt32(0 + (4000.0f + 0f * (enemy.CharLevel - 1)));
                            enemy.MPMax = 0;
                            weaponCard.IsRanged = true;
                            // Range 9, the longest in this method.
                            weaponCard.RangedStats.RangeSize = 9f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                            weaponCard.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpeed = 1f;
                            weaponCard.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                            // An X offset of -0.9 is the widest sideways offset in this method.
                            weaponCard.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(-0.9f, 0f, 0.7f);
                            // Same fixed XP as the melee twin.
                            enemy.XPPerKill = 1100;
                            enemy.TargetLengths.Add("Attack1", 1.4f);
                            enemy.TargetLengths.Add("AttackRange1", 1.4f);
                            enemy.SfxTypes.Add("Attack1", "NA");
                            enemy.SfxTypes.Add("AttackRange1", "NA");
                            enemy.AvailableAttacksCount = 1;

                            enemy.SfxDeathName = "exterminator-dead";
                            enemy.SfxHurtName = "exterminator-hurt";
                            enemy.SfxTaunt = "exterminator-taunt1";
                            enemy.SfxSteps = "x";

                            enemy.BloodColor = XQConsts.BloodColors.DarkPurple;
                            enemy.BloodScale = 1.5f;
                            enemy.HitCenterOffset = 0.25f;

                            enemy.AiFallbackChances = 1;
                            enemy.AiFallbackAggressive = 3;
                            break;
                    }
                    break;
            }
            // This must run after the switch so it picks up the AttackCooldown chosen for the
            // type. For an unmatched type it copies the enemy's old cooldown.
            weaponCard.AnimationLength = enemy.AttackCooldown;

            // Equip happens last so the cards carry every value set above. If a case edited a card
            // after this line, the effect would depend on whether Set keeps a reference to the
            // same card.
            enemy.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponPrimary, weaponCard);
            // Armour goes in the Body slot. Its BlockPct and ArmorClass are the only defence
            // values this method sets.
            enemy.EquipmentSlots.Set(XQConsts.EquipSlots.Body, armorCard);
        }
    }
}
