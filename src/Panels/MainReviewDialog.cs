/*
 * A three-choice dialog that records which button was pressed and announces when it has closed.
 * Show resets the result to Later, and each button stores its choice before hiding the window.
 * When the window reports that it is hidden, MainReviewDialogClosed fires, and by then
 * DialogResult already holds the choice.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine.Language;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class MainReviewDialog : BaseUIWindow
    {
        public MainReviewDialogResults DialogResult;

        public enum MainReviewDialogResults
        {
            Later,
            No,
            Yes
        };

        public override void Show()
        {
            base.Show();
            InitGUI();
        }

        public delegate void MainReviewDialogClosedDelegate();

        public event MainReviewDialogClosedDelegate MainReviewDialogClosed;

        private void InitGUI()
        {
            try
            {
                // Later stays the result if the window is hidden without any button being pressed.
                DialogResult = MainReviewDialogResults.Later;
            }
            catch (Exception ex)
            {
                Debug.LogError("Error: " + ex);
            }
        }

        public void ButtonYesClicked()
        {
            DialogResult = MainReviewDialogResults.Yes;
            Hide();
        }

        public void ButtonNoClicked()
        {
            DialogResult = MainReviewDialogResults.No;
            Hide();
        }

        public void ButtonLaterClicked()
        {
            DialogResult = MainReviewDialogResults.Later;
            Hide();
        }

        public void WindowTransitionCompleted(UnityEngine.UI.UIWindow win, UnityEngine.UI.UIWindow.VisualState state)
        {
            // Only the Hidden state raises the event, and any other transition state is ignored.
            if (state == UnityEngine.UI.UIWindow.VisualState.Hidden)
            {
                if (MainReviewDialogClosed != null)
                    MainReviewDialogClosed();
            }
        }
    }
}
