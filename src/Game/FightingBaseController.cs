using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game
{
    /// <summary>
    /// A fighter of the duel mini-game: health and the damage of its low, medium and high
    /// attacks, set per quest by FightingStatsHelper. A fighter enters the duel at full health.
    /// </summary>
    public abstract class FightingBaseController : MonoBehaviour
    {
        public int HPMax;
        public int HPCurrent;
        public int DamageLow;
        public int DamageMed;
        public int DamageHigh;
        public float MoveSpeed;

        protected virtual void Start()
        {
            HPCurrent = HPMax;
        }
    }
}
