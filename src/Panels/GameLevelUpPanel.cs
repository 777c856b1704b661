/*
 * Shows a timed level-up banner. ShowLevelUp makes the background and both texts transparent,
 * activates the panel, writes the level number, and starts a coroutine. After a 0.3 s pause, that
 * coroutine fades the elements in over 0.2 s and then hands off to a hold-and-fade-out step that
 * deactivates the panel. Close stops pending coroutines and hides the panel at once.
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

	public class GameLevelUpPanel : BaseUI
	{
		private const float DISPLAY_TIME = 4f;

		public Image bgImage;
		public Text txtLevelUp;
		public Text txtNewLevel;

		public GameLevelUpPanel()
		{
		}

		public void ShowLevelUp(int level)
		{
			// hide
			bgImage.color = new Color(bgImage.color.r, bgImage.color.g, bgImage.color.b, 0f);
			txtLevelUp.color = new Color(txtLevelUp.color.r, txtLevelUp.color.g, txtLevelUp.color.b, 0f);
			txtNewLevel.color = new Color(txtNewLevel.color.r, txtNewLevel.color.g, txtNewLevel.color.b, 0f);

			gameObject.SetActive(true);

			// show level
			string levelStr = level.ToString();
			txtNewLevel.text = levelStr;

			// show it
			StartPausableCoroutine(FadeInLevelUp(levelStr, DISPLAY_TIME));
		}

		IEnumerator FadeInLevelUp(string text, float delayTime)
		{
			// The background only fades to 0.9 alpha so it stays slightly see-through, while both
			// texts reach full opacity.
			yield return new WaitForSeconds(0.3f);

			float fadeInTime = 0.2f;

			LeanTween.alpha(bgImage.rectTransform, 0.9f, fadeInTime);
			LeanTween.alpha(txtLevelUp.rectTransform, 1f, fadeInTime);
			LeanTween.alpha(txtNewLevel.rectTransform, 1f, fadeInTime);

			StopAllCoroutines();
			StartPausableCoroutine(FadeoutDelayed(delayTime));
		}

		IEnumerator FadeoutDelayed(float delayTime)
		{
			// hold it for some time
			yield return new WaitForSeconds(delayTime);

			// fade out
			float fateOutTime = 0.25f;

			LeanTween.alpha(bgImage.rectTransform, 0.0f, fateOutTime);
			LeanTween.alpha(txtLevelUp.rectTransform, 0.0f, fateOutTime);
			LeanTween.alpha(txtNewLevel.rectTransform, 0.0f, fateOutTime);

			// wait for fadeout to complete
			yield return new WaitForSeconds(fateOutTime);

			// The panel is deactivated only after the full fade-out wait. With DISPLAY_TIME 4, the
			// banner disappears about 4.55 s after ShowLevelUp (0.3 + 4 + 0.25) when nothing is
			// paused.
			gameObject.SetActive(false);
		}

		public void Close()
		{
			StopAllCoroutines();
			gameObject.SetActive(false);
		}
	}
}
