using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Engine.UI
{
    public static class FaderHelper
    {
        /// <summary>
        /// A new overlay canvas above every game canvas, holding a transparent black image that
        /// covers the screen.
        /// </summary>
        public static SceneFader GetSimpleFader(GameObject parent)
        {
            GameObject go = new GameObject("SimpleFader");
            go.transform.SetParent(parent.transform, false);
            Canvas canvas = go.AddComponent<Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            canvas.sortingOrder = 2000;

            Image overlay = go.AddComponent<Image>();
            overlay.color = new Color(0f, 0f, 0f, 0f);

            SceneFader fader = go.AddComponent<SceneFader>();
            fader.Overlay = overlay;
            return fader;
        }
    }
}
