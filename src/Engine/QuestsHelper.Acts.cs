using System.Collections.Generic;
using System.Linq;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Acts, locations, rewards and dialogue speakers around the quest table (GetQuestInfo).
    /// </summary>
    public partial class QuestsHelper
    {
        // Every quest of the quest table, in QuestSequence order.
        private static readonly string[] questIds =
        {
            "Q0_01P",
            "Q1_01P", "Q1_02S", "Q1_03S", "Q1_03P", "Q1_04S", "Q1_05P", "Q1_06F", "Q1_07P", "Q1_08H",
            "Q1_09M", "Q1_10M", "Q1_11M", "Q1_12M", "Q1_13M", "Q1_14M",
            "Q2_01P", "Q2_02P", "Q2_03S", "Q2_04F", "Q2_05F", "Q2_06F", "Q2_07S", "Q2_08P", "Q2_09H",
            "Q2_10M", "Q2_11M", "Q2_12M",
            "Q3_01P", "Q3_02P", "Q3_03P", "Q3_04F", "Q3_05S", "Q3_09H",
            "Q3_10M", "Q3_11M", "Q3_12M", "Q3_13M", "Q3_14M", "Q3_15M",
            "Q4_01P"
        };

        // Acts 1 to 3 are in the game; the content of the acts after this one is not in it yet.
        private const int LastActInGame = 3;

        // Store products that unlock an act (any one of them); acts not listed are free.
        private static readonly Dictionary<int, string[]> actProducts = new Dictionary<int, string[]>
        {
            { 2, new string[] { "aql_act2pack", "aql_acts23_bundle" } },
            { 3, new string[] { "aql_act3pack", "aql_acts23_bundle" } }
        };

        // Location, lowest and highest monster level, ally level. Sub-areas ("A1O2P1_0") use their
        // location's entry.
        private static readonly LocationInfo[] locations =
        {
            new LocationInfo("A0BASE", 1, 1, 1),
            new LocationInfo("A1BASE", 1, 3, 2),
            new LocationInfo("A1O1", 1, 4, 2),
            new LocationInfo("A1O1P1", 2, 5, 3),
            new LocationInfo("A1O1S1", 3, 5, 4),
            new LocationInfo("A1O1S2", 3, 6, 4),
            new LocationInfo("A1O1X1", 4, 6, 5),
            new LocationInfo("A1O2", 4, 7, 5),
            new LocationInfo("A1O2P1", 5, 8, 6),
            new LocationInfo("A1O2S1", 6, 8, 7),
            new LocationInfo("A1O2X1", 6, 9, 7),
            new LocationInfo("A1O3", 7, 10, 8),
            new LocationInfo("A1O3P1", 8, 11, 9),
            new LocationInfo("A1O3F1", 8, 11, 9),
            new LocationInfo("A1O4", 10, 13, 11),
            new LocationInfo("A1H1", 11, 13, 12),
            new LocationInfo("A2BASE", 13, 15, 14),
            new LocationInfo("A2O1", 13, 17, 14),
            new LocationInfo("A2O1P1", 15, 19, 16),
            new LocationInfo("A2O1S1", 17, 20, 18),
            new LocationInfo("A2O1F1", 18, 21, 19),
            new LocationInfo("A2O2", 19, 23, 20),
            new LocationInfo("A2O2P1", 21, 25, 22),
            new LocationInfo("A2O2S1", 22, 25, 23),
            new LocationInfo("A2O3", 23, 27, 24),
            new LocationInfo("A2O3P1", 24, 28, 25),
            new LocationInfo("A2H1", 26, 28, 27),
            new LocationInfo("A3BASE", 27, 29, 28),
            new LocationInfo("A3O1", 27, 31, 28),
            new LocationInfo("A3O1P1", 29, 33, 30),
            new LocationInfo("A3O2", 31, 35, 32),
            new LocationInfo("A3O2P1", 33, 37, 34),
            new LocationInfo("A3O2S1", 34, 37, 35),
            new LocationInfo("A3O3", 35, 39, 36),
            new LocationInfo("A3O3P1", 37, 41, 38),
            new LocationInfo("A3F1", 37, 40, 38),
            new LocationInfo("A3H1", 39, 41, 40),
            new LocationInfo("A4BASE", 40, 42, 41),
            new LocationInfo("A4O1P1", 41, 45, 42)
        };

        // Quest rewards in XQConsts.QuestTypes order (Primary, Side, Fight, Mercenary, HorseRiding,
        // base_defense): XP as kills of an enemy of the reward level, gold per reward level, arcanes.
        private static readonly int[][] questRewards =
        {
            new int[] { 40, 25, 1 },
            new int[] { 25, 15, 1 },
            new int[] { 30, 20, 2 },
            new int[] { 30, 20, 1 },
            new int[] { 0, 0, 0 },
            new int[] { 30, 20, 1 }
        };

        // Act reward: as above, with the arcanes counted per act number.
        private static readonly int[] actReward = { 150, 60, 2 };

        public static GameActInfo GetActInfo(int actNumber)
        {
            GameActInfo act = new GameActInfo() { Number = actNumber };
            act.Description = XQuestsRes.GetString("act" + actNumber.ToString("00") + "_desc");
            act.IsNotAvailableInGame = (actNumber > LastActInGame);

            string[] products;
            act.IsEnabled = !act.IsNotAvailableInGame &&
                (!actProducts.TryGetValue(actNumber, out products) || products.Any(x => XQContext.IsProductPurchased(x)));

            foreach (string questId in questIds)
            {
                QuestInfo quest = GetQuestInfo(questId);

                if (quest.ActNumber == actNumber)
                {
                    switch (quest.QuestType)
                    {
                        case XQConsts.QuestTypes.Primary: act.PrimaryQuestIds.Add(questId); break;
                        case XQConsts.QuestTypes.Side: act.SideQuestIds.Add(questId); break;
                        case XQConsts.QuestTypes.Fight: act.FightQuestIds.Add(questId); break;
                        case XQConsts.QuestTypes.HorseRiding: act.HorseQuestIds.Add(questId); break;
                        case XQConsts.QuestTypes.Mercenary: act.MercenaryQuestIds.Add(questId); break;
                    }
                }
            }

            if (XQContext.Slot != null)
            {
                act.IsCurrent = (XQContext.ActiveAct != null && XQContext.ActiveAct.ActNumber == actNumber);

                CompletedActStatus completedAct = XQContext.Slot.CompletedActs.LastOrDefault(x => x.ActNumber == actNumber);
                act.IsCompleted = (completedAct != null);
                act.CompletedPlayTimeTicks = (completedAct != null ? completedAct.TotalPlayTimeTicks : 0);

                act.CompletedPrimaryQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Primary);
                act.CompletedSideQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Side);
                act.CompletedFightQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Fight);
                act.CompletedMercenaryQuests = XQContext.GetCompletedQuestsCount(act, XQConsts.QuestTypes.Mercenary);
            }

            return act;
        }

        public static string GetBaseLocationByAct(int actNumber)
        {
            return "A" + actNumber + "BASE";
        }

        /// <summary>
        /// Null for an unknown location. A sub-area ("A1O2P1_0") falls back to its location.
        /// </summary>
        public static LocationInfo GetLocationById(string locationId)
        {
            string mainId = GetMainLocationId(locationId);
            return locations.FirstOrDefault(x => x.Id == mainId);
        }

        public static string GetLocationNameById(string locationId)
        {
            return XLocationsRes.GetString(GetMainLocationId(locationId));
        }

        private static string GetMainLocationId(string locationId)
        {
            int idx = (locationId != null ? locationId.IndexOf('_') : -1);
            return (idx > 0 ? locationId.Substring(0, idx) : locationId);
        }

        /// <summary>
        /// Null when the quest is not a mercenary quest.
        /// </summary>
        public static MercenaryQuestInfo GetMercenaryQuestById(string questId)
        {
            QuestInfo info = GetQuestInfo(questId);
            MercenaryQuestInfo quest = MercenaryStatsHelper.GetMercenaryQuestsInfo(info.ActNumber).FirstOrDefault(x => x.QuestId == questId);

            if (quest != null)
            {
                quest.Info = info;
            }

            return quest;
        }

        /// <summary>
        /// [XP, gold, arcanes] at the quest's reward level.
        /// </summary>
        public static long[] GetMercenaryQuestReward(Hero hero, MercenaryQuestInfo quest)
        {
            int[] reward = questRewards[(int)XQConsts.QuestTypes.Mercenary];
            return GetReward(reward, LevelHelper.GetMercenaryRewardAreaLevel(hero, quest), reward[2]);
        }

        /// <summary>
        /// [XP, gold, arcanes] at the reward level of the quest's location. The tutorial (act 0)
        /// gives nothing.
        /// </summary>
        public static long[] GetQuestReward(Hero hero, QuestInfo quest)
        {
            if (quest.ActNumber == 0)
            {
                return new long[3];
            }

            int[] reward = questRewards[(int)quest.QuestType];
            return GetReward(reward, LevelHelper.GetRewardAreaLevel(hero, quest.LocationId), reward[2]);
        }

        /// <summary>
        /// [XP, gold, arcanes] for the act of the given quest, at the reward level of its location.
        /// </summary>
        public static long[] GetActReward(Hero hero, QuestInfo lastQuest)
        {
            if (lastQuest.ActNumber == 0)
            {
                return new long[3];
            }

            return GetReward(actReward, LevelHelper.GetRewardAreaLevel(hero, lastQuest.LocationId), actReward[2] * lastQuest.ActNumber);
        }

        private static long[] GetReward(int[] reward, int rewardLevel, int arcanes)
        {
            // An enemy of level L gives about 10 * L + 20 XP (EnemyStatsHelper).
            return new long[] { reward[0] * (10L * rewardLevel + 20), reward[1] * rewardLevel, arcanes };
        }

        /// <summary>
        /// Speaker names by CharId: "CHS0" the hero, "CHS1" the hero's ally, "ALLY1" and "CH01".."CH23"
        /// the other characters. The names are in the quests' string table under the CharId.
        /// </summary>
        public static Dictionary<string, string> GetCharsNames()
        {
            Dictionary<string, string> names = new Dictionary<string, string>();

            foreach (string charId in new string[] { "CHS0", "CHS1", "ALLY1" })
            {
                names[charId] = XQuestsRes.GetString(charId);
            }

            for (int i = 1; i <= 23; i++)
            {
                string charId = "CH" + i.ToString("00");
                names[charId] = XQuestsRes.GetString(charId);
            }

            return names;
        }

        /// <summary>
        /// The hero's lines show the hero's name; the others the name from GetCharsNames.
        /// </summary>
        public static string GetCharName(QuestDialogueLine line)
        {
            if (line.CharId == "CHS0" && XQContext.Hero != null && !string.IsNullOrEmpty(XQContext.Hero.Name))
            {
                return XQContext.Hero.Name;
            }

            return line.CharName;
        }

        /// <summary>
        /// Only the hero's ally can be missing from a dialogue: its lines are skipped while it is
        /// dead or there is none.
        /// </summary>
        public static bool IsCharAlive(QuestDialogueLine line)
        {
            return (line.CharId != "CHS1" || XQContext.IsAllyAlive);
        }
    }
}
