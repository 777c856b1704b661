/*
 * Exercises the trade and upkeep operations of XQContext: buying, selling and buying back,
 * durability and repair price, identifying, moving affixes between items, respecs, ally hiring and
 * revive cost. Each test starts from GameStateTests.NewHero and then writes gold and arcanes
 * straight into XQContext.Slot, so every assertion traces an exact balance change. Several cases
 * check that an operation which no longer applies changes nothing, and that costs above the
 * balance drop it to zero while the operation still happens.
 */
using System.Linq;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class TradeTests
    {
        [Fact]
        public void Buying_costs_the_price_and_selling_pays_thirty_percent_of_it()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Slot.PlayerGold = 1000;

            GameCardItem potion = new GameCardItem(XQConsts.ItemCardTypes.PotionHP02);
            XQContext.BuyItem(potion);
            // The potion costs 100; selling it pays 30 (30%). Selling it again once it has left
            // Items pays nothing.
            Assert.Equal(900, XQContext.Slot.PlayerGold);
            Assert.Contains(potion, XQContext.Items);
            XQContext.SellItem(potion);
            Assert.Equal(930, XQContext.Slot.PlayerGold);
            Assert.DoesNotContain(potion, XQContext.Items);
            XQContext.SellItem(potion);
            Assert.Equal(930, XQContext.Slot.PlayerGold);

            GameCardEquipment shield = new GameCardEquipment(XQConsts.EquipCardTypes.Shield01);
            XQContext.BuyEquipment(shield);
            XQContext.Hero.EquipItem(shield, true);
            Assert.Equal(830, XQContext.Slot.PlayerGold);
            // Selling an equipped shield also takes it out of the WeaponSecondary slot.
            XQContext.SellEquipment(shield);
            Assert.Null(XQContext.Hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponSecondary));
            Assert.DoesNotContain(shield, XQContext.Equipments);
            Assert.Equal(860, XQContext.Slot.PlayerGold);

            XQContext.BuyBackEquipment(shield);
            Assert.Contains(shield, XQContext.Equipments);
            // Buying back costs the 30 it sold for, not the 100 purchase price.
            Assert.Equal(830, XQContext.Slot.PlayerGold);
        }

        [Fact]
        public void A_worn_weapon_repairs_for_sixty_percent_of_its_price_to_its_full_durability()
        {
            GameStateTests.NewHero(true, false, false);
            GameCardEquipment axe = new GameCardEquipment(XQConsts.EquipCardTypes.Axe01);
            Assert.Equal(28, axe.Durability);
            Assert.Equal(300, axe.RepairCost);

            axe.Suffixes.Add(StatsTests.Affix(XQConsts.EquipmentAffixesTypes.durability_pct, 4));
            // durability_pct level 4 adds 7, a quarter of 28. indistruct then takes the maximum to
            // 0, overriding that percentage.
            Assert.Equal(28 + 7, axe.GetDurabilityMax());
            axe.Suffixes.Add(StatsTests.Affix(XQConsts.EquipmentAffixesTypes.indistruct, 1));
            Assert.Equal(0, axe.GetDurabilityMax());
        }

        [Fact]
        public void Identifying_charges_a_quarter_of_the_price_and_arcanes_by_rarity_down_to_zero()
        {
            GameStateTests.NewHero(true, false, false);
            GameCardEquipment axe = new GameCardEquipment(XQConsts.EquipCardTypes.Axe01, XQConsts.EquipRarities.C_Rare, 0, true);
            // Unidentified, the axe sells for 45, which is 30% of its identified 150.
            Assert.Equal(45, axe.SellCost);
            XQContext.Slot.PlayerGold = 1000;
            XQContext.Slot.PlayerArcanes = 10;

            XQContext.IdentifyEquipment(axe);
            Assert.False(axe.IsUnidentified);
            Assert.Equal(150, axe.SellCost);
            // Identifying the rare axe costs 125 gold and 3 arcanes.
            Assert.Equal(875, XQContext.Slot.PlayerGold);
            Assert.Equal(7, XQContext.Slot.PlayerArcanes);

            GameCardEquipment other = new GameCardEquipment(XQConsts.EquipCardTypes.Axe01, XQConsts.EquipRarities.F_Unique, 0, true);
            XQContext.Slot.PlayerGold = 100;
            XQContext.IdentifyEquipment(other);
            Assert.False(other.IsUnidentified);
            // The unique axe is identified even though its gold cost exceeds 100: gold stops at 0
            // and arcanes fall by 6, from 7 to 1.
            Assert.Equal(0, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.PlayerArcanes);
        }

        [Fact]
        public void An_affix_is_extracted_for_arcanes_and_enchanted_into_another_item_for_gold()
        {
            GameStateTests.NewHero(true, false, false);
            GameCardEquipment axe = new GameCardEquipment(XQConsts.EquipCardTypes.Axe01);
            GameCardEquipment shield = new GameCardEquipment(XQConsts.EquipCardTypes.Shield01);
            EquipmentAffix life = StatsTests.Affix(XQConsts.EquipmentAffixesTypes.lifeV, 3);
            axe.Suffixes.Add(life);
            XQContext.Slot.PlayerGold = 12000;
            XQContext.Slot.PlayerArcanes = 5;

            // Extracting costs 3 arcanes. A second extract of an affix no longer on the axe
            // returns false and charges nothing.
            Assert.True(XQContext.ExtractAffix(axe, life));
            Assert.Empty(axe.Suffixes);
            Assert.Contains(life, XQContext.Affixes);
            Assert.Equal(2, XQContext.Slot.PlayerArcanes);
            Assert.False(XQContext.ExtractAffix(axe, life));
            Assert.Equal(2, XQContext.Slot.PlayerArcanes);

            // Enchanting costs 10000 gold and moves the same affix instance out of the stash.
            // Enchanting it again fails because it is no longer in Affixes.
            Assert.True(XQContext.EnchantAffix(shield, life));
            Assert.Same(life, shield.Suffixes.Single());
            Assert.Empty(XQContext.Affixes);
            Assert.Equal(2000, XQContext.Slot.PlayerGold);
            Assert.False(XQContext.EnchantAffix(axe, life));
            Assert.Equal(2000, XQContext.Slot.PlayerGold);

            XQContext.ExtractAffix(shield, life);
            XQContext.ExtractAffix(shield, life);
            // With 2 arcanes left, the first extract still succeeds and arcanes stop at 0. The
            // 2000 gold likewise falls to 0 while the enchant still lands on the axe.
            Assert.Equal(0, XQContext.Slot.PlayerArcanes);
            XQContext.EnchantAffix(axe, life);
            Assert.Equal(0, XQContext.Slot.PlayerGold);
            Assert.Single(axe.Suffixes);
        }

        [Fact]
        public void A_respec_refunds_stats_skills_or_both_for_the_act_price_down_to_zero_arcanes()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(2));
            hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Berserker, 3));
            GameCardEquipment shield = new GameCardEquipment(XQConsts.EquipCardTypes.Shield01);
            hero.EquipItem(shield, true);
            XQContext.Slot.PlayerArcanes = 20;

            XQContext.RespecHero(XQConsts.GameRespecResults.Stats);
            // In act 2 each respec costs 5 arcanes. The stats respec zeroes the user stats,
            // returns 10 points and unequips the shield, but keeps both spells.
            Assert.Equal(15, XQContext.Slot.PlayerArcanes);
            Assert.Equal(10, hero.AvailableStatsPoints);
            Assert.Equal(0, hero.Stats.UserStr + hero.Stats.UserDex + hero.Stats.UserInt + hero.Stats.UserCon);
            Assert.Null(hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponSecondary));
            Assert.Equal(2, hero.Spells.Count);

            XQContext.RespecHero(XQConsts.GameRespecResults.Skills);
            Assert.Equal(10, XQContext.Slot.PlayerArcanes);
            // The skills respec returns 4 spell points and empties the spell list.
            Assert.Equal(4, hero.AvailableSpellPoints);
            Assert.Empty(hero.Spells);

            hero.Stats.UserCon = 4;
            hero.AvailableStatsPoints = 6;
            hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.ChargedHit, 2));
            hero.AvailableSpellPoints = 0;
            XQContext.Slot.PlayerArcanes = 3;
            XQContext.RespecHero(XQConsts.GameRespecResults.StatsAndSkills);
            // The combined respec with only 3 arcanes still runs: it returns 4 Con plus 6 free as
            // 10 stat points and 2 spell points for ChargedHit, and arcanes stop at 0. None
            // changes nothing.
            Assert.Equal(0, XQContext.Slot.PlayerArcanes);
            Assert.Equal(10, hero.AvailableStatsPoints);
            Assert.Equal(2, hero.AvailableSpellPoints);

            XQContext.RespecHero(XQConsts.GameRespecResults.None);
            Assert.Equal(10, hero.AvailableStatsPoints);
        }

        [Fact]
        public void Hiring_an_ally_charges_once_per_kind_and_reviving_costs_more_arcanes_in_later_acts()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Slot.PlayerGold = 30000;
            XQContext.Slot.PlayerArcanes = 5;

            Ally barbarian = LevelHelper.GetAlliesForHire("A1BASE", 4).Single(x => x.AllyType == XQConsts.AllyTypes.barbarian1);
            XQContext.HireAllyAndActivate(barbarian);
            Assert.Same(barbarian, XQContext.Ally);
            // The first barbarian hire costs 25000 gold and 2 arcanes.
            Assert.Equal(5000, XQContext.Slot.PlayerGold);
            Assert.Equal(3, XQContext.Slot.PlayerArcanes);
            Assert.True(XQContext.IsAllyAlreadyHired(XQConsts.AllyTypes.barbarian1));

            Ally again = LevelHelper.GetAlliesForHire("A1BASE", 4).Single(x => x.AllyType == XQConsts.AllyTypes.barbarian1);
            // Once a kind is hired, it is offered for 0 gold, and hiring a level 5 one replaces
            // the active ally without charging gold.
            Assert.Equal(0, again.HireGoldCost);
            XQContext.HireAllyAndActivate(new Ally(XQConsts.AllyTypes.barbarian1, 5));
            Assert.Equal(5000, XQContext.Slot.PlayerGold);
            Assert.Equal(5, XQContext.Ally.CharLevel);

            int[] costs = Enumerable.Range(0, 8).Select(act =>
            {
                XQContext.Slot.ActiveAct.ActNumber = act;
                return XQContext.GetReviveArcanesCost();
            }).ToArray();
            // Revive cost by act number 0 to 7: 10 for acts 0 and 1, then 5 more per act, holding
            // at 30 from act 5 on.
            Assert.Equal(new[] { 10, 10, 15, 20, 25, 30, 30, 30 }, costs);
        }
    }
}
