using System;
using Zenvodor.XQuestARPG1.Domain.Status;

namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// The totals of an act, copied when the act is completed.
    /// </summary>
    public class CompletedActStatus
    {
        public int ActNumber;
        public long TotalPlayTimeTicks;
        public int EnemiesKilled;
        public DateTime CompletedTime;

        private CompletedActStatus()
        {
        }

        public CompletedActStatus(ActStatus act)
        {
            ActNumber = act.ActNumber;
            TotalPlayTimeTicks = act.TotalPlayTimeTicks;
            EnemiesKilled = act.EnemiesKilled;
            CompletedTime = DateTime.Now;
        }
    }
}
