using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// An act as the act selection shows it (QuestsHelper.GetActInfo): its quests by type and the
    /// current slot's progress in it.
    /// </summary>
    public class GameActInfo
    {
        public int Number;
        public string Description;
        // Acts whose content is not in the game yet.
        public bool IsNotAvailableInGame;
        // Free, or unlocked by a purchase.
        public bool IsEnabled;
        public bool IsCurrent;
        public bool IsCompleted;
        public long CompletedPlayTimeTicks;

        // In quest sequence order: PrimaryQuestIds[0] starts the act.
        public List<string> PrimaryQuestIds = new List<string>();
        public List<string> SideQuestIds = new List<string>();
        public List<string> FightQuestIds = new List<string>();
        public List<string> HorseQuestIds = new List<string>();
        public List<string> MercenaryQuestIds = new List<string>();

        public int CompletedPrimaryQuests;
        public int CompletedSideQuests;
        public int CompletedFightQuests;
        public int CompletedMercenaryQuests;
    }
}
