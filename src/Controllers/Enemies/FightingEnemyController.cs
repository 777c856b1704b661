using Zenvodor.XQuestARPG1.Game;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// The opponent in the duel mini-game; it blocks low, medium and high attacks with the given
    /// percent chances.
    /// </summary>
    public class FightingEnemyController : FightingBaseController
    {
        public int BlockLowPct;
        public int BlockMedPct;
        public int BlockHighPct;
    }
}
