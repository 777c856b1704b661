using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Engine.UI
{
    /// <summary>
    /// Full-screen black overlay. FadeIn darkens the screen, raises FadeInCompleted while it is
    /// black (the moment to switch what is shown), then clears it again and removes itself.
    /// Unscaled time is used, so a paused game still fades.
    /// </summary>
    public class SceneFader : MonoBehaviour
    {
        public delegate void FadeCompletedDelegate();
        public event FadeCompletedDelegate FadeInCompleted;

        public Image Overlay;

        public void FadeIn(float fadeInTime, float fadeOutTime)
        {
            StartCoroutine(Fade(fadeInTime, fadeOutTime));
        }

        private IEnumerator Fade(float fadeInTime, float fadeOutTime)
        {
            yield return StartCoroutine(FadeTo(1f, fadeInTime));
            if (FadeInCompleted != null)
            {
                FadeInCompleted();
            }
            yield return StartCoroutine(FadeTo(0f, fadeOutTime));
            Destroy(gameObject);
        }

        private IEnumerator FadeTo(float alpha, float time)
        {
            float start = Overlay.color.a;
            float elapsed = 0f;
            while (elapsed < time)
            {
                elapsed += Time.unscaledDeltaTime;
                SetAlpha(Mathf.Lerp(start, alpha, elapsed / time));
                yield return null;
            }
            SetAlpha(alpha);
        }

        private void SetAlpha(float alpha)
        {
            Color c = Overlay.color;
            c.a = alpha;
            Overlay.color = c;
        }
    }
}
