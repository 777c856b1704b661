using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game
{
    /// <summary>
    /// A fighter of the duel mini-game: health and the damage of its low, medium and high
    /// attacks, set per quest by FightingStatsHelper. A fighter enters the duel at full health.
    /// While the duel is on, it walks at MoveSpeed towards its opponent until within reach, and
    /// there strikes as its subclass decides.
    /// </summary>
    public abstract class FightingBaseController : MonoBehaviour
    {
        public enum StrikeTiers { Low, Medium, High }

        /// <summary>
        /// How close the fighters come to strike each other.
        /// </summary>
        public const float REACH = 1.5f;

        public int HPMax;
        public int HPCurrent;
        public int DamageLow;
        public int DamageMed;
        public int DamageHigh;
        public float MoveSpeed;

        /// <summary>
        /// Raised when a strike takes the fighter's HP to 0.
        /// </summary>
        public event Action Defeated;

        public FightingBaseController Opponent { get; set; }

        /// <summary>
        /// Set by the scene: the fighters move and strike only while the duel is on.
        /// </summary>
        public bool IsFighting { get; set; }

        protected virtual void Start()
        {
            HPCurrent = HPMax;
        }

        private void Update()
        {
            if (!IsFighting)
            {
                return;
            }
            Vector3 target = Opponent.transform.position;
            if (Vector3.Distance(transform.position, target) > REACH)
            {
                transform.position = Vector3.MoveTowards(transform.position, target, MoveSpeed * Time.deltaTime);
            }
            else
            {
                FightInReach();
            }
        }

        /// <summary>
        /// Each frame of the duel while the opponent is within reach.
        /// </summary>
        protected abstract void FightInReach();

        protected void Strike(StrikeTiers tier)
        {
            int damage = tier == StrikeTiers.Low ? DamageLow : (tier == StrikeTiers.Medium ? DamageMed : DamageHigh);
            Opponent.TakeStrike(tier, damage);
        }

        protected virtual bool Blocks(StrikeTiers tier)
        {
            return false;
        }

        private void TakeStrike(StrikeTiers tier, int damage)
        {
            if (!Blocks(tier))
            {
                HPCurrent = Mathf.Max(0, HPCurrent - damage);
                if (HPCurrent == 0 && Defeated != null)
                {
                    Defeated();
                }
            }
        }
    }
}
