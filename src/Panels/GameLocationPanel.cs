/*
 * Shows a banner with a location name. The two public entry points differ only in hold time: 3 s
 * for ShowLocationOnEnter and 2 s for ShowLocationOnEntering. ShowLocation zeroes the alpha of
 * both backgrounds and both texts, starts 0.4 s fade-in tweens, fills the title from the
 * "gameLocationEnter" resource and the name from the argument, and activates the panel.
 * FadeoutDelayed then holds, fades everything out over 0.8 s, and deactivates the panel.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
	using Zenvodor.XQuestARPG1.Engine;
	using Zenvodor.XQuestARPG1.Engine.Language;
	using Zenvodor.XQuestARPG1.Items.Base;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class GameLocationPanel : BaseUI
	{
		private const float ENTER_DISPLAY_TIME = 3f;
		private const float ENTERING_DISPLAY_TIME = 2f;

		public Image bgImage;
		public Image bgContent;
		public Text txtLocationTitle;
		public Text txtLocationName;

		public GameLocationPanel()
		{
		}

		public void ShowLocationOnEntering(string locationId, string locationName)
		{
			ShowLocation(locationId, locationName, ENTERING_DISPLAY_TIME);
		}

		public void ShowLocationOnEnter(string locationId, string locationName)
		{
			ShowLocation(locationId, locationName, ENTER_DISPLAY_TIME);
		}

		private void ShowLocation(string locationId, string locationName, float delayTime)
		{
			// hide
			bgImage.color = new Color(bgImage.color.r, bgImage.color.g, bgImage.color.b, 0f);
			bgContent.color = new Color(bgContent.color.r, bgContent.color.g, bgContent.color.b, 0f);
			txtLocationTitle.color = new Color(txtLocationTitle.color.r, txtLocationTitle.color.g, txtLocationTitle.color.b, 0f);
			txtLocationName.color = new Color(txtLocationName.color.r, txtLocationName.color.g, txtLocationName.color.b, 0f);

			// show location
			float fadeInTime = 0.4f;

			// Both backgrounds stop at 0.8 alpha so the scene shows through, while the two texts
			// go fully opaque.
			LeanTween.alpha(this.bgImage.rectTransform, 0.8f, fadeInTime);
			LeanTween.alpha(this.bgContent.rectTransform, 0.8f, fadeInTime);
			LeanTween.alpha(this.txtLocationTitle.rectTransform, 1f, fadeInTime);
			LeanTween.alpha(this.txtLocationName.rectTransform, 1f, fadeInTime);

			this.txtLocationTitle.text = XRes.GetString("gameLocationEnter");
			this.txtLocationName.text = locationName;
			// The GameObject has to be active before StartCoroutine below, because Unity refuses
			// to start coroutines on an inactive object.
			this.gameObject.SetActive(true);

			// Stopping the earlier fade-out means a second call during display replaces the
			// pending hide timer. The newest name then gets its full hold time instead of being
			// cut off by the old fade-out.
			StopAllCoroutines();
			StartCoroutine(FadeoutDelayed(delayTime));
		}

		IEnumerator FadeoutDelayed(float delayTime)
		{
			// hold it for some time
			yield return new WaitForSeconds(delayTime);

			// fade out
			float fadeOutTime = 0.8f;

			LeanTween.alpha(this.bgImage.rectTransform, 0.0f, fadeOutTime);
			LeanTween.alpha(this.bgContent.rectTransform, 0.0f, fadeOutTime);
			LeanTween.alpha(this.txtLocationName.rectTransform, 0.0f, fadeOutTime);
			LeanTween.alpha(this.txtLocationTitle.rectTransform, 0.0f, fadeOutTime);

			// wait for fadeout to complete
			yield return new WaitForSeconds(fadeOutTime);

			// For ShowLocationOnEnter, the panel goes inactive about 3.8 s after the call (3 s
			// hold + 0.8 s fade).
			this.gameObject.SetActive(false);
		}
	}
}
