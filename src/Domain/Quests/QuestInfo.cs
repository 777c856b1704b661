using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// A quest of the quest table (QuestsHelper.GetQuestInfo): its place in the acts and its tasks.
    /// </summary>
    public class QuestInfo
    {
        public string Id;
        public int ActNumber;
        public int QuestNumber;
        public int QuestSequence;
        public string LocationId;
        public XQConsts.QuestTypes QuestType;
        public string QuestTitle;
        // Next primary quest of the act; empty on the act's last quest.
        public string NextQuestId;
        public List<QuestTaskInfo> Tasks;

        public QuestInfo()
        {
            Tasks = new List<QuestTaskInfo>();
        }
    }
}
