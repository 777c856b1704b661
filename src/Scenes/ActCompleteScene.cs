/*
 * Shows the summary screen after an act ends. Start takes the act result from XQContext once,
 * fills the title and statistics from the slot's most recent completed act, and shows the act
 * rewards. A finished rewarded video adds, once, a bonus of a tenth of the act gold plus 3 arcanes
 * to the slot. It then saves the slot and redraws and animates the reward texts. Continue and Back
 * both go to the act selection scene with a promo video requested.
 */
using System;
using System.Collections;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Scenes
{
    public class ActCompleteScene : BaseUIScene
    {
        /// <summary>
        /// Taken from XQContext in InitUI and may be null. When it is null, the reward texts are
        /// left as they are and a finished video grants no bonus.
        /// </summary>
        private XQConsts.TaskCompletedResult Result;

        public Text txtTitle;
        public Text txtPrimaryQuests;
        public Text txtSideQuests;
        public Text txtMercQuests;
        public Text txtFightQuests;
        public Text txtEnemiesKilled;
        public Text txtPlayTime;
        public Text txtRewardGold;
        public Text txtRewardArcanes;
        public Text txtRewardXP;
        public Transform RewardVideoPanel;
        public Text txtRewardVideo;
        public Button btnRewardVideo;
        /// <summary>
        /// Set only when the bonus is granted. While it is false, a failed or skipped video can be
        /// tried again.
        /// </summary>
        private bool isRewardAssigned;

        protected override string SceneMusic
        {
            get { return "act-complete"; }
        }

        public override void Start()
        {
            base.Start();
            InitUI();
            XQHelper.CleanupMemory();
        }

        private IEnumerator StartAutoMode()
        {
            yield return new WaitForSeconds(5f);

            gameObject.AddComponent<AutoModeMain>();
            ButtonContinueClick();
        }

        private void InitUI()
        {
            try
            {
                // The result is cleared from the context right after it is read, so it is consumed
                // once; a later visit to this scene finds null.
                Result = XQContext.ActCompletedResult;
                XQContext.ActCompletedResult = null;

                // The last entry of CompletedActs is taken as the act just finished. With no
                // entries, the title and statistics keep whatever text they already had.
                if (XQContext.Slot.CompletedActs.Count > 0)
                {
                    CompletedActStatus act = XQContext.Slot.CompletedActs[XQContext.Slot.CompletedActs.Count - 1];
                    GameActInfo actInfo = QuestsHelper.GetActInfo(act.ActNumber);

                    SetText(txtTitle, XRes.GetString("actcompleteAct") + " " + act.ActNumber + " " + XRes.GetString("actcompleteActComplete"));
                    SetText(txtPlayTime, XRes.GetString("actcompletePlayTime") + ": " + UIHelper.GetPlayTimeString(act.TotalPlayTimeTicks));
                    // The #,##0 format groups thousands; for example, 12345 kills shows as 12,345.
                    SetText(txtEnemiesKilled, XRes.GetString("actcompleteEnemiesKilled") + ": " + act.EnemiesKilled.ToString("#,##0"));
                    // Each quest line shows the completed count over the number of ids of that
                    // quest kind, e.g. 7/9.
                    SetText(txtPrimaryQuests, XRes.GetString("actcompletePrimaryQuests") + ": " + actInfo.CompletedPrimaryQuests + "/" + actInfo.PrimaryQuestIds.Count);
                    SetText(txtSideQuests, XRes.GetString("actcompleteSideQuests") + ": " + actInfo.CompletedSideQuests + "/" + actInfo.SideQuestIds.Count);
                    SetText(txtMercQuests, XRes.GetString("actcompleteMercTasks") + ": " + actInfo.CompletedMercenaryQuests + "/" + actInfo.MercenaryQuestIds.Count);
                    SetText(txtFightQuests, XRes.GetString("actcompleteFightsWon") + ": " + actInfo.CompletedFightQuests + "/" + actInfo.FightQuestIds.Count);
                }

                LoadRewards();
                AnalyticsHelper.LogVideoRewardOffered("rewardedvideoactcomplete", true);
            }
            catch (Exception ex)
            {
                // A failure anywhere in this block goes to the base handler, so any fields after
                // the failing step stay unset.
                HandleException(ex);
            }
        }

        private void LoadRewards()
        {
            if (Result != null)
            {
                SetText(txtRewardGold, Result.ActRewardGold.ToString("#,##0"));
                SetText(txtRewardArcanes, Result.ActRewardArcanes.ToString("#,##0"));
                SetText(txtRewardXP, Result.ActRewardXP.ToString("#,##0"));
            }
        }

        /// <summary>
        /// The back action behaves exactly like Continue.
        /// </summary>
        public override void ButtonBackClicked()
        {
            ButtonContinueClick();
        }

        public void ButtonFacebookClick()
        {
            try
            {
                Application.OpenURL("https://www.facebook.com/samplegamepage");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        public void ButtonInstagramClick()
        {
            try
            {
                Application.OpenURL("https://www.instagram.com/samplestudio");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        public void ButtonTwitterClick()
        {
            try
            {
                Application.OpenURL("https://twitter.com/SampleStudio");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        public void ButtonWebClick()
        {
            try
            {
                Application.OpenURL("https://game.example");
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Sets the flag that asks the act selection scene for a promo video, then navigates there.
        /// </summary>
        public void ButtonContinueClick()
        {
            XQContext.RequestActSelectionPromoVideo = true;
            NavigateTo("ActSelectionScene");
        }

        public void ButtonRewardVideoClicked()
        {
            try
            {
                // After the bonus is granted, the button does nothing. Before that, it shows a
                // loading text and requests the video; the outcome arrives in
                // HandleRewardVideoResult.
                if (!isRewardAssigned)
                {
                    SetText(txtRewardVideo, XRes.GetString("gameLoadingVideo"));
                    AdShowRewardedVideo("rewardedvideoactcomplete");
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Only a Finished video, with a result present and no bonus granted yet, adds the bonus.
        /// </summary>
        protected override void HandleRewardVideoResult(ShowResult showResult)
        {
            try
            {
                base.HandleRewardVideoResult(showResult);

                if (!isRewardAssigned)
                {
                    if (showResult == ShowResult.Finished && Result != null)
                    {
                        // The bonus is a tenth of the act gold, rounded to an integer, plus a
                        // fixed 3 arcanes. For example, 1,250 gold gives 125. The slot is saved
                        // right after both amounts are added.
                        int gold = Convert.ToInt32(Result.ActRewardGold * 0.1f);
                        int arcanes = 3;

                        XQContext.Slot.PlayerGold += gold;
                        XQContext.Slot.PlayerArcanes += arcanes;
                        XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);

                        isRewardAssigned = true;
                        SetActive(btnRewardVideo, false);
                        SetText(txtRewardVideo, XRes.GetString("gameBonusReceived"));

                        // The bonus is also added to Result, so LoadRewards redraws totals that
                        // include it; 1,250 gold becomes 1,375.
                        Result.ActRewardGold += gold;
                        Result.ActRewardArcanes += arcanes;
                        LoadRewards();

                        StartCoroutine(AnimateTexts(txtRewardGold));
                        StartCoroutine(AnimateTexts(txtRewardArcanes));

                        AnalyticsHelper.LogVideoRewardCompeled("rewardedvideoactcomplete", "ACTCOMPLETE", Result.CompletedActNumber.ToString("00"), gold, arcanes);

                        if (XQContext.Slot != null && XQContext.Slot.Stats != null)
                        {
                            // Counts watched act-complete videos in the slot statistics when the
                            // stats object exists.
                            XQContext.Slot.Stats.WatchedActCompletedAds++;
                        }
                    }
                    else if (showResult == ShowResult.Failed)
                    {
                        // On Failed the text reports that no video is available. A Skipped result
                        // changes nothing, and the button stays usable.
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
