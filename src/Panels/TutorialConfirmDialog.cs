/*
 * A yes/no/cancel window about the tutorial. Each Show resets DialogResult to Cancel. Each button
 * stores its choice and hides the window. Once the hide transition ends, TutorialDialogClosed is
 * raised, and listeners read DialogResult to find out what was chosen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Engine.Input;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Scenes;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class TutorialConfirmDialog : BaseUIWindow
    {
#region Public Fields

        /// <summary>
        /// Cancel is 0, so it is the default value of the enum.
        /// </summary>
        public enum TutorialDialogResults
        {
            Cancel = 0,
            No = 1,
            Yes = 2
        }

        public TutorialConfirmDialog.TutorialDialogResults DialogResult = TutorialDialogResults.Cancel;

        public delegate void TutorialDialogClosedDelegate();

        public event TutorialDialogClosedDelegate TutorialDialogClosed;

#endregion Public Fields

#region Public methods

        public override void Show()
        {
            base.Show();
            InitGUI();
        }

#endregion Public methods

#region Private methods

        private void InitGUI()
        { 
            try
            {
                // Resetting here keeps the choice from an earlier opening from carrying over;
                // closing without a button press leaves Cancel.
                DialogResult = TutorialDialogResults.Cancel;                
            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex);
            }
        }

        public void ButtonYesClicked()
        {
            DialogResult = TutorialDialogResults.Yes;
            Hide();
        }

        public void ButtonNoClicked()
        {
            DialogResult = TutorialDialogResults.No;
            Hide();
        }

        public void ButtonCancelClicked()
        {
            DialogResult = TutorialDialogResults.Cancel;
            Hide();
        }

        /// <summary>
        /// The event carries no arguments, so listeners have to read DialogResult, which the button
        /// handlers set before Hide.
        /// </summary>
        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            if (state == UIWindow.VisualState.Hidden && TutorialDialogClosed != null)
            {
                TutorialDialogClosed();                
            }
        }
        #endregion Private methods
    }
}
