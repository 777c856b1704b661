using System.Collections.Generic;
using Newtonsoft.Json;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    /// <summary>
    /// A quest being played in a slot. Info is not saved: SaveSlotStatus.InitAfterLoad reads it
    /// again from the quest table.
    /// </summary>
    public class QuestStatus
    {
        public string QuestId;
        [JsonIgnore]
        public QuestInfo Info;
        public List<CompletedQuestTaskStatus> CompletedTasks;
        public List<string> CompletedLocations;
        public List<string> FocusObjectsKilled;
        public List<QuestOpenable> ObjectsOpened;

        public QuestStatus()
        {
            CompletedTasks = new List<CompletedQuestTaskStatus>();
        }

        /// <summary>
        /// The first task, in quest order, with no completed entry; the last task when all are done.
        /// </summary>
        public int GetFirstIncompleteTaskId()
        {
            foreach (QuestTaskInfo task in Info.Tasks)
            {
                if (!CompletedTasks.Exists(x => x.TaskId == task.Id))
                {
                    return task.Id;
                }
            }

            return Info.Tasks[Info.Tasks.Count - 1].Id;
        }
    }
}
