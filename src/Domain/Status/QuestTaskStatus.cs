using System.Collections.Generic;
using Newtonsoft.Json;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    public class QuestTaskStatus
    {
        public int TaskId;
        [JsonIgnore]
        public QuestTaskInfo Info;
        // Counter tasks: items picked or enemies killed so far, and the ids of those counted.
        public int CurrentQuantity;
        public List<int> TaskCounterItemIds;

        [JsonIgnore]
        public string TaskCode
        {
            get
            {
                return (Info != null ? Info.TaskCode : null);
            }
        }
    }
}
