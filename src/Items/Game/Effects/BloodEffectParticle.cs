/*
 * Provides the particle-based variant of the pooled blood hit effect. Initialize sets every child
 * particle system's start color to the target's blood color. Unless IsExplosion is set, it also
 * moves this object itself along local z to the hit point. The effect then returns to the pool
 * after 1.1 seconds.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Game.Effects
{
    public class BloodEffectParticle : BloodEffectBase
    {
        private const float DESTROY_TIME = 1.1f;

        public bool IsExplosion;

        private ParticleSystem[] particles;

        private void Awake ()
        {
            LoadParticle();
        }

        /// <summary>
        /// The particle systems are cached lazily, so Initialize also works if it runs before
        /// Awake.
        /// </summary>
        private void LoadParticle ()
        {
            if (particles == null) {
                particles = gameObject.GetComponentsInChildren<ParticleSystem>();
            }
        }

        public override void Initialize(CharBaseController targetController) 
        {
            try {
                LoadParticle();

                SetBloodColor(targetController.BloodColor);
                if (!IsExplosion) {
                    // z is the collider radius times HitCenterOffset. For example, 0.4 * 1.5 = 0.6
                    // along local z.
                    float z = targetController.ColliderRadius * targetController.HitCenterOffset;
                    Vector3 p = transform.localPosition;
                    p.z = z;
                    transform.localPosition = p;
                }

                this.DestroyFromPool(DESTROY_TIME);
            } catch (System.Exception e) {
                LogHelper.LogDebug("Error blood: " + e);
            }
        }

        private void SetBloodColor (Color c)
        {
            if (particles != null && particles.Length > 0) {
                foreach (ParticleSystem m in particles) {
                    // MainModule is a struct that forwards to its particle system, so setting
                    // startColor on this copy changes the system itself.
                    ParticleSystem.MainModule mm = m.main;
                    mm.startColor = c;
                }
            }
        }
    }

}
