/*
 * Init fills the texts, hides No for an alert and sizes the window. Show resets the answer, and
 * each button stores its answer before hiding. The answer is reported only from
 * WindowTransitionCompleted, when the window reaches Hidden, so that method must receive the
 * window's transition callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// Yes/No question (or, as an alert, a single button). ConfirmDialogClosed reports the answer
    /// once the window is hidden; closing it any other way answers No.
    /// </summary>
    public class ConfirmDialog : BaseUIWindow
    {
        public delegate void ConfirmDialogClosedDelegate(ConfirmDialog dlg, bool result);
        public event ConfirmDialogClosedDelegate ConfirmDialogClosed;

        public Text txtTitle;
        public Text txtMessage;
        public Button btnNo;

        private bool result;
        /// <summary>
        /// Set by Show and cleared on the first Hidden state, so one Show raises
        /// ConfirmDialogClosed once and a hide without a Show raises nothing.
        /// </summary>
        private bool isWindowVisible;

        public void Init(string title, string message, float width, float height, bool isAlert)
        {
            SetText(txtTitle, title);
            SetText(txtMessage, message);
            SetActive(btnNo, !isAlert);
            RectTransform rect = GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.sizeDelta = new Vector2(width, height);
            }
        }

        public override void Show()
        {
            // Defaults to No, which is what any close without Yes reports.
            result = false;
            isWindowVisible = true;
            base.Show();
        }

        public void ButtonYesClicked()
        {
            result = true;
            Hide();
        }

        public void ButtonNoClicked()
        {
            result = false;
            Hide();
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            if (isWindowVisible && state == UIWindow.VisualState.Hidden)
            {
                isWindowVisible = false;
                if (ConfirmDialogClosed != null)
                {
                    ConfirmDialogClosed(this, result);
                }
            }
        }
    }
}
