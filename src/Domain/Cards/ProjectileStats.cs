using UnityEngine;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// What a weapon or a spell fires. ProjectileType names the projectile prefab ("AREA" for an
    /// area effect, whose prefab is then ProjectileExplosion); an empty type fires nothing.
    /// ProjectileExplosion is the effect played where it lands.
    /// </summary>
    public class ProjectileStats
    {
        public string ProjectileType;
        public string ProjectileExplosion;
        public float ProjectileSpeed;
        public float ProjectileLifetime;
        public Vector3 ProjectileSpawnOffset;

        public ProjectileStats()
        {
            ProjectileType = string.Empty;
            ProjectileExplosion = string.Empty;
        }

        public bool IsArea
        {
            get { return LevelHelper.IsAreaProjectile(ProjectileType); }
        }

        public bool IsArrow
        {
            get { return LevelHelper.IsArrow(ProjectileType); }
        }
    }
}
