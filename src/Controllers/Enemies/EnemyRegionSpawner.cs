using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Items.Game;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// Enemies of one region: one enemy per CharPlaceholder child (or one at the spawner itself).
    /// A spawner without RegionCode spawns when the hero enters its trigger region (at once when it
    /// has none); a coded one waits for GameScene.SpawnRegionsByCode. Until it has spawned, the
    /// region counts as holding live enemies.
    /// </summary>
    public class EnemyRegionSpawner : MonoBehaviour
    {
        public string RegionCode;
        public XQConsts.EnemiesTypes EnemyType;
        public bool RandomVariant = true;
        public XQConsts.EnemiesVariants EnemyVariant;
        public XQConsts.EnemiesGrades EnemyGrade;
        public GameObject TriggerRegion;

        public bool IsSpawnCompleted { get; private set; }

        private string locationId;
        private bool isArmed;
        private readonly List<EnemyController> enemies = new List<EnemyController>();

        public void Initialize(string locationId)
        {
            this.locationId = locationId;
            if (TriggerRegion != null)
            {
                TriggerRegion.AddComponent<RegionTriggerController>().SetMask(XQContext.Layers.HeroMask).TriggerEnterered += TriggerRegion_TriggerEnterered;
            }
            if (string.IsNullOrEmpty(RegionCode))
            {
                Arm(TriggerRegion == null);
            }
        }

        /// <summary>
        /// Readies the spawner again; immediate spawns now instead of waiting for the hero. A
        /// spawner whose enemies are in the level (alive or dead) is left as it is.
        /// </summary>
        public void Arm(bool immediate)
        {
            if (enemies.Count > 0)
            {
                return;
            }
            isArmed = true;
            IsSpawnCompleted = false;
            if (immediate)
            {
                Spawn();
            }
        }

        public void RemoveEnemies()
        {
            isArmed = false;
            IsSpawnCompleted = true;
            foreach (var enemy in enemies)
            {
                if (enemy != null)
                {
                    Destroy(enemy.gameObject);
                }
            }
            enemies.Clear();
        }

        private bool TriggerRegion_TriggerEnterered(GameObject me, Collider other)
        {
            Spawn();
            return false;
        }

        private void Spawn()
        {
            if (!isArmed)
            {
                return;
            }
            isArmed = false;

            var points = new List<Transform>();
            foreach (var ph in GetComponentsInChildren<CharPlaceholder>(true))
            {
                points.Add(ph.transform);
            }
            if (points.Count == 0)
            {
                points.Add(transform);
            }

            foreach (var point in points)
            {
                var variant = RandomVariant ? EnemyStatsHelper.GetEnemyRandomVariant(EnemyType) : EnemyVariant;
                int level = LevelHelper.GetEnemyLevel(XQContext.Hero, locationId, EnemyType, variant, EnemyGrade);
                Enemy enemy = new Enemy(EnemyType, variant, EnemyGrade, level);

                GameObject go = new GameObject(EnemyType.ToString());
                go.transform.SetParent(transform, false);
                go.transform.position = point.position;
                go.transform.rotation = point.rotation;
                enemies.Add(EnemyController.Generate(go, enemy, EnemyStatsHelper.GetEnemyController(EnemyType)));
            }
            IsSpawnCompleted = true;
        }
    }
}
