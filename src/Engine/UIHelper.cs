using System;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Engine
{
    public static class UIHelper
    {
        private const float DISABLED_ALPHA = 0.4f;

        /// <summary>
        /// Applies the sound setting to the sound sources of a UI object (button clicks and the
        /// like); safe to call again after each change.
        /// </summary>
        public static void InitComponentSfx(GameObject go)
        {
            if (go != null)
            {
                bool isMuted = XQContext.Settings == null || !XQContext.Settings.IsSoundOn;
                foreach (AudioSource source in go.GetComponentsInChildren<AudioSource>(true))
                {
                    source.mute = isMuted;
                }
            }
        }

        /// <summary>
        /// Without an object, the scene loaded now. Music plays from outside the scene object and
        /// follows its own setting.
        /// </summary>
        public static void InitSceneSfx(GameObject go = null)
        {
            if (go == null && BaseUIScene.Current != null)
            {
                go = BaseUIScene.Current.gameObject;
            }
            InitComponentSfx(go);
        }

        /// <summary>
        /// Reloads every localized text of the scene after a language change.
        /// </summary>
        public static void LoadCurrentSceneLanguageResources()
        {
            if (BaseUIScene.Current != null)
            {
                foreach (ResText resText in BaseUIScene.Current.GetComponentsInChildren<ResText>(true))
                {
                    resText.LoadLanguageResource();
                }
            }
        }

        public static void DestroyChildren(Transform parent)
        {
            for (int i = parent.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(parent.GetChild(i).gameObject);
            }
        }

        public static void SetButtonText(Button button, string text)
        {
            Text txt = button != null ? button.GetComponentInChildren<Text>(true) : null;
            if (txt != null)
            {
                txt.text = text;
            }
        }

        /// <summary>
        /// A disabled touch button is drawn faded; the panel decides whether its press counts.
        /// </summary>
        public static void SetDisabled(TouchButton button, bool disabled)
        {
            if (button != null)
            {
                foreach (Graphic graphic in button.GetComponentsInChildren<Graphic>(true))
                {
                    Color c = graphic.color;
                    c.a = disabled ? DISABLED_ALPHA : 1f;
                    graphic.color = c;
                }
            }
        }

        /// <summary>
        /// Hours and minutes, e.g. "12h 05m".
        /// </summary>
        public static string GetPlayTimeString(long ticks)
        {
            TimeSpan time = TimeSpan.FromTicks(ticks);
            return string.Format("{0}h {1:00}m", (int)time.TotalHours, time.Minutes);
        }

        public static string FormatString(string format, params object[] args)
        {
            return XQHelper.FormatString(format, args);
        }
    }
}
