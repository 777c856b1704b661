/*
 * Edits the player's settings in a UI window. Start copies the stored values into the toggles.
 * Music, sound and language toggles act at once, but only while the dialog is open. Quality,
 * camera distance, blood and FPS limit are read back from the toggles only when the window
 * finishes hiding. At that point the settings are saved, quality settings are applied, and
 * SettingsDialogClosed is raised. The Is...Changed flags let the listener see which of those
 * values actually changed during this opening.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Engine.Input;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class SettingsDialog : BaseUIWindow
    {
#region Public Fields

        public Button btnClose;

        /// <summary>
        /// Value passed to SettingsDialogClosed; ButtonCancelClicked sets it to false.
        /// </summary>
        private bool result = false;

        public bool IsSfxChanged = false;

        public bool IsQualityChanged = false;

        public bool IsCameraDistanceChanged = false;

        public bool IsBloodChanged = false;

        public delegate void SettingsDialogClosedDelegate(bool result);

        public event SettingsDialogClosedDelegate SettingsDialogClosed;

        public Toggle chkMusic, chkSfx;

        public Toggle chkQualityLow, chkQualityMed, chkQualityHigh;

        public Toggle chkQualityAANone, chkQualityAA2X, chkQualityAA4x;

        public Toggle chkCameraNear, chkCameraDefault, chkCameraFar;

        public Toggle chkRemoveBlood;        

        public Toggle chkLimitFPS;

        public Toggle chkLanguageEnglish, chkLanguageItalian, chkLanguageFrench, chkLanguageGerman, chkLanguageSpanish,chkLanguageRussian;

        public GameObject grpLanguage;

        /// <summary>
        /// Gates the toggle handlers. Setting isOn from code fires value-changed events, and this
        /// flag stays false during InitGUI, so filling the toggles from stored settings does not
        /// restart music, reload sound effects or switch language.
        /// </summary>
        private bool isDialogOpen = false;

#endregion Public Fields

#region Unity methods

        protected override void Start()
        {
            base.Start();
            if (Application.isPlaying)
            {
                // XQContext is initialized before InitGUI reads XQContext.Settings.
                XQContext.Initialize();
                InitGUI();
            }
        }

#endregion Unity methods

#region Private methods

        private void InitGUI()
        {
            try
            {
                IsQualityChanged = false;
                IsCameraDistanceChanged = false; 
                IsBloodChanged = false;            
                chkMusic.isOn = XQContext.Settings.IsMusicOn;
                chkSfx.isOn = XQContext.Settings.IsSoundOn;
                chkQualityLow.isOn = XQContext.Settings.QualityLevel == 0;
                chkQualityMed.isOn = XQContext.Settings.QualityLevel == 1;
                chkQualityHigh.isOn = XQContext.Settings.QualityLevel == 2;
                // Camera values map as 0 default, 1 far and 2 near, matching LoadUISettings.
                chkCameraDefault.isOn = XQContext.Settings.CameraDistance == 0;
                chkCameraNear.isOn = XQContext.Settings.CameraDistance == 2;
                chkCameraFar.isOn = XQContext.Settings.CameraDistance == 1;
                chkRemoveBlood.isOn = XQContext.Settings.IsBloodDisabled;                
                chkLimitFPS.isOn = XQContext.Settings.IsFPSLimitEnabled;
                chkLanguageEnglish.isOn = XQContext.Settings.AppLanguage == "en";
                chkLanguageItalian.isOn = XQContext.Settings.AppLanguage == "it";
                chkLanguageGerman.isOn = XQContext.Settings.AppLanguage == "de";
                chkLanguageFrench.isOn = XQContext.Settings.AppLanguage == "fr";
                chkLanguageSpanish.isOn = XQContext.Settings.AppLanguage == "es";
                chkLanguageRussian.isOn = XQContext.Settings.AppLanguage == "ru";
                // The language group is hidden here, so SetFromMainMenu has to be called after
                // Start for the group to stay visible.
                SetActive(grpLanguage, false);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// The change flags are reset on every opening, so after closing they describe only this
        /// session.
        /// </summary>
        public override void Show()
        {
            base.Show();
            IsQualityChanged = false;
            IsBloodChanged = false;
            IsCameraDistanceChanged = false;
            IsSfxChanged = false;
            isDialogOpen = true;
        }

        private bool isFromMainMenu = false;

        public void SetFromMainMenu()
        {
            isFromMainMenu = true;
            SetActive(grpLanguage, true);
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            // isDialogOpen is cleared first, so a second Hidden transition does not save or raise
            // the event again.
            if (isDialogOpen && state == UIWindow.VisualState.Hidden)
            {
                isDialogOpen = false;
                SaveSettings();
                if (SettingsDialogClosed != null)
                {
                    SettingsDialogClosed(result);
                }
            }
        }

        private void SaveSettings()
        {
            try
            {
                LoadUISettings();
                XQContext.Settings.Save();
                XQContext.ApplyQualitySettings();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the quality, camera, blood and FPS toggles into the settings. A change flag is
        /// set only when the new value differs from the stored one.
        /// </summary>
        private void LoadUISettings()
        {
            int qualityLevel = XQContext.Settings.QualityLevel;
            // Low gives 0 and High gives 2; anything else, including no toggle on, gives 1.
            if (chkQualityLow.isOn)
            {
                qualityLevel = 0;
            }
            else if (chkQualityHigh.isOn)
            {
                qualityLevel = 2;
            }
            else
            {
                qualityLevel = 1;
            }

            if (qualityLevel != XQContext.Settings.QualityLevel)
            {
                XQContext.Settings.QualityLevel = qualityLevel;
                IsQualityChanged = true;
            }

            int cameraDistance = XQContext.Settings.CameraDistance;

            // Far gives 1 and Near gives 2; anything else gives the default of 0.
            if (chkCameraFar.isOn)
            {
                cameraDistance = 1;
            }
            else if (chkCameraNear.isOn)
            {
                cameraDistance = 2;
            }
            else
            {
                cameraDistance = 0;
            }

            if (cameraDistance != XQContext.Settings.CameraDistance)
            {
                XQContext.Settings.CameraDistance = cameraDistance;
                IsCameraDistanceChanged = true;
            }

            bool bloodDisabled = XQContext.Settings.IsBloodDisabled;
            XQContext.Settings.IsBloodDisabled = chkRemoveBlood.isOn;
            IsBloodChanged = bloodDisabled != XQContext.Settings.IsBloodDisabled;            
            XQContext.Settings.IsFPSLimitEnabled = chkLimitFPS.isOn;            
        }

        private void LoadLanguageUI()
        {
            // The first checked toggle in the order it, fr, de, es, ru wins, and English is used
            // when none of these is on.
            if (chkLanguageItalian.isOn)
            {
                XQContext.Settings.AppLanguage = "it";
            }
            else if (chkLanguageFrench.isOn)
            {
                XQContext.Settings.AppLanguage = "fr";
            }
            else if (chkLanguageGerman.isOn)
            {
                XQContext.Settings.AppLanguage = "de";
            }
            else if (chkLanguageSpanish.isOn)
            {
                XQContext.Settings.AppLanguage = "es";
            }
            else if (chkLanguageRussian.isOn)
            {
                XQContext.Settings.AppLanguage = "ru";
            }
            else
            {
                XQContext.Settings.AppLanguage = "en";
            }
            // CurrentCulture is kept equal to the saved language so ToggleLanguageValueChanged can
            // detect a switch by comparing it.
            XQContext.CurrentCulture = XQContext.Settings.AppLanguage;
        }

        public void ToggleMusicValueChanged(bool value)
        {
            try
            {
                if (isDialogOpen)
                {
                    XQContext.Settings.IsMusicOn = chkMusic.isOn;
                    if (!XQContext.Settings.IsMusicOn)
                    {
                        // Inside a game scene GameScene controls the music; anywhere else
                        // MusicManager does.
                        if (GameScene.Instance != null)
                        {
                            GameScene.Instance.StopGameMusic();
                        }
                        else
                        {
                            MusicManager.Instance.StopMusic();
                        }
                    }
                    else
                    {
                        if (GameScene.Instance != null)
                        {
                            GameScene.Instance.PlayCurrentMusic();
                        }
                        else
                        {
                            MusicManager.Instance.PlaySceneMusic();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void ToggleSfxValueChanged(bool value)
        {
            try
            {
                if (isDialogOpen)
                {
                    XQContext.Settings.IsSoundOn = chkSfx.isOn;
                    UIHelper.InitSceneSfx();
                    // The sound change takes effect at once and is also reported through
                    // IsSfxChanged.
                    IsSfxChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }



        public void ToggleLanguageValueChanged(bool value)
        {
            try
            {
                // Only the event for the toggle being switched on is handled, so the off event of
                // the previous language is ignored.
                if (isDialogOpen && value)
                {
                     string cultureBefore = XQContext.CurrentCulture;
                    LoadLanguageUI();
                    // Resources are reloaded only when the culture actually differs from before,
                    // or when none had been set, so choosing the current language again does
                    // nothing.
                    if (cultureBefore == null || cultureBefore != XQContext.CurrentCulture)
                    {
                        XQContext.CultureChanged();
                        UIHelper.LoadCurrentSceneLanguageResources(); 
                        LogHelper.LogDebug("Culture changed to: " + XQContext.CurrentCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void ButtonCancelClicked()
        {
            result = false;
            Hide();
        }

        #endregion Private methods
    }
}
