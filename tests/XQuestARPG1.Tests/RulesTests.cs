using System.Linq;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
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
            XQContext.ActiveTaskCompleted();
        }

        [Fact]
        public void RndPct_never_passes_at_0_and_always_at_100()
        {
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
            Assert.True(result.HasIncreasedHeroLevel);
            Assert.Equal(2, XQContext.Hero.CharLevel);
            Assert.Equal(5, XQContext.Hero.AvailableStatsPoints);
            Assert.Equal(1, XQContext.Hero.AvailableSpellPoints);
            Assert.Equal(25, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.PlayerArcanes);
            Assert.True(XQContext.IsQuestCompleted("Q1_01P"));
            Assert.Equal("Q1_03P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(0, XQContext.ActiveTask.TaskId);
            Assert.Equal(XQConsts.SlotSaveTypes.PrimaryQuestCompleted, XQContext.Slot.SaveType);
            Assert.Equal(1, XQContext.Stats.GetQuest("Q1_01P").CompletedCount);
        }

        [Fact]
        public void The_last_quest_of_an_act_completes_the_act_with_its_reward_and_the_next_act_begins()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.BeginPrimaryQuest("Q1_08H");

            XQConsts.TaskCompletedResult result = XQContext.ActiveTaskCompleted();

            Assert.Equal(0, result.RewardXP);
            Assert.True(result.IsActCompleted);
            Assert.Equal(1, result.CompletedActNumber);
            // Reward level 10 (A1H1 rewards levels 10 to 12): 150 kills of 120 XP, 600 gold, 2 arcanes for act 1.
            Assert.Equal(new long[] { 18000, 600, 2 }, new long[] { result.ActRewardXP, result.ActRewardGold, result.ActRewardArcanes });
            Assert.Equal(6, XQContext.Hero.CharLevel);
            Assert.Equal(600, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.CompletedActs.Single().ActNumber);
            Assert.Equal(2, XQContext.ActiveAct.ActNumber);
            Assert.Null(XQContext.ActiveQuest);
            Assert.Null(XQContext.LocationId);
            Assert.Equal(XQConsts.SlotSaveTypes.ActCompleted, XQContext.Slot.SaveType);

            GameActInfo act1 = QuestsHelper.GetActInfo(1);
            Assert.True(act1.IsCompleted);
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
            Assert.Equal("Q1_01P", XQContext.Slot.CurrentPrimaryQuest.QuestId);
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.Equal("A1O1S1", XQContext.LocationId);

            int tasks;
            XQConsts.TaskCompletedResult result = CompleteQuest(out tasks);

            Assert.True(result.IsSideQuestCompleted);
            // Reward level 2 (A1O1S1 rewards levels 2 to 4): 25 kills of 40 XP, 30 gold, 1 arcane.
            Assert.Equal(new long[] { 1000, 30, 1 }, new long[] { result.RewardXP, result.RewardGold, result.RewardArcanes });
            Assert.False(XQContext.IsPlayingSideQuest());
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.Equal("A1O1", XQContext.LocationId);
            Assert.Equal(1, GetCompletedSide());
            Assert.Equal(XQConsts.SlotSaveTypes.SideQuestCompleted, XQContext.Slot.SaveType);
        }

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
            XQContext.Hero.HPCurrent = 1;

            XQContext.AbandonSideQuest(true);

            Assert.False(XQContext.IsPlayingSideQuest());
            Assert.False(XQContext.IsQuestCompleted("Q1_03S"));
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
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
            Assert.True(result.IsSideQuestCompleted);
            Assert.False(XQContext.IsPlayingMercenaryQuest());
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);

            XQContext.BeginMercenaryQuest(QuestsHelper.GetMercenaryQuestById("Q1_10M"));
            XQContext.AbandonSideQuest(false);
            Assert.False(XQContext.IsQuestCompleted("Q1_10M"));
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
        }

        [Fact]
        public void A_teleport_back_to_base_records_the_way_back_and_heals_only_when_automatic()
        {
            HeroInAct1();
            XQContext.ActiveTaskCompleted();
            XQContext.Hero.HPCurrent = 1;

            XQContext.TeleportHeroBackToBase(true, "A1O1", new Vector3(1f, 2f, 3f));
            Assert.Equal("A1BASE", XQContext.LocationId);
            Assert.Equal(1, XQContext.Hero.HPCurrent);
            Assert.Equal(new object[] { "A1O1", true, "Q1_01P", 2, 3f }, new object[] { XQContext.Teleport.LocationId, XQContext.Teleport.UseCustomPosition, XQContext.Teleport.QuestId, XQContext.Teleport.TaskId, XQContext.Teleport.PosZ });
            Assert.Equal(XQConsts.SlotSaveTypes.TeleportManual, XQContext.Slot.SaveType);

            XQContext.TeleportHeroBackToBase(false, "A1O1", Vector3.zero);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);
            Assert.False(XQContext.Teleport.UseCustomPosition);
            Assert.Equal(XQConsts.SlotSaveTypes.Teleport, XQContext.Slot.SaveType);
        }
    }
}
