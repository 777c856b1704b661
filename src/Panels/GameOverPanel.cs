/*
 * The game-over screen, which reports the player's choice through parameterless events the caller
 * subscribes to. ShowGameOver fills the title, the message (falling back to "gameOverDefault") and
 * the revive cost in arcanes. It then picks which buttons are visible from the side-quest and
 * tutorial state and shows Win. Each button handler acts only while Win is open and the event has
 * a subscriber. Revive first compares the player's arcanes with the cost and, when they fall
 * short, offers a confirm dialog that can open the in-app purchase dialog. The child gold and
 * arcanes panel is refreshed on show and after a purchase.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using System;
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Common;
    using Zenvodor.XQuestARPG1.Engine;
    using Zenvodor.XQuestARPG1.Engine.Language;
    using Zenvodor.XQuestARPG1.Items;
    using Zenvodor.XQuestARPG1.Items.Base;
    using Zenvodor.XQuestARPG1.Utilities;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using UnityEngine;
    using UnityEngine.UI;

    public class GameOverPanel : BaseUI
    {
        /// <summary>
        /// Found among the children, and may be null. Every use is null-checked.
        /// </summary>
        PlayerGoldArcanesPanel playerGoldArcanesPanel;

        public BaseUIWindow Win;

        public Text txtTitle;
        public Text txtSubtitle;
        public Text txtReviveArcanesCost;

        public Button btnReviveHero;
        public Button btnReloadLastSave;
        public Button btnRestartQuest;
        public Button btnAbandonQuest;
        public Button btnExitGame;

        public event System.Action ReviveHeroClicked;
        public event System.Action ReloadLastSaveClicked;
        public event System.Action RestartQuestClicked;
        public event System.Action AbandonQuestClicked;
        public event System.Action ExitGameClicked;

        public bool IsOpen
        {
            get
            {
                return this.Win != null && this.Win.IsOpen;
            }
        }

        private void Awake()
        {
            // Awake subscribes to the child panel's OpenIAPDialog, so the purchase dialog can be
            // opened from the balance display. When no child panel exists, nothing is subscribed.
            this.playerGoldArcanesPanel = GetComponentInChildren<PlayerGoldArcanesPanel>();
            if (this.playerGoldArcanesPanel != null)
            {
                this.playerGoldArcanesPanel.OpenIAPDialog += PlayerGoldArcanesPanel_OpenIAPDialog;
            }
        }

        public void ShowGameOver(string gameOverMessage, bool allowReviveHero)
        {
            // The lookup is repeated so the field points at the current child panel. Here only the
            // balances are refreshed, without animation.
            this.playerGoldArcanesPanel = GetComponentInChildren<PlayerGoldArcanesPanel>();
            if (this.playerGoldArcanesPanel != null)
            {
                this.playerGoldArcanesPanel.UpdateCurrentGold(false, false);
            }

            SetTextAndActive(this.txtTitle, XRes.GetString("gameOverTitle"));

            // A null or empty message falls back to the default game-over text.
            if (string.IsNullOrEmpty(gameOverMessage))
                gameOverMessage = XRes.GetString("gameOverDefault");

            SetTextAndActive(this.txtSubtitle, gameOverMessage);
            // The cost uses group separators, so 1500 shows as "1,500" under a culture with comma
            // grouping.
            SetText(this.txtReviveArcanesCost, XQContext.GetReviveArcanesCost().ToString("#,##0"));

            // During a side quest, revive, reload and abandon are shown and restart is hidden, and
            // allowReviveHero is not consulted. Otherwise, revive needs allowReviveHero and a
            // non-tutorial game, restart is hidden in the tutorial, and abandon is hidden. The
            // exit button is not changed here and keeps its current state.
            if (XQContext.IsPlayingSideQuest())
            {
                SetActive(this.btnReviveHero, true);
                SetActive(this.btnReloadLastSave, true);
                SetActive(this.btnRestartQuest, false);
                SetActive(this.btnAbandonQuest, true);
            }
            else
            {
                SetActive(this.btnReviveHero, allowReviveHero && !XQContext.IsTutorial);
                SetActive(this.btnReloadLastSave, true);
                SetActive(this.btnRestartQuest, !XQContext.IsTutorial);
                SetActive(this.btnAbandonQuest, false);
            }

            gameObject.SetActive(true);
            Win.Show();
        }

        #region Event Handlers

        public void ButtonReloadLastSaveClicked()
        {
            // Clicks are ignored when Win is not open or nobody listens to the event.
            if (this.ReloadLastSaveClicked != null && this.IsOpen)
                this.ReloadLastSaveClicked();
        }

        public void ButtonRestartQuestClicked()
        {
            if (this.RestartQuestClicked != null && this.IsOpen)
                this.RestartQuestClicked();
        }

        public void ButtonAbandonQuestClicked()
        {
            if (this.AbandonQuestClicked != null && this.IsOpen)
                this.AbandonQuestClicked();
        }

        public void ButtonExitGameClicked()
        {
            if (this.ExitGameClicked != null && this.IsOpen)
                this.ExitGameClicked();
        }

        public void ButtonReviveHeroClicked()
        {
            try
            {
                if (this.ReviveHeroClicked != null && this.IsOpen)
                {
                    int arcanesCost = XQContext.GetReviveArcanesCost();
                    // With a cost of 50 and 30 arcanes, the player sees the confirm dialog and
                    // ReviveHeroClicked is not raised. The player has to press revive again after
                    // buying.
                    if (XQContext.Slot.PlayerArcanes < arcanesCost)
                    {
                        string confirmMsg = Zenvodor.XQuestARPG1.Engine.Language.XRes.GetString("gamenoarcanes");
                        ConfirmDialog confirmIapDlg = GameScene.Instance.CreateConfirmDialog(
                            XRes.GetString("stdDialogTitle"),
                            confirmMsg,
                            BaseUIScene.ConfirmDialogSizes.Medium,
                            true);

                        // The close handler is subscribed before Show, so the dialog's result is
                        // always delivered here.
                        confirmIapDlg.ConfirmDialogClosed += ConfirmIapDlg_ConfirmDialogClosed;
                        confirmIapDlg.Show();
                    }
                    else
                    { 
                        this.ReviveHeroClicked();
                    }
                }
            }
            catch (Exception exc)
            {
                // Errors in the revive path are logged at debug level and not rethrown.
                LogHelper.LogDebug("Error: " + exc);
            }
        }

        #endregion

        public void Hide()
        {
            Win.Hide();
        }

        protected void ConfirmIapDlg_ConfirmDialogClosed(ConfirmDialog dlg, bool result)
        {
            try
            {
                // Only a positive answer opens the purchase dialog. A declined dialog just closes.
                if (result)
                    PlayerGoldArcanesPanel_OpenIAPDialog(false);
            }
            catch (Exception exc)
            {
                GameScene.Instance.HandleException(exc, null, true);
            }
            finally
            {
                // The confirm dialog is destroyed whether the player accepted, declined or the
                // purchase dialog failed to open.
                GameScene.Instance.DestroyConfirmDialog();
            }
        }

        private void PlayerGoldArcanesPanel_OpenIAPDialog(bool isGold)
        {
            try
            {
                // The purchase dialog only opens while the game-over window is open.
                if (this.IsOpen)
                {
                    GameScene.Instance.OpenIAPDialog(MarketplaceDlg_OnMarketplaceItemPurchased);
                }
            }
            catch (Exception exc)
            {
                LogHelper.LogDebug("Error: " + exc);
            }
        }

        protected void MarketplaceDlg_OnMarketplaceItemPurchased()
        {
            try
            {
                GameScene.Instance.ShowIAPTransactionCompletedMessage();
                // After a purchase, both balances animate so the player sees the new amounts.
                UpdateCurrentGold(true, true);
            }
            catch (Exception exc)
            {
                GameScene.Instance.HandleException(exc);
            }
        }

        public void UpdateCurrentGold(bool animateGold, bool animateArcanes)
        {
            if (playerGoldArcanesPanel != null)
            {
                playerGoldArcanesPanel.UpdateCurrentGold(animateGold, animateArcanes);
            }
        }
    }
}
