/*
 * Exercises the game rules held in the static XQContext through whole scenarios: quest,
 * side-quest, mercenary and act progression with their rewards and save types, teleports,
 * auto-play buying and spending, kill and chest tracking, lookups on unknown ids, and health, mana
 * and gear limits. Each test starts by creating a new hero or fresh data before it acts on the
 * context. The helpers CompleteQuest and HeroInAct1 drive the context the way a level does, by
 * calling ActiveTaskCompleted again and again. The asserts then read the results back from
 * XQContext, its Slot, Hero and Stats, and from QuestsHelper and LevelHelper.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenvodor.XQuestARPG1.Tests
{
    public class RulesTests
    {
        /// <summary>Completes the active quest's tasks one by one, as the level does; returns the last result and the tasks done.</summary>
        private static XQConsts.TaskCompletedResult CompleteQuest(out int tasks)
        {
            XQConsts.TaskCompletedResult result;
            tasks = 0;
            // The count includes the call that finishes the quest, so for Q1_01P started at task 0
            // it comes to six. A result whose CompletedQuestId is null means only a task was done,
            // not the quest.
            do
            {
                result = XQContext.ActiveTaskCompleted();
                tasks++;
            } while (result.CompletedQuestId == null);
            return result;
        }

        /// <summary>A hero in act 1, on the first task after the start of its first quest.</summary>
        private static void HeroInAct1()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            // Starting the act leaves task 0 active. This one completion moves the primary quest
            // to task 1, which the side-quest, restart and teleport tests build on.
            XQContext.ActiveTaskCompleted();
        }

        [Fact]
        public void RndPct_never_passes_at_0_and_always_at_100()
        {
            // RndPct is random, so two thousand draws make a stray pass at 0 or a miss at 100 very
            // likely to show up.
            for (int i = 0; i < 2000; i++)
            {
                Assert.False(XQGameContext.RndPct(0));
                Assert.True(XQGameContext.RndPct(100));
            }
        }

        [Fact]
        public void A_primary_quest_runs_through_its_tasks_to_its_reward_and_begins_the_next_quest()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            // A new act starts its first primary quest at task 0, with the hero placed in the
            // act's base location A1BASE.
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(0, XQContext.ActiveTask.TaskId);
            Assert.Equal("A1BASE", XQContext.LocationId);

            int tasks;
            XQConsts.TaskCompletedResult result = CompleteQuest(out tasks);

            Assert.Equal(6, tasks);
            Assert.Equal("Q1_01P", result.CompletedQuestId);
            Assert.True(result.IsPrimaryQuestCompleted);
            // Reward level 1 (A1O1P1 rewards levels 1 to 4): 40 kills of 30 XP, 25 gold, 1 arcane.
            Assert.Equal(new long[] { 1200, 25, 1 }, new long[] { result.RewardXP, result.RewardGold, result.RewardArcanes });
            // After the reward the hero is expected at level 2, with five stat points and one
            // spell point to spend.
            Assert.True(result.HasIncreasedHeroLevel);
            Assert.Equal(2, XQContext.Hero.CharLevel);
            Assert.Equal(5, XQContext.Hero.AvailableStatsPoints);
            Assert.Equal(1, XQContext.Hero.AvailableSpellPoints);
            Assert.Equal(25, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.PlayerArcanes);
            Assert.True(XQContext.IsQuestCompleted("Q1_01P"));
            // The next primary quest is Q1_03P, and its task counter starts again at 0.
            Assert.Equal("Q1_03P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(0, XQContext.ActiveTask.TaskId);
            Assert.Equal(XQConsts.SlotSaveTypes.PrimaryQuestCompleted, XQContext.Slot.SaveType);
            Assert.Equal(1, XQContext.Stats.GetQuest("Q1_01P").CompletedCount);
        }

        [Fact]
        public void The_last_quest_of_an_act_completes_the_act_with_its_reward_and_the_next_act_begins()
        {
            GameStateTests.NewHero(true, false, false);
            // Starting directly at Q1_08H means a single task completion finishes the quest and
            // then the whole act.
            XQContext.BeginPrimaryQuest("Q1_08H");

            XQConsts.TaskCompletedResult result = XQContext.ActiveTaskCompleted();

            // This quest pays no XP of its own; all of the XP comes from the act reward fields.
            Assert.Equal(0, result.RewardXP);
            Assert.True(result.IsActCompleted);
            Assert.Equal(1, result.CompletedActNumber);
            // Reward level 10 (A1H1 rewards levels 10 to 12): 150 kills of 120 XP, 600 gold, 2 arcanes for act 1.
            Assert.Equal(new long[] { 18000, 600, 2 }, new long[] { result.ActRewardXP, result.ActRewardGold, result.ActRewardArcanes });
            // The 18000 act XP takes the new hero to level 6, and the 600 gold is the slot's
            // entire balance.
            Assert.Equal(6, XQContext.Hero.CharLevel);
            Assert.Equal(600, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.CompletedActs.Single().ActNumber);
            Assert.Equal(2, XQContext.ActiveAct.ActNumber);
            // Between acts there is no active quest and no location until BeginNewAct is called
            // for the next act.
            Assert.Null(XQContext.ActiveQuest);
            Assert.Null(XQContext.LocationId);
            Assert.Equal(XQConsts.SlotSaveTypes.ActCompleted, XQContext.Slot.SaveType);

            GameActInfo act1 = QuestsHelper.GetActInfo(1);
            Assert.True(act1.IsCompleted);
            // The test grants this durable product before starting act 2, which then opens on its
            // first primary quest, Q2_01P.
            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(2));
            Assert.Equal("Q2_01P", XQContext.ActiveQuest.QuestId);
            Assert.True(QuestsHelper.GetActInfo(2).IsCurrent);
        }

        [Fact]
        public void A_side_quest_begins_from_its_start_task_pays_its_reward_and_returns_to_the_primary_quest()
        {
            HeroInAct1();
            QuestInfo side = QuestsHelper.GetQuestInfo("Q1_02S");

            XQContext.BeginSideQuest(side, side.Tasks[0]);
            Assert.True(XQContext.IsPlayingSideQuest());
            // While the side quest runs, the primary quest is held in Slot.CurrentPrimaryQuest,
            // and the location switches to the side quest's own location.
            Assert.Equal("Q1_01P", XQContext.Slot.CurrentPrimaryQuest.QuestId);
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.Equal("A1O1S1", XQContext.LocationId);

            int tasks;
            XQConsts.TaskCompletedResult result = CompleteQuest(out tasks);

            Assert.True(result.IsSideQuestCompleted);
            // Reward level 2 (A1O1S1 rewards levels 2 to 4): 25 kills of 40 XP, 30 gold, 1 arcane.
            Assert.Equal(new long[] { 1000, 30, 1 }, new long[] { result.RewardXP, result.RewardGold, result.RewardArcanes });
            // Once the side quest is done, the primary quest resumes at the same task, in location
            // A1O1 rather than at the base.
            Assert.False(XQContext.IsPlayingSideQuest());
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.Equal("A1O1", XQContext.LocationId);
            Assert.Equal(1, GetCompletedSide());
            Assert.Equal(XQConsts.SlotSaveTypes.SideQuestCompleted, XQContext.Slot.SaveType);
        }

        /// <summary>
        /// Counts only the side quests completed in act 1, using the act info from QuestsHelper.
        /// </summary>
        private static int GetCompletedSide()
        {
            return XQContext.GetCompletedQuestsCount(QuestsHelper.GetActInfo(1), XQConsts.QuestTypes.Side);
        }

        [Fact]
        public void An_abandoned_side_quest_pays_nothing_and_returns_to_the_primary_quest_healed()
        {
            HeroInAct1();
            QuestInfo side = QuestsHelper.GetQuestInfo("Q1_03S");
            XQContext.BeginSideQuest(side, side.Tasks[0]);
            // HP is set to 1 so that the full heal from abandoning with true can be seen.
            XQContext.Hero.HPCurrent = 1;

            XQContext.AbandonSideQuest(true);

            Assert.False(XQContext.IsPlayingSideQuest());
            Assert.False(XQContext.IsQuestCompleted("Q1_03S"));
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
            // Abandoning pays no gold, and the side quest is not marked as completed.
            Assert.Equal(0, XQContext.Slot.PlayerGold);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);
            Assert.Equal(XQConsts.SlotSaveTypes.SideQuestAbandoned, XQContext.Slot.SaveType);
        }

        [Fact]
        public void A_mercenary_quest_counts_its_items_pays_its_reward_and_can_be_abandoned()
        {
            HeroInAct1();
            XQContext.BeginMercenaryQuest(QuestsHelper.GetMercenaryQuestById("Q1_09M"));
            Assert.True(XQContext.IsPlayingMercenaryQuest());
            Assert.Equal("Collect", XQContext.ActiveTask.TaskCode);

            // Odd rounds pass 0 and even rounds pass the round number. The task is still
            // incomplete before each of the ten calls and complete after the last one. Only the
            // five nonzero ids are kept, in the order they were passed.
            for (int i = 1; i <= 10; i++)
            {
                Assert.False(XQContext.IsTaskCompleted());
                XQContext.IncreaseTaskQuantity(i % 2 == 0 ? i : 0);
            }
            Assert.True(XQContext.IsTaskCompleted());
            Assert.Equal(new[] { 2, 4, 6, 8, 10 }, XQContext.ActiveTask.TaskCounterItemIds);

            int tasks;
            XQConsts.TaskCompletedResult result = CompleteQuest(out tasks);
            // Reward level 4 (Q1_09M rewards levels 4 to 6): 30 kills of 60 XP, 80 gold, 1 arcane.
            Assert.Equal(new long[] { 1800, 80, 1 }, new long[] { result.RewardXP, result.RewardGold, result.RewardArcanes });
            // A finished mercenary quest reports itself as a side quest and hands control back to
            // Q1_01P.
            Assert.True(result.IsSideQuestCompleted);
            Assert.False(XQContext.IsPlayingMercenaryQuest());
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);

            XQContext.BeginMercenaryQuest(QuestsHelper.GetMercenaryQuestById("Q1_10M"));
            // Abandoning with false also returns to the primary quest, and Q1_10M stays
            // uncompleted.
            XQContext.AbandonSideQuest(false);
            Assert.False(XQContext.IsQuestCompleted("Q1_10M"));
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
        }

        [Fact]
        public void A_teleport_back_to_base_records_the_way_back_and_heals_only_when_automatic()
        {
            HeroInAct1();
            // This extra completion puts Q1_01P on task 2, which the teleport record is expected
            // to keep.
            XQContext.ActiveTaskCompleted();
            XQContext.Hero.HPCurrent = 1;

            // A manual teleport (true) stores the way back: origin A1O1, custom position on,
            // quest, task and the given position, whose Z is checked. The hero's HP stays at 1.
            XQContext.TeleportHeroBackToBase(true, "A1O1", new Vector3(1f, 2f, 3f));
            Assert.Equal("A1BASE", XQContext.LocationId);
            Assert.Equal(1, XQContext.Hero.HPCurrent);
            Assert.Equal(new object[] { "A1O1", true, "Q1_01P", 2, 3f }, new object[] { XQContext.Teleport.LocationId, XQContext.Teleport.UseCustomPosition, XQContext.Teleport.QuestId, XQContext.Teleport.TaskId, XQContext.Teleport.PosZ });
            Assert.Equal(XQConsts.SlotSaveTypes.TeleportManual, XQContext.Slot.SaveType);

            // An automatic teleport (false) refills HP and clears the custom-position flag.
            XQContext.TeleportHeroBackToBase(false, "A1O1", Vector3.zero);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);
            Assert.False(XQContext.Teleport.UseCustomPosition);
            Assert.Equal(XQConsts.SlotSaveTypes.Teleport, XQContext.Slot.SaveType);
        }

        [Fact]
        public void Auto_play_spends_stat_points_in_rounds_of_five_by_level_parity()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            // Ten points at level 1 make two rounds of five. Str, Dex, Int and Con rise by 4, 2, 0
            // and 4, written as start value plus gain, and the gains add up to the ten points
            // spent.
            hero.AvailableStatsPoints = 10;
            hero.HPCurrent = 1;
            XQContext.AutoIncreaseHeroesStats(false);
            Assert.Equal(new[] { 5 + 4, 2 + 2, 0, 3 + 4 }, new[] { hero.Stats.UserStr, hero.Stats.UserDex, hero.Stats.UserInt, hero.Stats.UserCon });
            Assert.Equal(0, hero.AvailableStatsPoints);
            // After spending, the hero's HP is also back at its maximum.
            Assert.Equal(hero.GetMaxHealthPoints(), hero.HPCurrent);

            // At level 2, one round of five adds 2, 1, 1 and 1, taking the stats from 9, 4, 0, 7
            // to 11, 5, 1, 8. So the split of a round depends on whether the level is odd or even.
            hero.CharLevel = 2;
            hero.AvailableStatsPoints = 5;
            XQContext.AutoIncreaseHeroesStats(true);
            Assert.Equal(new[] { 11, 5, 1, 8 }, new[] { hero.Stats.UserStr, hero.Stats.UserDex, hero.Stats.UserInt, hero.Stats.UserCon });
        }

        [Fact]
        public void Auto_play_buys_the_best_potions_it_can_afford_for_the_kind_that_runs_short()
        {
            GameStateTests.NewHero(true, false, false);
            // Three HP potions are added first. Of the 1000 gold, 990 is spent and 10 is left.
            XQContext.Slot.PlayerGold = 1000;
            for (int i = 0; i < 3; i++)
            {
                XQContext.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            }

            XQContext.AutoBuyPotions();

            // Only MP potions are short: tiers 4, 3, 2 and 1 as the gold runs down.
            Assert.Equal(10, XQContext.Slot.PlayerGold);
            // false counts MP potions, as the later check after removing every MP potion shows;
            // true counts HP potions.
            Assert.Equal(5, XQContext.Slot.GetPotionsCount(true));
            Assert.Equal(6, XQContext.Slot.GetPotionsCount(false));
            Assert.Single(XQContext.Items, x => x.ItemType == XQConsts.ItemCardTypes.PotionMP04);

            // With every MP potion removed and 40 gold, nothing is bought. The MP count stays 0
            // and the gold stays 40, so 40 is not enough for any MP potion this routine buys.
            XQContext.Items.RemoveAll(x => x.ItemType >= XQConsts.ItemCardTypes.PotionMP01 && x.ItemType <= XQConsts.ItemCardTypes.PotionMP05);
            XQContext.Slot.PlayerGold = 40;
            XQContext.AutoBuyPotions();
            Assert.Equal(0, XQContext.Slot.GetPotionsCount(false));
            Assert.Equal(40, XQContext.Slot.PlayerGold);
        }

        [Fact]
        public void Auto_play_buys_gear_for_an_empty_slot_and_reports_it()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            XQContext.Slot.PlayerGold = 0;
            // With no gold nothing can be bought, so the call reports false.
            Assert.False(XQContext.AutoBuyEquip());

            // No attributes: only gear without requirements fits. What the hero wears carries four
            // top affixes, so no shop piece beats it, and the belt slot is the only one to fill.
            hero.Stats.UserStr = hero.Stats.UserDex = hero.Stats.UserInt = -15;
            // Filling the accessory slot leaves the belt as the only empty slot.
            hero.EquipItem(new GameCardEquipment(XQConsts.EquipCardTypes.Accessory1), true);
            foreach (GameCardEquipment worn in hero.EquipmentSlots.GetAsList())
            {
                for (int i = 0; i < 4; i++)
                {
                    worn.Suffixes.Add(new EquipmentAffix() { Type = XQConsts.EquipmentAffixesTypes.crit_pct, Level = 10 });
                }
            }
            // Records the worn pieces before buying, so the test can show afterwards that no other
            // slot changed.
            var before = hero.EquipmentSlots.GetAsList();
            XQContext.Slot.PlayerGold = 1000000;

            Assert.True(XQContext.AutoBuyEquip());
            GameCardEquipment belt = hero.EquipmentSlots.Get(XQConsts.EquipSlots.Belt);
            Assert.Equal(XQConsts.EquipCardTypes.Belt1, belt.EquipmentType);
            Assert.Contains(belt, XQContext.Equipments);
            // Gold drops by exactly the belt's GoldCost, and the belt is also added to the owned
            // Equipments list.
            Assert.Equal(1000000 - belt.GoldCost, XQContext.Slot.PlayerGold);
            // This is a sequence comparison, so the other worn pieces must be the same objects and
            // in the same order.
            Assert.Equal(before, hero.EquipmentSlots.GetAsList().Where(x => x != belt));
        }

        [Fact]
        public void Auto_play_wears_the_best_owned_gear_and_sells_the_rest()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            // At level 2, Sword02 and BodyFighter are expected to be wearable and BodyWolfArmor is
            // not.
            hero.CharLevel = 2;
            GameCardEquipment oldSword = hero.Weapon;
            GameCardEquipment oldBody = hero.ArmorBody;
            GameCardEquipment sword = new GameCardEquipment(XQConsts.EquipCardTypes.Sword02);
            GameCardEquipment body = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter);
            GameCardEquipment tooHeavy = new GameCardEquipment(XQConsts.EquipCardTypes.BodyWolfArmor);
            XQContext.Equipments.AddRange(new[] { sword, body, tooHeavy });

            Assert.True(XQContext.AutoEquipBest());

            Assert.Same(sword, hero.Weapon);
            Assert.Same(body, hero.ArmorBody);
            // Afterwards the owned list holds exactly the worn pieces. Sorting both lists by type
            // makes the comparison ignore order.
            Assert.Equal(hero.EquipmentSlots.GetAsList().OrderBy(x => x.EquipmentType), XQContext.Equipments.OrderBy(x => x.EquipmentType));
            // Gold equals the three sell prices added together: the two replaced pieces plus the
            // armour the hero cannot wear.
            Assert.Equal(oldSword.SellCost + oldBody.SellCost + tooHeavy.SellCost, XQContext.Slot.PlayerGold);
            // A second pass finds nothing better to wear or sell, so it returns false.
            Assert.False(XQContext.AutoEquipBest());
        }

        [Fact]
        public void Auto_play_learns_the_preferred_warrior_spells_one_level_each_while_points_last()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            // At level 1 nothing is learned, so the call returns false.
            Assert.False(XQContext.AutoLearnSpells());
            hero.CharLevel = 10;
            hero.AvailableSpellPoints = 3;

            // Three points at level 10 go one per spell in the expected order, and that order also
            // sets their buttons to 1, 2 and 3.
            Assert.True(XQContext.AutoLearnSpells());

            Assert.Equal(0, hero.AvailableSpellPoints);
            Assert.Equal(new[] { "ChargedHit:2:1", "Berserker:1:2", "BladeGuard:1:3" },
                hero.Spells.Select(x => x.SpellType + ":" + x.SpellLevel + ":" + x.ButtonBinding));
            // A learned spell gets an auto-cast percentage of 70; Fireball, which the hero does
            // not have, gets 0.
            Assert.Equal(70, XQContext.GetAutoSpellPct(XQConsts.SpellCardTypes.ChargedHit));
            Assert.Equal(0, XQContext.GetAutoSpellPct(XQConsts.SpellCardTypes.Fireball));
        }

        [Fact]
        public void Kills_and_cleared_places_are_kept_on_the_primary_quest_even_during_a_side_quest_and_opened_chests_on_the_active_one()
        {
            HeroInAct1();
            QuestInfo side = QuestsHelper.GetQuestInfo("Q1_02S");
            XQContext.BeginSideQuest(side, side.Tasks[0]);

            // The kill and the chest are each recorded twice, to show that a repeat is stored only
            // once.
            XQContext.SetFocusEnemyKilled("boss1");
            XQContext.SetFocusEnemyKilled("boss1");
            XQContext.SetLocationCompleted("A1O1X1");
            XQContext.SetObjectOpened("A1O1S1", 3, true);
            XQContext.SetObjectOpened("A1O1S1", 3, true);
            Assert.True(XQContext.IsFocusEnemyKilled("boss1"));
            Assert.False(XQContext.IsFocusEnemyKilled("boss2"));
            // Completing A1O1X1 disables that location, while A1O1 stays enabled.
            Assert.False(XQContext.IsLocationEnabled("A1O1X1"));
            Assert.True(XQContext.IsLocationEnabled("A1O1"));
            // Kills are stored on the held primary quest, and opened chests on the side quest,
            // which is the active one.
            Assert.Single(XQContext.Slot.CurrentPrimaryQuest.FocusObjectsKilled);
            Assert.Single(XQContext.ActiveQuest.ObjectsOpened);

            XQContext.AbandonSideQuest(false);
            Assert.True(XQContext.IsFocusEnemyKilled("boss1"));
            // Back on the primary quest, its own opened-objects list is null, because no chest was
            // opened on it.
            Assert.Null(XQContext.ActiveQuest.ObjectsOpened);
            // Beginning another primary quest forgets the kill and enables A1O1X1 again, since
            // both were stored on Q1_01P.
            XQContext.BeginPrimaryQuest("Q1_03P");
            Assert.False(XQContext.IsFocusEnemyKilled("boss1"));
            Assert.True(XQContext.IsLocationEnabled("A1O1X1"));
        }

        [Fact]
        public void Quest_paths_off_the_main_line_restart_die_return_by_teleport_and_refuse_a_side_quest_within_a_side_quest()
        {
            HeroInAct1();
            // Three more completions reach the KillSpider task, during which teleport is disabled.
            for (int i = 0; i < 3; i++)
            {
                XQContext.ActiveTaskCompleted();
            }
            Assert.Equal("KillSpider", XQContext.ActiveTask.TaskCode);
            Assert.True(XQContext.IsTeleportDisabled());
            XQContext.Hero.HPCurrent = 1;

            // Restarting goes back to task 1, enables teleport again and heals the hero to full.
            XQContext.RestartPrimaryQuest();
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.False(XQContext.IsTeleportDisabled());
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);
            Assert.Equal(XQConsts.SlotSaveTypes.QuestRestarted, XQContext.Slot.SaveType);
            // SaveGameOver with the hero at 0 HP heals to full and leaves the save type as
            // QuestRestarted.
            XQContext.Hero.HPCurrent = 0;
            XQContext.SaveGameOver();
            Assert.Equal(XQConsts.SlotSaveTypes.QuestRestarted, XQContext.Slot.SaveType);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);

            // A manual teleport to base stores a custom way back. Using the slot teleport to A1O1
            // then keeps that record and saves as TeleportToCustomPosition.
            XQContext.TeleportHeroBackToBase(true, "A1O1", Vector3.zero);
            // A slot teleport component that leads to A1O1 is built on a new GameObject.
            GameTeleport back = new GameObject("Teleport").AddComponent<GameTeleport>();
            back.LocationId = "A1O1";
            back.IsSlotTeleport = true;
            XQContext.UseTeleport(back);
            Assert.NotNull(XQContext.Teleport);
            Assert.Equal(XQConsts.SlotSaveTypes.TeleportToCustomPosition, XQContext.Slot.SaveType);
            // After an automatic teleport, which stores no custom position, the same slot teleport
            // clears the record and moves the hero to A1O1.
            XQContext.TeleportHeroBackToBase(false, "A1O1", Vector3.zero);
            XQContext.UseTeleport(back);
            Assert.Null(XQContext.Teleport);
            Assert.Equal("A1O1", XQContext.LocationId);

            QuestInfo side = QuestsHelper.GetQuestInfo("Q1_02S");
            XQContext.BeginSideQuest(side, side.Tasks[0]);
            // Assert.Throws matches the exact type. So while a side quest runs, starting another
            // side quest or a mercenary quest must each throw System.Exception itself.
            Assert.Throws<System.Exception>(() => XQContext.BeginSideQuest(QuestsHelper.GetQuestInfo("Q1_03S"), QuestsHelper.GetQuestInfo("Q1_03S").Tasks[0]));
            Assert.Throws<System.Exception>(() => XQContext.BeginMercenaryQuest(QuestsHelper.GetMercenaryQuestById("Q1_09M")));
        }

        [Fact]
        public void The_tutorial_gives_no_xp_nor_rewards_and_the_mercenary_board_offers_contracts_by_progress_and_dependency()
        {
            TestWorld.FreshData();
            // A slot made this way has a hero but no act yet. A goblin kill then returns false and
            // gives no XP.
            XQContext.CreateNewGameSlot(true);
            Enemy goblin = new Enemy(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesGrades.regular, 50);
            Assert.False(XQContext.EnemyKilled(goblin));
            Assert.Equal(0, XQContext.Hero.CurrentXP);
            // Act 0 completes like an act, but with zero rewards, act number 0 and no quest stats
            // recorded.
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(0));
            int tutorialTasks;
            XQConsts.TaskCompletedResult tutorial = CompleteQuest(out tutorialTasks);
            Assert.Equal(new long[] { 0, 0, 0, 0 }, new long[] { tutorial.RewardXP, tutorial.RewardGold, tutorial.ActRewardXP, tutorial.ActRewardGold });
            Assert.True(tutorial.IsActCompleted);
            Assert.Equal(0, tutorial.CompletedActNumber);
            Assert.Null(XQContext.Stats.GetQuest("Q0_01P"));

            // HeroInAct1 makes a new hero on task 1 of act 1. No mercenary contract is offered
            // yet, and the same goblin kill now returns true and gives 518 XP.
            HeroInAct1();
            Assert.Null(QuestsHelper.GetEnabledMercenaryQuests().FirstOrDefault());
            Assert.True(XQContext.EnemyKilled(goblin));
            Assert.Equal(518, XQContext.Hero.CurrentXP);

            // Starting Q1_03P offers Q1_09M and Q1_10M. Completing Q1_10M takes it off the board
            // and adds Q1_11M, and the act then counts one completed mercenary quest.
            XQContext.BeginPrimaryQuest("Q1_03P");
            Assert.Equal(new[] { "Q1_09M", "Q1_10M" }, QuestsHelper.GetEnabledMercenaryQuests().Select(x => x.QuestId));
            XQContext.BeginMercenaryQuest(QuestsHelper.GetMercenaryQuestById("Q1_10M"));
            int tasks;
            CompleteQuest(out tasks);
            Assert.Equal(new[] { "Q1_09M", "Q1_11M" }, QuestsHelper.GetEnabledMercenaryQuests().Select(x => x.QuestId));
            Assert.Equal(1, QuestsHelper.GetActInfo(1).CompletedMercenaryQuests);
        }

        [Fact]
        public void Unknown_ids_and_empty_tables_give_empty_or_neutral_answers()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            // An unknown quest id gives an info object with an empty task list rather than null.
            Assert.Empty(QuestsHelper.GetQuestInfo("Q9_99X").Tasks);
            Assert.Null(QuestsHelper.GetMercenaryQuestById("Q1_01P"));
            Assert.Empty(Engine.Stats.MercenaryStatsHelper.GetMercenaryQuestsInfo(9));
            Assert.Null(QuestsHelper.GetLocationById("NOWHERE"));
            // An id with a trailing part, A1O2P1_0, resolves to location A1O2P1.
            Assert.Equal("A1O2P1", QuestsHelper.GetLocationById("A1O2P1_0").Id);
            hero.CharLevel = 30;
            // An unknown location falls back to the hero's level of 30, while known areas give
            // their own levels, 7 and 6, even for this level 30 hero.
            Assert.Equal(30, LevelHelper.GetMonstersAreaLevel(hero, "NOWHERE"));
            Assert.Equal(7, LevelHelper.GetMonstersAreaLevel(hero, "A1O2_1"));
            Assert.Equal(6, LevelHelper.GetRewardAreaLevel(hero, "A1O2"));
            // An unknown location gives an ally level of 1.
            Assert.Equal(1, LevelHelper.GetAllyLevel("NOWHERE"));
            Assert.True(QuestsHelper.GetActInfo(4).IsNotAvailableInGame);
            Assert.False(QuestsHelper.GetActInfo(4).IsEnabled);
            Assert.Equal(0, XQContext.GetCompletedQuestsCount(QuestsHelper.GetActInfo(9), XQConsts.QuestTypes.Side));

            // With PurchasedItems set to null, the product check returns false without failing,
            // and ads come out enabled.
            XQContext.PurchasedItems = null;
            Assert.False(XQContext.IsProductPurchased("aql_act2pack"));
            XQContext.CheckAdsEnabled();
            Assert.True(XQContext.IsAdsEnabled);
        }

        [Fact]
        public void Health_mana_and_gear_rules_hold_at_their_limits()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            hero.HPCurrent = 7;
            // 7 HP becomes 3, so the halved value is rounded down. At 1 HP nothing is removed and
            // the hero keeps 1.
            hero.RemoveHalfHP();
            Assert.Equal(3, hero.HPCurrent);
            hero.HPCurrent = 1;
            hero.RemoveHalfHP();
            Assert.Equal(1, hero.HPCurrent);
            // A heal larger than the missing HP stops at the maximum.
            hero.IncreaseCurrentHealthPoints(100000);
            Assert.Equal(hero.GetMaxHealthPoints(), hero.HPCurrent);
            // Damage above the current HP returns true and stops at 0. A hit on a hero already at
            // 0 HP returns false.
            Assert.True(hero.RemoveHealthPoints(100000));
            Assert.False(hero.RemoveHealthPoints(10));
            Assert.Equal(0, hero.HPCurrent);
            hero.RemoveMagicPoints(100000);
            Assert.Equal(0, hero.MPCurrent);

            Ally ally = XQContext.Ally;
            // A level 21 ally that is killed gets a DeathTimer of 14. ResetAllyIfDead then brings
            // it back with half its maximum HP.
            ally.SetAllyLevel(21);
            ally.RemoveHealthPoints(100000);
            Assert.Equal(14f, ally.DeathTimer);
            XQContext.ResetAllyIfDead();
            Assert.Equal(ally.GetMaxHealthPoints() / 2, ally.HPCurrent);
            Assert.True(XQContext.IsAllyAlive);

            // Dex 2000 drives both dodge and critical chance up to their cap of 90.
            hero.Stats.UserDex = 2000;
            Assert.Equal(90, hero.GetDodgePct());
            Assert.Equal(90, hero.GetCriticalPct());
            GameCardEquipment ring = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory1);
            // A 95 cooldown-reduction affix still leaves a factor of 0.1, checked to four decimal
            // places.
            ring.Suffixes.Add(new EquipmentAffix() { Type = XQConsts.EquipmentAffixesTypes.redmagic_cooldown_pct, Value = 95 });
            hero.EquipItem(ring, true);
            Assert.Equal(0.1f, hero.GetSpellCooldownFactor(), 4);

            // Equipping a two-handed sword after a shield leaves the secondary weapon slot empty.
            hero.EquipItem(new GameCardEquipment(XQConsts.EquipCardTypes.Shield01), true);
            hero.EquipItem(new GameCardEquipment(XQConsts.EquipCardTypes.SwordTH01), true);
            Assert.Null(hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponSecondary));
            Assert.Equal(12, hero.GetCurrentInventorySize());
            // Belt2 raises the inventory size from 12 to 16. The space left is 11, so five places
            // are already in use.
            hero.EquipItem(new GameCardEquipment(XQConsts.EquipCardTypes.Belt2), true);
            Assert.Equal(16, hero.GetCurrentInventorySize());
            Assert.Equal(16 - 5, hero.GetInventorySpace());

            // Seven more actives and a passive fill the eight buttons; the ninth active gets none.
            for (int i = 0; i < 9; i++)
            {
                // Adding i to Berserker walks through nine spell types that follow it in order.
                hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Berserker + i));
            }
            // The ninth active spell gets button 0, and only eight spells can be cast in game.
            Assert.Equal(0, hero.Spells.Last().ButtonBinding);
            Assert.Equal(8, hero.GetSpellsCastableInGame().Count);
        }
    }
}
