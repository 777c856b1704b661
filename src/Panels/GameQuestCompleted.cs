/*
 * Shows the rewards of a completed quest in a window and offers a rewarded video that adds a bonus
 * once. ShowQuestCompleted stores the result, fills the reward rows through LoadRewards, resets
 * the video offer and opens Win. Closing goes through Hide, and WindowTransitionCompleted raises
 * WindowClosed once the window reports Hidden. The video button starts an ad through
 * AdShowRewardedVideo. HandleRewardVideoResult credits the bonus to the saved slot, adds it to
 * Result and redraws the rows. isRewardAssigned limits the bonus to one grant per shown quest.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Common.Statistics;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Controls;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GameQuestCompleted : BaseUI
    {
        public BaseUIWindow Win;

        public Transform GoldPanel;
        public Transform ArcanesPanel;
        public Transform XPPanel;
        public Text txtRewardGoldValue;
        public Text txtRewardArcanesValue;
        public Text txtRewardXpValue;
        public Transform RewardVideoPanel;
        public Text txtRewardVideo;
        public Button btnRewardVideo;

        public Button btnClose;

        private bool isRewardAssigned = false;
        public delegate void WindowClosedDelegate(XQConsts.TaskCompletedResult result);
        public event WindowClosedDelegate WindowClosed;

        /// <summary>
        /// Shared with HandleRewardVideoResult, which adds the video bonus into it, so the object
        /// passed to WindowClosed includes the bonus.
        /// </summary>
        public XQConsts.TaskCompletedResult Result;

        /// <summary>
        /// Set when the window is shown and cleared once WindowClosed is raised, so one show
        /// reports one close.
        /// </summary>
        private bool isWindowVisible = false;

        public bool IsOpen
        {
            get { return Win != null && Win.IsOpen; }
        }

        public void ShowQuestCompleted(XQConsts.TaskCompletedResult result)
        {
            try
            {
                this.Result = result;
                isWindowVisible = true;
                LoadRewards();

                // Each quest offers its own video bonus; the label goes back to the prefab's text.
                isRewardAssigned = false;
                SetActive(btnRewardVideo, true);
                SetText(txtRewardVideo, string.Empty);
                txtRewardVideo.GetComponent<ResText>().LoadLanguageResource();

                this.gameObject.SetActive(true);
                Win.Show();

                AnalyticsHelper.LogVideoRewardOffered("rewardedvideoquestcomplete", true);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error opening quest complted: " + ex);
                // Listeners still get WindowClosed when opening fails, so the caller's flow does
                // not wait on a window that never appeared.
                if (WindowClosed != null)
                {
                    // there was an error, notify the closing
                    WindowClosed(result);
                }
            }
        }

        /// <summary>
        /// Each row is shown only for a positive amount, with a plus sign and culture-dependent
        /// thousands separators. For example, 12500 gold becomes "+12,500". Also called after the
        /// video bonus to refresh the numbers.
        /// </summary>
        private void LoadRewards()
        {
            // gold
            if (Result.RewardGold > 0)
            {
                SetActive(GoldPanel, true);
                SetText(txtRewardGoldValue, "+" + Result.RewardGold.ToString("#,##0"));
            }
            else
            {
                SetActive(GoldPanel, false);
            }

            // arcanes
            if (Result.RewardArcanes > 0)
            {
                SetActive(ArcanesPanel, true);
                SetText(txtRewardArcanesValue, "+" + Result.RewardArcanes.ToString("#,##0"));
            }
            else
            {
                SetActive(ArcanesPanel, false);
            }

            // xp
            if (Result.RewardXP > 0)
            {
                SetActive(XPPanel, true);
                SetTextAndActive(txtRewardXpValue, "+" + Result.RewardXP.ToString("#,##0"));
            }
            else
            {
                SetActive(XPPanel, false);
            }
        }

        public void ButtonCloseClicked()
        {
            Hide();
        }

        public void Hide()
        {
            Win.Hide();
        }

        /// <summary>
        /// Only a transition to Hidden while the window is marked visible counts; other states are
        /// ignored.
        /// </summary>
        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            if (isWindowVisible && state == UIWindow.VisualState.Hidden)
            {
                if (WindowClosed != null)
                {
                    WindowClosed(this.Result);
                    isWindowVisible = false;
                }
            }
        }

        public void ButtonRewardVideoClicked()
        {
            try
            {
                // video reward only if never assigned before
                if (!isRewardAssigned)
                {
                    // The loading text stays on the label until HandleRewardVideoResult replaces
                    // it with the outcome.
                    SetText(txtRewardVideo, XRes.GetString("gameLoadingVideo"));
                    AdShowRewardedVideo("rewardedvideoquestcomplete");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Override of the base ad callback; the base handling runs first.
        /// </summary>
        protected override void HandleRewardVideoResult(ShowResult showResult)
        {
            try
            {
                base.HandleRewardVideoResult(showResult);

                if (!isRewardAssigned)
                {
                    // Only a finished video grants the bonus. Any other result leaves
                    // isRewardAssigned false, so the offer stays open.
                    if (showResult == ShowResult.Finished && Result != null)
                    {
                        // bonus rewards
                        int gold = Convert.ToInt32(Result.RewardGold * 0.1f);
                        int arcanes = 1;

                        // update player money
                        XQContext.Slot.PlayerGold += gold;
                        XQContext.Slot.PlayerArcanes += arcanes;
                        // The slot is saved right after the credit, so the bonus persists
                        // independently of what listeners do with Result.
                        XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);

                        // disable button and show message
                        isRewardAssigned = true;
                        SetActive(btnRewardVideo, false);
                        SetText(txtRewardVideo, XRes.GetString("gameBonusReceived"));

                        // update result statistics
                        Result.RewardGold += gold;
                        Result.RewardArcanes += arcanes;
                        LoadRewards();

                        AnalyticsHelper.LogVideoRewardCompeled(
                            "rewardedvideoquestcomplete",
                            "QUESTCOMPLETE",
                            Result.CompletedQuestId,
                            gold, arcanes);

                        if (XQContext.Slot != null && XQContext.Slot.Stats != null)
                        {
                            // Guarded separately because Stats may be null on the slot.
                            XQContext.Slot.Stats.WatchedQuestCompletedAds++;
                        }
                    }
                    else if (showResult == ShowResult.Failed)
                    {
                        // error message
                        SetText(txtRewardVideo, XRes.GetString("gameNoVideo"));
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
