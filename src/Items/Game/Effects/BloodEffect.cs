/*
 * Provides a pooled blood hit effect. Initialize is called on each use with the struck character.
 * It tints every child renderer's material with that character's blood color and pushes the offset
 * transform forward to the character's hit point. It then returns itself to the pool after 1.1
 * seconds.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Game.Effects
{
    public class BloodEffect : BloodEffectBase
    {
        private const float DESTROY_TIME = 1.1f;

        public Transform offset;
        public bool IsExplosion;

        private Material[] materials;

        private void Awake ()
        {
            CheckMaterials();
        }

        /// <summary>
        /// The materials are loaded lazily, so Initialize works even if it runs before Awake.
        /// Reading renderer.material gives each renderer its own material instance, so tinting does
        /// not change other objects that share the asset.
        /// </summary>
        private void CheckMaterials ()
        {
            if (materials == null) {
                Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
                materials = new Material[renderers.Length];
                for (int i = 0; i < renderers.Length; i++) {
                    materials[i] = renderers[i].material;
                }
            }
        }

        public override void Initialize(CharBaseController targetController) 
        {
            try {
                CheckMaterials();

                SetBloodColor(targetController.BloodColor);
                if (!IsExplosion) {
                    // The hit point lies along local z at the collider radius times
                    // HitCenterOffset. For example, a radius of 0.5 and an offset of 2 give z = 1.
                    // Explosion effects keep the offset they were built with.
                    float z = targetController.ColliderRadius * targetController.HitCenterOffset;
                    Vector3 p = offset.localPosition;
                    p.z = z;
                    offset.localPosition = p;
                }

                this.DestroyFromPool(DESTROY_TIME);
            } catch (System.Exception e) {
                LogHelper.LogDebug("Error blood: " + e);
            }
        }

        /// <summary>
        /// The whole RGBA of _TintColor is replaced with the blood color, including its alpha.
        /// </summary>
        private void SetBloodColor (Color c)
        {
            if (materials != null && materials.Length > 0) {
                foreach (Material m in materials) {
                    Color tc = m.GetColor("_TintColor");
                    tc.r = c.r;
                    tc.g = c.g;
                    tc.b = c.b;
                    tc.a = c.a;
                    m.SetColor("_TintColor", tc);
                }
            }
        }
    }

}
