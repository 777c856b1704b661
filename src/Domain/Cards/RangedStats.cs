namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// Range and projectile of a ranged weapon. The projectile exists from the start, so the
    /// tables can write its fields straight away.
    /// </summary>
    public class RangedStats
    {
        public float RangeSize;
        public ProjectileStats ProjectileStats;

        public RangedStats()
        {
            ProjectileStats = new ProjectileStats();
        }
    }
}
