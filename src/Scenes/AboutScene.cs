/*
 * Shows the credits screen with menu music. Start fills the info text from the localized
 * resources, and each of four buttons opens one fixed external page.
 */
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Scenes
{
    public class AboutScene : BaseUIScene
    {
        public Text txtInfo;

        protected override string SceneMusic
        {
            get
            {
                return "main-menu-1";
            }
        }

        /// <summary>
        /// A missing string or an unassigned text field is logged at debug level instead of
        /// stopping the scene.
        /// </summary>
        public override void Start()
        {
            base.Start();

            try
            {
                txtInfo.text = XRes.GetString("infoCreditsText");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Each button handler opens one fixed page. Any exception from the open call is logged and
        /// swallowed, so a failed open leaves the user on this screen.
        /// </summary>
        public void ButtonFacebookClick()
        {
            try
            {
                Application.OpenURL("https://www.facebook.com/samplegamepage");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }


        public void ButtonTwitterClick()
        {
            try
            {
                Application.OpenURL("https://twitter.com/SampleStudio");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        public void ButtonWebClick()
        {
            try
            {
                Application.OpenURL("https://game.example");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        public void ButtonInstagramClick()
        {
            try
            {
                Application.OpenURL("https://www.instagram.com/samplestudio");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

    }
}
