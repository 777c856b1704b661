/*
 * Running totals of an act, copied by CompletedActStatus on completion.
 */
namespace Zenvodor.XQuestARPG1.Domain.Status
{
    public class ActStatus
    {
        public int ActNumber;
        public long TotalPlayTimeTicks;
        public int EnemiesKilled;
    }
}
