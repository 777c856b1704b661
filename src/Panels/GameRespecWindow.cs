/*
 * Offers a paid reset of the player's stats, skills or both, priced in arcanes, and reports the
 * choice when the window closes. Show resets Result to None, refreshes the gold/arcanes panel and
 * prints the three costs from LevelHelper.GetRespecCosts. Each option button checks the same costs
 * against the slot's arcanes through CheckRequirements. An affordable choice is stored in Result
 * and the window hides; WindowTransitionCompleted then raises WindowClosed with it. An
 * unaffordable choice opens a confirm dialog that can lead to the in-app purchase dialog, and a
 * completed purchase refreshes the displayed balance. No arcanes are deducted here.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controls;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;
using UnityEngine.Events;
using System;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GameRespecWindow : BaseUI
    {
        public delegate void WindowClosedDelegate(GameRespecWindow dlg, XQConsts.GameRespecResults result);
        public event WindowClosedDelegate WindowClosed;

        /// <summary>
        /// Stays None when the window closes without a choice, so listeners can tell a cancel from
        /// a respec.
        /// </summary>
        public XQConsts.GameRespecResults Result = XQConsts.GameRespecResults.None;

        public BaseUIWindow Win;
        private bool isWindowVisible = false;

        // player arcanes
        private PlayerGoldArcanesPanel playerGoldArcanesPanel;

        public Text txtCostStats;
        public Text txtCostSkills;
        public Text txtCostStatsAndSkills;

        public bool IsOpen
        {
            get { return Win != null && Win.IsOpen; }
        }

        #region Initialization

        /// <summary>
        /// Subscribes to the panel's OpenIAPDialog event so its requests open the store through
        /// PlayerGoldArcanesPanel_OpenIAPDialog. Show looks the panel up again but does not
        /// subscribe a second time.
        /// </summary>
        private void Awake()
        {
            // gold/arcanes panel
            playerGoldArcanesPanel = this.GetComponentInChildren<PlayerGoldArcanesPanel>();
            if (playerGoldArcanesPanel != null)
            {
                playerGoldArcanesPanel.OpenIAPDialog += PlayerGoldArcanesPanel_OpenIAPDialog;
            }
        }

        public void Show()
        {
            try
            {
                // default result
                Result = XQConsts.GameRespecResults.None;
                isWindowVisible = true;

                // update current gold/arcanes
                playerGoldArcanesPanel = this.GetComponentInChildren<PlayerGoldArcanesPanel>();
                if (playerGoldArcanesPanel != null)
                {
                    playerGoldArcanesPanel.UpdateCurrentGold(false, false);
                }

                LoadRespecCosts();

                this.gameObject.SetActive(true);
                Win.Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error opening dialog: " + ex);
                if (WindowClosed != null)
                {
                    // there was an error, return the default result
                    WindowClosed(this, Result);
                }
            }
        }

		/// <summary>
		/// A cost of zero or less shows the localized free text instead of a number. For example,
		/// costs 0, 5 and 8 display as free, 5 and 8.
		/// </summary>
		private void LoadRespecCosts()
        {
			int statsCost = 0;
			int skillsCost = 0;
			int bothCost = 0;

			LevelHelper.GetRespecCosts(out statsCost, out skillsCost, out bothCost);

			string strFree = XRes.GetString("gameFree");
            SetText(this.txtCostStats, statsCost > 0 ? statsCost.ToString() : strFree);
            SetText(this.txtCostSkills, skillsCost > 0 ? skillsCost.ToString() : strFree);
            SetText(this.txtCostStatsAndSkills, bothCost > 0 ? bothCost.ToString() : strFree);
        }

        #endregion

        public void Hide()
        {
            Win.Hide();
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            // isWindowVisible is cleared after raising the event, so later Hidden transitions do
            // not report again.
            if (isWindowVisible && state == UIWindow.VisualState.Hidden)
            {
                if (WindowClosed != null)
                {
                    WindowClosed(this, this.Result);
                    isWindowVisible = false;
                }
            }
        }

        public void ButtonCloseClicked()
        {
            Hide();
        }

        /// <summary>
        /// The three option handlers differ only in the value they check and store.
        /// </summary>
        public void RespecStatsClicked()
        {
            if (CheckRequirements(XQConsts.GameRespecResults.Stats))
            {
                this.Result = XQConsts.GameRespecResults.Stats;
                Hide();
            }
        }

        public void RespecSkillsClicked()
        {
            if (CheckRequirements(XQConsts.GameRespecResults.Skills))
            {
                this.Result = XQConsts.GameRespecResults.Skills;
                Hide();
            }
        }

        public void RespecStatsAndSkillsClicked()
        {
            if (CheckRequirements(XQConsts.GameRespecResults.StatsAndSkills))
            {
                this.Result = XQConsts.GameRespecResults.StatsAndSkills;
                Hide();
            }
        }

        /// <summary>
        /// Costs are fetched again rather than reused from LoadRespecCosts. The test is strictly
        /// less-than, so a balance equal to the cost passes. For example, 3 arcanes against a stats
        /// cost of 5 opens the purchase prompt and returns false. An exception is logged and also
        /// returns false, which blocks the respec.
        /// </summary>
        private bool CheckRequirements(XQConsts.GameRespecResults result)
        {
            try
            {
				int statsCost = 0;
				int skillsCost = 0;
				int bothCost = 0;

				LevelHelper.GetRespecCosts(out statsCost, out skillsCost, out bothCost);

				if ((result == XQConsts.GameRespecResults.Stats && XQContext.Slot.PlayerArcanes < statsCost) ||
					 (result == XQConsts.GameRespecResults.Skills && XQContext.Slot.PlayerArcanes < skillsCost) ||
					 (result == XQConsts.GameRespecResults.StatsAndSkills && XQContext.Slot.PlayerArcanes < bothCost))
				{
					// no arcanes available, ask for IAP
					var strMsg = XRes.GetString("gamenoarcanes");

					var confirmIapDlg =
						GameScene.Instance.CreateConfirmDialog(
						XRes.GetString("stdDialogTitle"),
						strMsg,
						BaseUIScene.ConfirmDialogSizes.Medium, true);

					// The handler opens the store on confirm and destroys the confirm dialog in
					// its finally block, whatever the answer.
					confirmIapDlg.ConfirmDialogClosed += ConfirmIapDlg_ConfirmDialogClosed;
					confirmIapDlg.Show();

					return false;
				}

				return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }

            return false;
        }
		protected void ConfirmIapDlg_ConfirmDialogClosed(ConfirmDialog dlg, bool result)
		{
			try
			{
				if (result)
				{
					// show the IAP dialog
					PlayerGoldArcanesPanel_OpenIAPDialog(false);
				}
			}
			catch (Exception ex)
			{
				// handle the exception
				GameScene.Instance.HandleException(ex, null, true);
			}
			finally
			{
				// destroy current dialog
				GameScene.Instance.DestroyConfirmDialog();
			}
		}
        /// <summary>
        /// Opens the store with MarketplaceDlg_OnMarketplaceItemPurchased as the purchase callback.
        /// Both the balance panel event and the confirm dialog route through here.
        /// </summary>
        private void PlayerGoldArcanesPanel_OpenIAPDialog(bool isGold)
        {
            try
            {
                GameScene.Instance.OpenIAPDialog(MarketplaceDlg_OnMarketplaceItemPurchased);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        protected void MarketplaceDlg_OnMarketplaceItemPurchased()
        {
            try
            {
                // show message
                GameScene.Instance.ShowIAPTransactionCompletedMessage();

                // update current gold/arcanes
                if (playerGoldArcanesPanel != null)
                {
                    // Only the balance is refreshed after a purchase; the player has to pick the
                    // respec option again.
                    playerGoldArcanesPanel.UpdateCurrentGold(true, true);
                }
            }
            catch (Exception ex)
            {
                GameScene.Instance.HandleException(ex);
            }
        }
    }
}
