using System.Linq;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Controllers.Props
{
    /// <summary>
    /// Scene side of one quest: its task controllers are the children. A quest that is not being
    /// played shows only its activator (the start task), where the hero can take it on.
    /// </summary>
    public class QuestController : MonoBehaviour
    {
        public string QuestId;

        public QuestInfo QuestInfo { get; private set; }
        public QuestTaskController[] Tasks { get; private set; }
        public bool IsCompleted { get; set; }

        private bool isActive;

        public void Initialize(QuestInfo questInfo)
        {
            QuestInfo = questInfo;
            Tasks = GetComponentsInChildren<QuestTaskController>(true);
        }

        public void EnableQuestActivator()
        {
            var startTask = Tasks.Where(x => x.TaskInfo != null && x.TaskInfo.IsStartTask).FirstOrDefault();
            if (startTask != null)
            {
                startTask.IsQuestActivator = true;
                startTask.ActivateTask();
            }
        }

        public void ActivateQuest()
        {
            isActive = true;
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Only a quest activated with ActivateQuest is switched off here; activators of quests
        /// that are not played stay available.
        /// </summary>
        public void DeactivateQuestIfActive()
        {
            if (isActive)
            {
                isActive = false;
                foreach (var task in Tasks)
                {
                    task.DeactivateTaskIfActive();
                }
            }
        }
    }
}
