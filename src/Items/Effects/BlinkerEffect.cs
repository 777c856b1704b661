/*
 * Blink can be called on every hit: each call moves the end time forward, and only the first call
 * starts the coroutine. The coroutine tints every renderer's material, waits until the end time
 * has passed and then restores the colours it saved.
 */
using System.Collections;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items.Effects
{
    /// <summary>
    /// Flashes a hit character: its renderers take a white tint for a moment and then get their
    /// own colours back. A new hit during a blink extends it instead of stacking.
    /// </summary>
    public class BlinkerEffect : MonoBehaviour
    {
        private const float BLINK_TIME = 0.12f;
        private static readonly Color BlinkColor = new Color(1f, 0.55f, 0.55f);

        private Material[] materials;
        private Color[] colors;
        private float blinkEndTime;
        private bool isBlinking;

        public void Blink()
        {
            // A coroutine cannot be started on an inactive object, so hits on a hidden character
            // are skipped.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            // A hit during a blink only pushes this time forward, and the running coroutine keeps
            // the tint until then.
            blinkEndTime = Time.time + BLINK_TIME;
            if (!isBlinking)
            {
                StartCoroutine(DoBlink());
            }
        }

        private IEnumerator DoBlink()
        {
            isBlinking = true;
            // The materials and their own colours are gathered on the first blink and reused
            // afterwards. Renderer.material gives each renderer an instance of its own, so the
            // tint does not reach other objects that share the material.
            if (materials == null)
            {
                Renderer[] renderers = GetComponentsInChildren<Renderer>();
                materials = new Material[renderers.Length];
                colors = new Color[renderers.Length];
                for (int i = 0; i < renderers.Length; i++)
                {
                    materials[i] = renderers[i].material;
                    colors[i] = materials[i].color;
                }
            }
            for (int i = 0; i < materials.Length; i++)
            {
                // The saved colour is multiplied by BlinkColor, which keeps red and scales green
                // and blue to 0.55.
                materials[i].color = colors[i] * BlinkColor;
            }
            while (Time.time < blinkEndTime)
            {
                yield return null;
            }
            for (int i = 0; i < materials.Length; i++)
            {
                materials[i].color = colors[i];
            }
            isBlinking = false;
        }
    }
}
