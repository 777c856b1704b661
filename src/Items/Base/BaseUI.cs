using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// Base of the UI panels. The setters accept null, because many inspector fields are optional
    /// in the prefabs.
    /// </summary>
    public class BaseUI : CoroutineBehavior
    {
        private const float FADE_TIME = 0.5f;

        private string rewardedPlacementId;

        protected void SetText(Text txt, string value)
        {
            if (txt != null)
            {
                txt.text = value;
            }
        }

        /// <summary>
        /// The text is shown only when there is something to show.
        /// </summary>
        protected void SetTextAndActive(Text txt, string value)
        {
            SetText(txt, value);
            SetActive(txt, !string.IsNullOrEmpty(value));
        }

        protected void SetActive(GameObject go, bool active)
        {
            if (go != null)
            {
                go.SetActive(active);
            }
        }

        protected void SetActive(Component component, bool active)
        {
            if (component != null)
            {
                component.gameObject.SetActive(active);
            }
        }

        protected void FadeIn(Text txt, float duration = FADE_TIME)
        {
            Fade(txt, 0f, 1f, duration);
        }

        protected void FadeOut(Text txt, float duration = FADE_TIME)
        {
            Fade(txt, 1f, 0f, duration);
        }

        private void Fade(Text txt, float from, float to, float duration)
        {
            if (txt != null)
            {
                Color c = txt.color;
                c.a = from;
                txt.color = c;
                LeanTween.alpha(txt.rectTransform, to, duration);
            }
        }

        /// <summary>
        /// The scene that holds the panel plays the sound; a panel outside any scene object uses
        /// the scene loaded now.
        /// </summary>
        protected void PlaySfxFromParent(string sfxPath)
        {
            BaseUIScene scene = GetComponentInParent<BaseUIScene>();
            if (scene == null)
            {
                scene = BaseUIScene.Current;
            }
            if (scene != null)
            {
                scene.PlaySfx(sfxPath);
            }
        }

        /// <summary>
        /// With no video ready the result is Failed at once, so the panel's handler always runs.
        /// </summary>
        protected void AdShowRewardedVideo(string placementId)
        {
            rewardedPlacementId = placementId;
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
            if (ad != null && Monetization.IsReady(placementId))
            {
                AnalyticsHelper.LogVideoRewardStarted(placementId, true);
                ad.Show(HandleRewardVideoResult);
            }
            else
            {
                HandleRewardVideoResult(ShowResult.Failed);
            }
        }

        protected virtual void HandleRewardVideoResult(ShowResult showResult)
        {
            if (showResult == ShowResult.Skipped)
            {
                AnalyticsHelper.LogVideoRewardSkipped(rewardedPlacementId, true);
            }
        }
    }
}
