using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    /// <summary>
    /// A slot's entry in the slot list (GameSlots): what the load screen shows, and the slot's file.
    /// </summary>
    public class SaveSlotInfo
    {
        public string SlotId;
        public string FileName;
        public int GameDifficulty;
        public Hero Hero;
        public QuestStatus ActiveQuest;
        public string LocationId;
        public XQConsts.SlotSaveTypes SaveType;
        public long TotalPlayTimeTicks;
        public DateTime SaveTime;
    }
}
