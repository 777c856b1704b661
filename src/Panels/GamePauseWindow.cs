/*
 * A pause menu that records the player's choice in DialogResult and reports it through
 * GamePauseWindowClosed when the window reaches the Hidden state. Show calls base.Show and then
 * InitGUI, which shows the abandon button only during a side quest and the restart button
 * otherwise. SetBaseLocation switches the exit button's label between the save-and-exit text and
 * the plain exit text. Each button handler sets its result and hides the window.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using Zenvodor.XQuestARPG1.Common;
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using Zenvodor.XQuestARPG1.Utilities;
    using System;
    using System.Text;
    using UnityEngine;
    using UnityEngine.UI;
    using Zenvodor.XQuestARPG1.Engine.Language;

    public class GamePauseWindow : BaseUIWindow
    {
        /// <summary>
        /// Set only by the button handlers. Show does not reset it, so it keeps the last choice
        /// until another button sets a new one.
        /// </summary>
        public GamePausedDialogResults DialogResult;
        public Button btnExitGame;
        public Button btnAbandonQuest;
        public Button btnRestartQuest;
        public Button btnSettings;
        public Button btnResume;
        public Text txtButtonExitGame;

        public GamePauseWindow()
        {
        }

        public event GamePauseWindowClosedDelegate GamePauseWindowClosed;

        public override void Show()
        {
            base.Show();
            // InitGUI runs on every Show, so button visibility follows the quest state at the
            // moment each opening happens.
            InitGUI();
        }

        public void SetBaseLocation(bool isBaseLocation)
        {
            try
            {
                // For example, true shows the "gameSaveExit" text and false shows "gameExitGame".
                SetText(txtButtonExitGame, 
                    isBaseLocation ? XRes.GetString("gameSaveExit") : XRes.GetString("gameExitGame"));
            }
            catch (Exception exc)
            {
                Debug.LogError("Error: " + exc);
            }
        }

        private void InitGUI()
        {
            try
            {
                // Abandon and restart are mutually exclusive: exactly one of the two buttons is
                // active.
                SetActive(btnAbandonQuest, XQContext.IsPlayingSideQuest());
                SetActive(btnRestartQuest, !XQContext.IsPlayingSideQuest());
            }
            catch (Exception exc)
            {
                Debug.LogError("Error: " + exc);
            }
        }

        #region Event Methods

        public void ButtonExitGameClicked()
        {
            this.DialogResult = GamePausedDialogResults.ExitGame;
            Hide();
        }

        public void ButtonAbandonQuestClicked()
        {
            this.DialogResult = GamePausedDialogResults.AbandonQuest;
            Hide();
        }

        public void ButtonSettingsClicked()
        {
            this.DialogResult = GamePausedDialogResults.Settings;
            Hide();
        }

        public void ButtonCloseClicked()
        {
            // Closing reports None, so the listener takes no further action.
            this.DialogResult = GamePausedDialogResults.None;
            Hide();
        }

        public void ButtonRestartQuestClicked()
        {
            this.DialogResult = GamePausedDialogResults.RestartQuest;
            Hide();
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            // There is no visibility flag here, so every Hidden notification raises the event with
            // the current DialogResult.
            if (state == UIWindow.VisualState.Hidden && GamePauseWindowClosed != null)
                GamePauseWindowClosed(this, this.DialogResult);
        }
        #endregion

        public delegate void GamePauseWindowClosedDelegate(GamePauseWindow dlg, GamePausedDialogResults result);

        public enum GamePausedDialogResults
        {
            /// <summary>
            /// None is the first member, so a new window's DialogResult defaults to None.
            /// </summary>
            None, ExitGame, AbandonQuest, Settings, RestartQuest
        }
    }

}
