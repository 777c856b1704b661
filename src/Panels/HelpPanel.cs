/*
 * Steps through a sequence of help pages, each held as a named child of this panel. Show stores
 * the codes and opens the window on the first page. Each HelpClicked hides the current page and
 * shows the next one. After the last page, or when a page name is not found, Close hides the
 * window and destroys the panel's object, so each panel instance serves only one sequence.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HelpPanel : BaseUI
    {
        public BaseUIWindow Win;

        public bool IsOpen
        {
            get
            {
                return Win != null && Win.IsOpen;
            }
        }

        private string[] helpCodes;
        private int helpIdx;
        private GameObject currentPanel;

        private void Awake()
        {

        }

        /// <summary>
        /// helpCodes must hold at least one code, since index 0 is read at once.
        /// </summary>
        public void Show(string[] helpCodes)
        {
            this.helpCodes = helpCodes;
            helpIdx = 0;
            gameObject.SetActive(true);
            Win.gameObject.SetActive(true);
            Win.Show();
            ShowCurrentHelp();
        }

        private void ShowCurrentHelp()
        {
            var helpCode = helpCodes[helpIdx];
            // The code is the name of the child object that holds that page.
            currentPanel = gameObject.FindByName(helpCode);

            if (currentPanel != null)
            {
                currentPanel.SetActive(true);
            }
            else
            {
                LogHelper.LogDebug("CANNOT FIND HELP PANEL: " + helpCode);
                Close();
            }
        }

        public void HelpClicked()
        {
            try
            {
                DeactivateCurrentPanel();

                helpIdx++;
                if (helpIdx < helpCodes.Length)
                {
                    ShowCurrentHelp();
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("HELP ERROR: " + ex);
            }
        }

        private void DeactivateCurrentPanel()
        {
            if (currentPanel != null)
                currentPanel.SetActive(false);
        }

        /// <summary>
        /// Destroy runs 0.3 seconds after Hide is called, and exceptions from either step are
        /// logged rather than thrown.
        /// </summary>
        private void Close()
        {
            try
            {
                Win.Hide();
                StartCoroutine(DestroyDelayed());
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("HELP ERROR: " + ex);
            }
        }

        IEnumerator DestroyDelayed()
        {
            yield return new WaitForSeconds(0.3f);
            Destroy(gameObject);
        }
    }
}
