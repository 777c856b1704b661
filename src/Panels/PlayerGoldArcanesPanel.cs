/*
 * Shows the player's gold and arcanes totals from the current slot and lets a tap ask for the
 * purchase dialog. UpdateCurrentGold picks one of two panel pairs depending on whether in-app
 * purchases are enabled, writes both totals, and can pulse either number. The purchase buttons
 * only raise OpenIAPDialog, true for gold and false for arcanes.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class PlayerGoldArcanesPanel : BaseUI
    {
        [Header("UI Objects")]
        public Text txtGold = null;
        public Text txtGoldNoIAP = null;
        public Text txtArcanes = null;
        public Text txtArcanesNoIAP = null;
        public GameObject playerGoldPanel = null;
        public GameObject playerGoldPanelNoIAP = null;
        public GameObject playerArcanesPanel = null;
        public GameObject playerArcanesPanelNoIAP = null;

        /// <summary>
        /// Both totals are rewritten on every call; the flags only choose which numbers pulse.
        /// Totals use group separators, so 1234567 gold reads 1,234,567 in a culture that groups
        /// with commas.
        /// </summary>
        public void UpdateCurrentGold(bool animateGold, bool animateArcanes)
        {
            if (XQContext.IsIAPEnabled())
            {
                SetActive(playerGoldPanel, true);
                SetActive(playerGoldPanelNoIAP, false);
                SetText(txtGold, XQContext.Slot.PlayerGold.ToString("#,##0"));

                SetActive(playerArcanesPanel, true);
                SetActive(playerArcanesPanelNoIAP, false);
                SetText(txtArcanes, XQContext.Slot.PlayerArcanes.ToString("#,##0"));

                if (animateGold || animateArcanes)
                {
                    // Stops any pulse still running before starting new ones, so rapid updates do
                    // not stack.
                    StopAllCoroutines();
                    if (animateGold)
                    {
                        StartCoroutine(AnimateTextPulse(txtGold));
                    }
                    if (animateArcanes)
                    {
                        StartCoroutine(AnimateTextPulse(txtArcanes));
                    }
                }
            }
            else
            {
                SetActive(playerGoldPanel, false);
                SetActive(playerGoldPanelNoIAP, true);
                SetText(txtGoldNoIAP, XQContext.Slot.PlayerGold.ToString("#,##0"));

                SetActive(playerArcanesPanel, false);
                SetActive(playerArcanesPanelNoIAP, true);
                SetText(txtArcanesNoIAP, XQContext.Slot.PlayerArcanes.ToString("#,##0"));
                if (animateGold || animateArcanes)
                {
                    StopAllCoroutines();
                    if (animateGold)
                    {
                        StartCoroutine(AnimateTextPulse(txtGoldNoIAP));
                    }
                    if (animateArcanes)
                    {
                        StartCoroutine(AnimateTextPulse(txtArcanesNoIAP));
                    }
                }
            }
        }

        /// <summary>
        /// Resets the text to unit scale, tweens it to 1.3 over 0.25 seconds, waits those 0.25
        /// seconds, then tweens back to 1 over another 0.25, about half a second in all. The reset
        /// at the start gives a known starting size if an earlier pulse was cut off. Tween errors
        /// are logged and do not end the coroutine.
        /// </summary>
        protected IEnumerator AnimateTextPulse(Text txt)
        {
           float time = 0.25f;
           float scale = 1.3f;
            try
            {
                txt.rectTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                LeanTween.scale(txt.rectTransform, new Vector3(scale, scale, scale), time);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }

            yield return new WaitForSeconds(time);

            try
            {
                LeanTween.scale(txt.rectTransform, new Vector3(1.0f, 1.0f, 1.0f), time);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        #region Events
        public delegate void OpenIAPDialogDelegate(bool isGold);
        public event OpenIAPDialogDelegate OpenIAPDialog;

        public void ButtonIAPGoldClicked()
        {
            if (OpenIAPDialog != null)
            {
                OpenIAPDialog(true);
            }
        }

        public void ButtonIAPArcanesClicked()
        {
            if (OpenIAPDialog != null)
            {
                OpenIAPDialog(false);
            }
        }
        #endregion
    }
}
