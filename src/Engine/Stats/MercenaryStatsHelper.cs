/*
 * Describes mercenary quests as plain data records and returns a fixed set of them for a given
 * act. MercenaryQuestInfo is a property bag with no behavior. GetMercenaryQuestsInfo builds a new
 * list of hardcoded entries for acts 1, 2 and 3, and an empty list for any other act number.
 * Entries come in groups of three that share a MinQuestSeq: one CollectItems entry, then two
 * DefeatBoss entries, the second of which names the first in DependOnQuestId. Nothing is cached,
 * so each call creates fresh objects.
 */
using System.Collections.Generic;

using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Quests;
using static Zenvodor.XQuestARPG1.Common.XQConsts;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    /// <summary>
    /// Information of a quests mercenary
    /// </summary>
    public class MercenaryQuestInfo
    {
        /// <summary>
        /// Information about the quest, it can be null if this is for hardcoded Merc Quests
        /// </summary>
        public QuestInfo Info { get; set; }

        /// <summary>
        /// Quest Id
        /// </summary>
        public string QuestId { get; set; }

        /// <summary>
        /// Indicates the type of Engineered Mercenary Quest. 
        /// Types of Quest can be CollectItems, DefeatBoss, or DefeatAllEnemies.
        /// </summary>
        public QuestMercenaryTypes QuestType { get; set; }

        /// <summary>
        /// Minimum Quest Sequence required
        /// </summary>
        public int MinQuestSeq { get; set; }

        /// <summary>
        /// A Quest Id on which this task depends
        /// </summary>
        public string DependOnQuestId { get; set; }

        /// <summary>
        /// Minimum Monster Built Area Level 
        /// </summary>
        public int MonsterMinAreaLevel { get; set; }

        /// <summary>
        /// Maximum Monster Built Area Level 
        /// </summary>
        public int MonsterMaxAreaLevel { get; set; }

        /// <summary>
        /// Quest Ally Level
        /// </summary>
        public int AllyLevel { get; set; }

        /// <summary>
        /// Minimum Reward Built Area Level 
        /// </summary>
        public int RewardMinAreaLevel { get; set; }

        /// <summary>
        /// Maximum Reward Built Area Level
        /// </summary>
        public int RewardMaxAreaLevel { get; set; }

        /// <summary>
        /// Stores the kind of enemy that is the boss on this quest (if any).
        /// </summary>
        public EnemiesTypes BossType { get; set; }

        /// <summary>
        /// If this is a boss quest, this stores the region code of the zone on which this boss has to be found
        /// </summary>
        public string BossRegionCode { get; set; }

        /// <summary>
        /// Stores a comma separated list of location ids on which this task will be available. LocationIds can contain 
        /// multiple values because globally the same Quest can be available to different regions of the world and the kind
        /// of monster that can be killed or the item that can be collected will be the same. 
        /// </summary>
        public string EnabledLocationId { get; set; }

        /// <summary>
        /// Filled on every entry that GetMercenaryQuestsInfo builds, for CollectItems and
        /// DefeatBoss entries alike. Unlike BossType, it is never none in the entries built below.
        /// </summary>
        public EnemiesTypes EnemyPrimary { get; set; }

        /// <summary>
        /// Also set on every built entry, and in each one it names a different enemy kind from
        /// EnemyPrimary.
        /// </summary>
        public EnemiesTypes EnemySecondary { get; set; }

        /// <summary>
        /// Set on every built entry and independent of BossType, so a DefeatBoss entry carries both
        /// a boss kind and a separate leader kind.
        /// </summary>
        public EnemiesTypes EnemyLeader { get; set; }
    }

    /// <summary>
    /// Class that contains information and helper methods/rules for handling mercs stats upgrades
    /// </summary>
    public class MercenaryStatsHelper
    {
        /// <summary>
        /// Load mercenary infromation related to Quests
        /// </summary>
        /// <param name="actNumber"></param>
        /// <returns></returns>
        public static List<MercenaryQuestInfo> GetMercenaryQuestsInfo(int actNumber)
        {
            // A new list is created on every call, so callers can add or remove entries without
            // affecting later calls.
            List<MercenaryQuestInfo> list = new List<MercenaryQuestInfo>();

            // Acts are matched exactly. Any other value, such as 0 or 4, adds nothing, and the
            // empty list is returned rather than null.
            switch (actNumber)
            {
                // Act 1 holds two groups of three entries, at MinQuestSeq 5 and 7, all enabled
                // only at A1BASE. In every entry of this method, the reward range is the monster
                // range shifted down by one; for example, monsters 5 to 7 give rewards 4 to 6.
                case 1:
                    {
                        //Act1
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_09M",
                            QuestType = QuestMercenaryTypes.CollectItems,
                            MinQuestSeq = 5,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 5,
                            MonsterMaxAreaLevel = 7,
                            AllyLevel = 6,
                            RewardMinAreaLevel = 4,
                            RewardMaxAreaLevel = 6,
                            BossType = EnemiesTypes.none,
                            BossRegionCode = "",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.goblin,
                            EnemySecondary = EnemiesTypes.orc,
                            EnemyLeader = EnemiesTypes.troll_giant
                        });
                        // First boss entry of its group: it has no dependency and BossRegionCode
                        // 1. Collect entries, such as the one above, use BossType none and an
                        // empty region code.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_10M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 5,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 5,
                            MonsterMaxAreaLevel = 7,
                            AllyLevel = 6,
                            RewardMinAreaLevel = 4,
                            RewardMaxAreaLevel = 6,
                            BossType = EnemiesTypes.merc_knight,
                            BossRegionCode = "1",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.spider1_giant,
                            EnemySecondary = EnemiesTypes.spider2_arachnid,
                            EnemyLeader = EnemiesTypes.spider4_alien
                        });
                        // Depends on Q1_10M and uses region code 2. Every dependent entry in this
                        // method points at the boss entry just before it in the same act and uses
                        // region 2. Its monster range, 7 to 8, is the narrowest here. Its
                        // AllyLevel of 7 equals the monster minimum, whereas every other entry
                        // uses the minimum plus one.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_11M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 5,
                            DependOnQuestId = "Q1_10M",
                            MonsterMinAreaLevel = 7,
                            MonsterMaxAreaLevel = 8,
                            AllyLevel = 7,
                            RewardMinAreaLevel = 6,
                            RewardMaxAreaLevel = 7,
                            BossType = EnemiesTypes.merc_knight,
                            BossRegionCode = "2",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.orc,
                            EnemySecondary = EnemiesTypes.goblin,
                            EnemyLeader = EnemiesTypes.ogre
                        });

                        // Second act 1 group, at MinQuestSeq 7, with monster levels 9 to 12 and
                        // rewards 8 to 11.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_12M",
                            QuestType = QuestMercenaryTypes.CollectItems,
                            MinQuestSeq = 7,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 9,
                            MonsterMaxAreaLevel = 12,
                            AllyLevel = 10,
                            RewardMinAreaLevel = 8,
                            RewardMaxAreaLevel = 11,
                            BossType = EnemiesTypes.none,
                            BossRegionCode = "",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.orc,
                            EnemySecondary = EnemiesTypes.goblin,
                            EnemyLeader = EnemiesTypes.ogre
                        });
                        // Boss entry without a dependency; it has the same level ranges and
                        // AllyLevel as Q1_12M.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_13M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 7,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 9,
                            MonsterMaxAreaLevel = 12,
                            AllyLevel = 10,
                            RewardMinAreaLevel = 8,
                            RewardMaxAreaLevel = 11,
                            BossType = EnemiesTypes.merc_knight,
                            BossRegionCode = "1",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.wraith,
                            EnemySecondary = EnemiesTypes.ghoul,
                            EnemyLeader = EnemiesTypes.zombie_leader
                        });
                        // Requires Q1_13M and moves up two levels from it: monsters 11 to 13, ally
                        // 12, rewards 10 to 12.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q1_14M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 7,
                            DependOnQuestId = "Q1_13M",
                            MonsterMinAreaLevel = 11,
                            MonsterMaxAreaLevel = 13,
                            AllyLevel = 12,
                            RewardMinAreaLevel = 10,
                            RewardMaxAreaLevel = 12,
                            BossType = EnemiesTypes.merc_knight,
                            BossRegionCode = "2",
                            EnabledLocationId = "A1BASE",
                            EnemyPrimary = EnemiesTypes.skeleton,
                            EnemySecondary = EnemiesTypes.wraith,
                            EnemyLeader = EnemiesTypes.demon_dark
                        });
                    }
                    // The break sits outside the braces of the case block, which C# accepts
                    // because the braces form only a nested statement block.
                    break;

                // Act 2 has a single group at MinQuestSeq 24, enabled at A2BASE. Its levels start
                // far above act 1, with monsters 26 to 29 in this collect entry.
                case 2:
                    {
                        //Act2
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q2_10M",
                            QuestType = QuestMercenaryTypes.CollectItems,
                            MinQuestSeq = 24,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 26,
                            MonsterMaxAreaLevel = 29,
                            AllyLevel = 27,
                            RewardMinAreaLevel = 25,
                            RewardMaxAreaLevel = 28,
                            BossType = EnemiesTypes.none,
                            BossRegionCode = "",
                            EnabledLocationId = "A2BASE",
                            EnemyPrimary = EnemiesTypes.skeleton,
                            EnemySecondary = EnemiesTypes.wraith,
                            EnemyLeader = EnemiesTypes.demon_dark
                        });
                        // Each entry in this group raises every level value by one over the
                        // previous entry; here monsters are 27 to 30, against 26 to 29 above.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q2_11M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 24,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 27,
                            MonsterMaxAreaLevel = 30,
                            AllyLevel = 28,
                            RewardMinAreaLevel = 26,
                            RewardMaxAreaLevel = 29,
                            BossType = EnemiesTypes.merc_fallen_angel,
                            BossRegionCode = "1",
                            EnabledLocationId = "A2BASE",
                            EnemyPrimary = EnemiesTypes.hellrot,
                            EnemySecondary = EnemiesTypes.ghoul,
                            EnemyLeader = EnemiesTypes.fat_ogre
                        });
                        // Its boss kind differs from the one in Q2_11M, whereas in act 1 every
                        // boss entry uses merc_knight.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q2_12M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 24,
                            DependOnQuestId = "Q2_11M",
                            MonsterMinAreaLevel = 28,
                            MonsterMaxAreaLevel = 31,
                            AllyLevel = 29,
                            RewardMinAreaLevel = 27,
                            RewardMaxAreaLevel = 30,
                            BossType = EnemiesTypes.merc_evil_priest,
                            BossRegionCode = "2",
                            EnabledLocationId = "A2BASE",
                            EnemyPrimary = EnemiesTypes.parazite_soldier,
                            EnemySecondary = EnemiesTypes.parazite_spider,
                            EnemyLeader = EnemiesTypes.parazite_slug
                        });
                    }
                    break;

                // Act 3 has two groups, at MinQuestSeq 30 and 31, all enabled at A3BASE. Its four
                // DefeatBoss entries use merc_golem1 to merc_golem4 in order.
                case 3:
                    {
                        //Act3                        
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_10M",
                            QuestType = QuestMercenaryTypes.CollectItems,
                            MinQuestSeq = 30,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 31,
                            MonsterMaxAreaLevel = 34,
                            AllyLevel = 32,
                            RewardMinAreaLevel = 30,
                            RewardMaxAreaLevel = 33,
                            BossType = EnemiesTypes.none,
                            BossRegionCode = "",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.insect,
                            EnemySecondary = EnemiesTypes.lizard,
                            EnemyLeader = EnemiesTypes.rain_leader_giant
                        });
                        // Within this group, levels climb by one per entry as in act 2, with
                        // monsters at 31 to 34, then 32 to 35, then 33 to 36.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_11M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 30,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 32,
                            MonsterMaxAreaLevel = 35,
                            AllyLevel = 33,
                            RewardMinAreaLevel = 31,
                            RewardMaxAreaLevel = 34,
                            BossType = EnemiesTypes.merc_golem1,
                            BossRegionCode = "1",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.rain_soldier,
                            EnemySecondary = EnemiesTypes.insect,
                            EnemyLeader = EnemiesTypes.rain_leader_warrior
                        });
                        // Depends on Q3_11M, the boss entry directly above.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_12M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 30,
                            DependOnQuestId = "Q3_11M",
                            MonsterMinAreaLevel = 33,
                            MonsterMaxAreaLevel = 36,
                            AllyLevel = 34,
                            RewardMinAreaLevel = 32,
                            RewardMaxAreaLevel = 35,
                            BossType = EnemiesTypes.merc_golem2,
                            BossRegionCode = "2",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.lizard,
                            EnemySecondary = EnemiesTypes.troll,
                            EnemyLeader = EnemiesTypes.cyclop
                        });

                        //Act3                        
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_13M",
                            QuestType = QuestMercenaryTypes.CollectItems,
                            MinQuestSeq = 31,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 36,
                            MonsterMaxAreaLevel = 39,
                            AllyLevel = 37,
                            RewardMinAreaLevel = 35,
                            RewardMaxAreaLevel = 38,
                            BossType = EnemiesTypes.none,
                            BossRegionCode = "",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.pangolin,
                            EnemySecondary = EnemiesTypes.troll,
                            EnemyLeader = EnemiesTypes.lizard
                        });
                        // The second group begins with a jump to monster level 36 in the collect
                        // entry above and again rises by one per entry. This boss entry requires
                        // no prior quest.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_14M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 31,
                            DependOnQuestId = "",
                            MonsterMinAreaLevel = 37,
                            MonsterMaxAreaLevel = 40,
                            AllyLevel = 38,
                            RewardMinAreaLevel = 36,
                            RewardMaxAreaLevel = 39,
                            BossType = EnemiesTypes.merc_golem3,
                            BossRegionCode = "1",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.ratkin,
                            EnemySecondary = EnemiesTypes.pangolin,
                            EnemyLeader = EnemiesTypes.ratkin_leader
                        });
                        // Depends on Q3_14M and is the last entry added for act 3.
                        list.Add(new MercenaryQuestInfo
                        {
                            QuestId = "Q3_15M",
                            QuestType = QuestMercenaryTypes.DefeatBoss,
                            MinQuestSeq = 31,
                            DependOnQuestId = "Q3_14M",
                            MonsterMinAreaLevel = 38,
                            MonsterMaxAreaLevel = 41,
                            AllyLevel = 39,
                            RewardMinAreaLevel = 37,
                            RewardMaxAreaLevel = 40,
                            BossType = EnemiesTypes.merc_golem4,
                            BossRegionCode = "2",
                            EnabledLocationId = "A3BASE",
                            EnemyPrimary = EnemiesTypes.insect,
                            EnemySecondary = EnemiesTypes.pangolin,
                            EnemyLeader = EnemiesTypes.troll
                        });
                    }
                    // There is no default branch, so an unmatched act number leaves the switch
                    // with the list still empty.
                    break;
            }

            // Entries keep their insertion order, so each dependent entry comes after the quest it
            // names. Acts 1 and 3 yield six entries each and act 2 yields three.
            return list;
        }
    }    
}
