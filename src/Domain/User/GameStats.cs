using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// Per-quest counts on this device, over all slots, for analytics.
    /// </summary>
    public class GameStats
    {
        private const string FileName = "xqstats.xqs";

        public List<GameQuestStats> Quests = new List<GameQuestStats>();

        public static GameStats Load()
        {
            return UserDataFile.Load<GameStats>(FileName) ?? new GameStats();
        }

        public void Save()
        {
            UserDataFile.Save(FileName, this);
        }

        public GameQuestStats GetQuest(string questId)
        {
            return Quests.Find(x => x.QuestId == questId);
        }

        /// <summary>
        /// Counts a start of the active quest.
        /// </summary>
        public void StoreQuestStarted()
        {
            GetActiveQuest().StartedCount++;
            Save();
        }

        /// <summary>
        /// Counts a completion of the active quest.
        /// </summary>
        public void StoreQuestCompleted()
        {
            GetActiveQuest().CompletedCount++;
            Save();
        }

        /// <summary>
        /// Counts a game over in the active quest.
        /// </summary>
        public void StoreQuestDeath()
        {
            GetActiveQuest().DeathsCount++;
            Save();
        }

        private GameQuestStats GetActiveQuest()
        {
            string questId = XQContext.ActiveQuest.QuestId;
            GameQuestStats quest = GetQuest(questId);

            if (quest == null)
            {
                quest = new GameQuestStats() { QuestId = questId };
                Quests.Add(quest);
            }

            return quest;
        }
    }

    public class GameQuestStats
    {
        public string QuestId;
        public int StartedCount;
        public int CompletedCount;
        public int DeathsCount;
    }
}
