/*
 * Records when a quest task was done: the task's id from a QuestTaskStatus and the local time at
 * construction.
 */
using System;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    public class CompletedQuestTaskStatus
    {
        public int TaskId;
        public DateTime CompletedTime;

        private CompletedQuestTaskStatus()
        {
        }

        public CompletedQuestTaskStatus(QuestTaskStatus task)
        {
            TaskId = task.TaskId;
            CompletedTime = DateTime.Now;
        }
    }
}
