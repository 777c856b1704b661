using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Game;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// The opponent in the duel mini-game; it blocks low, medium and high attacks with the given
    /// percent chances, and within reach strikes a random tier every STRIKE_INTERVAL seconds.
    /// </summary>
    public class FightingEnemyController : FightingBaseController
    {
        /// <summary>
        /// Seconds from coming within reach to the first strike, and between strikes.
        /// </summary>
        public const float STRIKE_INTERVAL = 2f;

        public int BlockLowPct;
        public int BlockMedPct;
        public int BlockHighPct;

        private float strikeTimer = STRIKE_INTERVAL;

        protected override void FightInReach()
        {
            strikeTimer -= Time.deltaTime;
            if (strikeTimer <= 0f)
            {
                strikeTimer = STRIKE_INTERVAL;
                Strike((StrikeTiers)XQGameContext.Rnd.Next(3));
            }
        }

        protected override bool Blocks(StrikeTiers tier)
        {
            return XQGameContext.RndPct(tier == StrikeTiers.Low ? BlockLowPct : (tier == StrikeTiers.Medium ? BlockMedPct : BlockHighPct));
        }
    }
}
