/*
 * Provides a pooled blood splat. It fades in to 40% alpha over 0.2 s, stays for 5 s, fades out
 * over 0.5 s, and returns to the pool 0.1 s after the fade ends. Initialize sets the color and
 * starts the chain. DisplayBlood then starts HideBlood, and both run as pausable coroutines, so
 * pausing stretches the whole timeline.
 */
using UnityEngine;
using System.Collections;

using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Game.Effects
{
    public class BloodSplatEffect : CoroutineBehavior
    {
        private const float SHOW_TIME = 0.2f;
        private const float DISPLAY_TIME = 5.0f;
        private const float HIDE_TIME = 0.5f;

        private const float ALPHA_TARGET = 0.4f;

        private Material material;

        private void Awake ()
        {
            CheckMaterials();
        }

        private void CheckMaterials ()
        {
            if (material == null) {
                // Only the first child renderer is used. Its material instance is cached so tints
                // stay local to this splat.
                material = GetComponentInChildren<Renderer>().material;
            }
        }

        public void Initialize(Color c)
        {
            try {
                CheckMaterials();

                SetBloodColor(c);
                LeanTween.value(gameObject, UpdateAlpha, 0.0f, ALPHA_TARGET, SHOW_TIME);
                StartPausableCoroutine(DisplayBlood());
            } catch (System.Exception e) {
                LogHelper.LogDebug("Error blood splat: " + e);
            }
        }

        /// <summary>
        /// Only the RGB channels are copied and the existing alpha is kept, because alpha is driven
        /// separately by the fade tweens.
        /// </summary>
        private void SetBloodColor (Color c)
        {
            if (material != null) {
                Color tc = material.GetColor("_TintColor");
                tc.r = c.r;
                tc.g = c.g;
                tc.b = c.b;
                material.SetColor("_TintColor", tc);
            }
        }

        private IEnumerator DisplayBlood()
        {
            yield return new WaitForSeconds(DISPLAY_TIME);
            LeanTween.value(this.gameObject, UpdateAlpha, ALPHA_TARGET, 0.0f, HIDE_TIME);
            StartPausableCoroutine(HideBlood());
        }

        private IEnumerator HideBlood ()
        {
            // The extra 0.1 s lets the 0.5 s fade-out finish before the splat goes back to the
            // pool.
            yield return new WaitForSeconds(HIDE_TIME + 0.1f);
            this.DestroyFromPool();
        }

        /// <summary>
        /// This is the tween callback. It writes only the alpha of _TintColor and leaves the color
        /// set in Initialize untouched.
        /// </summary>
        private void UpdateAlpha (float value)
        {
            if (material != null) {
                Color tc = material.GetColor("_TintColor");
                tc.a = value;
                material.SetColor("_TintColor", tc);
            }
        }
    }

}
