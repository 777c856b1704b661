/*
 * Dissolve gathers every child renderer's materials once. Each frame it then raises their dissolve
 * amount with the elapsed time until the full duration has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items.Effects
{
    /// <summary>
    /// Fades an object out through the dissolve shader's amount, from 0 (whole) to 1 (gone).
    /// The shader must be applied first (UnityExtensions.ApplyMobileDissolveShader).
    /// </summary>
    public class DissolveEffect : MonoBehaviour
    {
        private const string DISSOLVE_PROPERTY = "_DissolveAmount";
        private const float DISSOLVE_TIME = 2f;

        public void Dissolve()
        {
            StartCoroutine(DoDissolve());
        }

        private IEnumerator DoDissolve()
        {
            // Renderer.materials returns instances for each renderer, so only this object fades.
            var materials = new List<Material>();
            foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
            {
                materials.AddRange(renderer.materials);
            }
            float time = 0f;
            while (time < DISSOLVE_TIME)
            {
                time += Time.deltaTime;
                // At 1 s the amount is 0.5, and the clamp ends the last frame's overshoot at
                // exactly 1.
                float amount = Mathf.Clamp01(time / DISSOLVE_TIME);
                foreach (Material material in materials)
                {
                    material.SetFloat(DISSOLVE_PROPERTY, amount);
                }
                yield return null;
            }
        }
    }
}
