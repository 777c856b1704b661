using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    public class QuestTaskInfo
    {
        // Position of the task in its quest: 0, 1, 2...
        public int Id;
        public string TaskCode;
        public string TaskLocationId;
        public bool IsStartTask;
        public bool IsFinal;
        public bool IsEndTask;
        public string TaskDescription;
        public List<QuestDialogueLine> Lines;
        public XQConsts.QuestTaskTypes TaskType;
        // Counter tasks: how many ValueItemType (None: kills) complete the task.
        public int ValueQuantity;
        public XQConsts.ItemCardTypes ValueItemType;
        public XQConsts.TaskSpecials TaskSpecial;
        // TimeLimit tasks: seconds.
        public float TimeLimit;
        // Set by the quest journal for the tasks already done.
        public bool IsCompleted;

        public QuestTaskInfo()
        {
            Lines = new List<QuestDialogueLine>();
        }

        /// <summary>
        /// A counter task's description may show its target with "{0}".
        /// </summary>
        public string GetTaskDescription()
        {
            if (TaskType == XQConsts.QuestTaskTypes.Counter)
            {
                return XQHelper.FormatString(TaskDescription, ValueQuantity);
            }

            return TaskDescription;
        }
    }
}
