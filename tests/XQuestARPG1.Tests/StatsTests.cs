/*
 * Checks the game's stat rules through the numbers they produce: equipment data, prices and
 * comparison, enemy and ally stats and variant draws, the hero's XP table and the hero's derived
 * combat values. The first test starts from TestWorld.FreshData, and every other test starts from
 * GameStateTests.NewHero. Affix builds initialised affixes that tests drop straight into Suffixes
 * lists to watch stats and prices move. SweepRandom replaces XQGameContext.Rnd so that weighted
 * variant draws can be counted exactly instead of sampled.
 */
using System;
using System.Linq;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class StatsTests
    {
        /// <summary>Draws 0, 1, 2... of whatever range is asked: every value of the range equally often.</summary>
        private class SweepRandom : Random
        {
            /// <summary>
            /// Shared by every call and never reset, so a draw over one range continues the count
            /// left by a draw over another range.
            /// </summary>
            private int next;
            /// <summary>
            /// For example, three calls to Next(3) return 0, 1 and 2, and a fourth call returns 0
            /// again.
            /// </summary>
            public override int Next(int maxValue) { return next++ % maxValue; }
        }

        /// <summary>
        /// Type and Level are set before Init runs, so Init sees them; TradeTests also uses this
        /// helper.
        /// </summary>
        internal static EquipmentAffix Affix(XQConsts.EquipmentAffixesTypes type, int level)
        {
            EquipmentAffix affix = new EquipmentAffix() { Type = type, Level = level };
            affix.Init();
            return affix;
        }

        [Fact]
        public void An_equipment_card_takes_its_data_from_type_rarity_and_set_and_prices_its_affix_slots()
        {
            TestWorld.FreshData();
            GameCardEquipment body = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare, 2);
            Assert.Equal(XQConsts.EquipCategories.Body, body.EquipmentCategory);
            Assert.Equal("equipBodyFighter 3", body.Name);
            Assert.Equal(42, body.GetArmorClass());
            Assert.Equal(19, body.RequiredStats.Str);
            // A body piece reports -1 durability, whereas the Axe01 in TradeTests has 28.
            Assert.Equal(-1, body.Durability);
            Assert.Equal(900, body.GoldCost);

            // Opening affix slots moves the price on its own, from 900 to 1400 with no affix
            // filled; filling one with an armor_pct level 2 suffix adds 3 armour and gives 1350.
            body.InitAffixes(3, 0);
            Assert.Equal(1400, body.GoldCost);
            body.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.armor_pct, 2));
            Assert.Equal(42 + 3, body.GetArmorClass());
            Assert.Equal(1350, body.GoldCost);
            // This is 30% of the 1350 price.
            Assert.Equal(405, body.SellCost);
            Assert.Equal(XQConsts.EquipRarities.C_Rare, CardsHelper.GetEquipmentRarity(3, 1));
            Assert.Equal(XQConsts.EquipRarities.F_Unique, CardsHelper.GetEquipmentRarity(5, 5));

            // Asking for four suffix slots gives this accessory one filled slot, and a second
            // InitAffixes(0, 0) leaves that slot and affix in place rather than clearing them.
            GameCardEquipment ring = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory1);
            ring.InitAffixes(4, 3);
            Assert.Equal(1, ring.SuffixesSlots);
            Assert.Single(ring.Suffixes);
            ring.InitAffixes(0, 0);
            Assert.Equal(1, ring.SuffixesSlots);
            Assert.Single(ring.Suffixes);
        }

        [Fact]
        public void Equipment_compares_by_damage_or_armour_then_affixes_then_price()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            GameCardEquipment sword1 = new GameCardEquipment(XQConsts.EquipCardTypes.Sword01);
            GameCardEquipment sword2 = new GameCardEquipment(XQConsts.EquipCardTypes.Sword02);
            // IsBetterEquipment(hero, a, b) is true when b beats a: Sword02 beats Sword01 but not
            // the reverse, and a staff is not reported better than Sword01 for this hero.
            Assert.True(XQContext.IsBetterEquipment(hero, sword1, sword2));
            Assert.False(XQContext.IsBetterEquipment(hero, sword2, sword1));
            Assert.False(XQContext.IsBetterEquipment(hero, sword1, new GameCardEquipment(XQConsts.EquipCardTypes.Staff01)));

            // More damage but fewer affixes: the price decides.
            sword1.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.lifeV, 1));
            Assert.True(XQContext.IsBetterEquipment(hero, sword1, sword2));
            sword1.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.dmgV_pct, 5));
            // The comparison value for Sword01 is 12, and the level 5 dmgV_pct suffix adds 10, so
            // sword1 now outranks Sword02.
            Assert.Equal(12 + 10, sword1.GetDamageForComparison(hero));
            Assert.True(XQContext.IsBetterEquipment(hero, sword2, sword1));

            GameCardEquipment poor = new GameCardEquipment(XQConsts.EquipCardTypes.BodyPoor1);
            GameCardEquipment fighter = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter);
            // Between body armours the fighter piece beats the poor one, and the common fighter
            // built with third argument 1 beats the plain fighter.
            Assert.True(XQContext.IsBetterEquipment(hero, poor, fighter));
            GameCardEquipment fighter2 = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.A_Common, 1);
            Assert.True(XQContext.IsBetterEquipment(hero, fighter, fighter2));
            Assert.False(XQContext.IsBetterEquipment(hero, fighter2, fighter));
        }

        [Fact]
        public void Enemies_and_allies_get_stats_names_and_variants_for_their_type_and_level()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            Enemy goblin = new Enemy(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesGrades.regular, 5);
            Assert.Equal(new[] { 12, 12 }, goblin.GetCurrentDamage());
            Assert.Equal(24, goblin.GetCurrentArmor());
            Assert.Equal(53, goblin.HPCurrent);
            Assert.Equal(68, goblin.XPPerKill);
            Assert.Equal(EnemyStatsHelper.GetEnemyName(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior), goblin.Name);
            Enemy archer = new Enemy(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.archer, XQConsts.EnemiesGrades.regular, 5);
            Assert.True(archer.Weapon.IsRanged);
            Assert.Equal(0f, archer.GetRegenMpPerSecond());

            Assert.Equal(new[] { XQConsts.EnemiesVariants.regular, XQConsts.EnemiesVariants.strong, XQConsts.EnemiesVariants.fat },
                EnemyStatsHelper.GetEnemyVariants(XQConsts.EnemiesTypes.zombie));
            XQGameContext.Rnd = new SweepRandom();
            // Because the draws sweep the range evenly, the counts equal the weight shares: 2525,
            // 2020 and 5555 out of 10100 are 25, 20 and 55 percent. These three counts add up to
            // all 10100 draws, so goblins draw no other variant.
            var drawn = Enumerable.Range(0, 10100).Select(i => EnemyStatsHelper.GetEnemyRandomVariant(XQConsts.EnemiesTypes.goblin)).ToList();
            Assert.Equal(2525, drawn.Count(x => x == XQConsts.EnemiesVariants.archer));
            Assert.Equal(2020, drawn.Count(x => x == XQConsts.EnemiesVariants.wizard));
            Assert.Equal(5555, drawn.Count(x => x == XQConsts.EnemiesVariants.warrior));

            // A1O1 spawns levels 1 to 4: a level 1 hero meets level 1, leaders at 5 and minibosses at 9.
            Assert.Equal(new[] { 1, 5, 9 }, new[] { XQConsts.EnemiesGrades.regular, XQConsts.EnemiesGrades.leader, XQConsts.EnemiesGrades.miniboss }
                .Select(g => LevelHelper.GetEnemyLevel(hero, "A1O1", XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior, g)));

            Ally low = new Ally(XQConsts.AllyTypes.wizard1, 2);
            Ally high = new Ally(XQConsts.AllyTypes.wizard1, 20);
            Assert.Equal("Rowan", high.Name);
            Assert.True(high.GetMaxHealthPoints() > low.GetMaxHealthPoints());
            Assert.True(high.GetCurrentAvgDamage() > low.GetCurrentAvgDamage());
            Assert.Equal(45000, high.HireGoldCost);
            // HP regen grows 0.04 per level above 1: at level 20 that is 0.75 + 19 × 0.04 = 1.51.
            // MP regen stays at 0.60.
            Assert.Equal(0.75f + 19 * 0.04f, high.GetRegenHpPerSecond(), 3);
            Assert.Equal(0.60f, high.GetRegenMpPerSecond(), 3);
        }

        [Fact]
        public void A_hero_levels_up_through_the_whole_xp_table_to_level_100()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            long previousNext = 0;
            for (int level = 1; level < 100; level++)
            {
                // Each level's start threshold must equal the previous level's next threshold (0
                // at level 1). Adding one XP less than the gap returns false, and the final point
                // returns true.
                Assert.Equal(level, hero.CharLevel);
                Assert.Equal(previousNext, hero.StartLevelRequiredXP);
                Assert.False(hero.IncreaseCurrentXP(hero.NextLevelRequiredXP - 1 - hero.CurrentXP));
                previousNext = hero.NextLevelRequiredXP;
                Assert.True(hero.IncreaseCurrentXP(1));
            }
            // At level 100 the next threshold is 0, and further XP never levels the hero. The 99
            // level-ups grant 5 stat points and 1 spell point each.
            Assert.Equal(100, hero.CharLevel);
            Assert.Equal(0, hero.NextLevelRequiredXP);
            Assert.False(hero.IncreaseCurrentXP(1000000000));
            Assert.Equal(99 * 5, hero.AvailableStatsPoints);
            Assert.Equal(99, hero.AvailableSpellPoints);

            Hero jump = GameStateTests.NewHero(false, true, false);
            // A single call of 8000 XP lifts this hero four levels and returns true once; 20 is 4
            // × 5 stat points.
            Assert.True(jump.IncreaseCurrentXP(8000));
            Assert.Equal(5, jump.CharLevel);
            Assert.Equal(20, jump.AvailableStatsPoints);
        }

        [Fact]
        public void A_heros_combat_numbers_follow_stats_equipment_and_spell_effects()
        {
            // Warrior: Str 20, Dex 17, Int 15, Con 18; Sword01 4-12 and 27 armour of starting gear.
            Hero hero = GameStateTests.NewHero(true, false, false);
            Assert.Equal(new[] { 4, 14 }, hero.GetCurrentDamage());
            Assert.Equal(27, hero.GetCurrentArmor());
            // Armour enters reduction in the form x / (1 + x): 27 armour gives 0.108 / 1.108.
            // Attack speed below uses the same form, added to 1.
            Assert.Equal(0.108f / 1.108f, hero.GetCurrentDamageReduction(), 4);
            Assert.Equal(230, hero.GetMaxHealthPoints());
            Assert.Equal(170, hero.GetMaxMagicPoints());
            Assert.Equal(0.5f, hero.GetRegenHpPerSecond(), 4);
            Assert.Equal(0.65f * 1.45f, hero.GetRegenMpPerSecond(), 4);
            Assert.Equal(1, hero.GetDodgePct());
            Assert.Equal(1, hero.GetCriticalPct());
            Assert.Equal(0, hero.GetBlockPct());
            Assert.Equal(1f + 0.051f / 1.051f, hero.GetAttackSpeedFactor(), 4);
            Assert.Equal(1.1f, hero.GetMoveSpeedFactor(), 4);

            hero.EquipItem(new GameCardEquipment(XQConsts.EquipCardTypes.Shield01), true);
            GameCardEquipment ring = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory1);
            ring.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.dexV, 5));
            ring.Suffixes.Add(Affix(XQConsts.EquipmentAffixesTypes.manaregen_pct, 1));
            hero.EquipItem(ring, true);
            // The shield adds 6% block and raises armour from 27 to 32. The ring's dexV level 5
            // raises Dex by 10 and dodge from 1 to 2, and manaregen_pct level 1 multiplies MP
            // regen by 1.1.
            Assert.Equal(6, hero.GetBlockPct());
            Assert.Equal(32, hero.GetCurrentArmor());
            Assert.Equal(27, hero.GetCurrentStats().Dex);
            Assert.Equal(2, hero.GetDodgePct());
            Assert.Equal(0.65f * 1.45f * 1.1f, hero.GetRegenMpPerSecond(), 4);

            hero.AddSpellEffect(new GameCardSpellEffect(GameCardSpell.EffectTypes.DamageFactor, 0.5f, 10f));
            hero.AddSpellEffect(new GameCardSpellEffect(GameCardSpell.EffectTypes.SpeedFactor, -0.3f, 10f));
            hero.AddSpellEffect(new GameCardSpellEffect(GameCardSpell.EffectTypes.DefenseFactor, 0.5f, 10f));
            // Effects change only the current values: GetCurrentDamage(true) still reports 4-14.
            // SpeedFactor -0.3 is added to move speed (1.1 to 0.8), and DefenseFactor 0.5 scales
            // armour by 1.5 (32 to 48).
            Assert.Equal(new[] { 7, 21 }, hero.GetCurrentDamage());
            Assert.Equal(new[] { 4, 14 }, hero.GetCurrentDamage(true));
            Assert.Equal(0.8f, hero.GetMoveSpeedFactor(), 4);
            Assert.Equal(48, hero.GetCurrentArmor());
        }
    }
}
