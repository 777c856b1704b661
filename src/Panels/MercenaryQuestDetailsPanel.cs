/*
 * Shows one mercenary quest offer: its title, a description taken from its first task, and the
 * gold and XP reward for the current hero. A null quest hides the panel; the accept button hands
 * the stored quest and index to listeners through ButtonAcceptClicked.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class MercenaryQuestDetailsPanel : BaseUI
    {
        [HideInInspector]
        public MercenaryQuestInfo Item = null;
        [HideInInspector]
        public int ItemIdx = 0;

        [Header("UI Objects")]
        public Text txtQuestTitle = null;
        public Text txtQuestDescription = null;
        public Text txtRewardGold = null;
        public Text txtRewardXp = null;
        public Button btnAccept = null;

        #region Events
        /// <summary>
        /// Stores the quest and index before filling the view, so accept reports them even if
        /// filling fails; any exception is logged.
        /// </summary>
        public void SetCurrentItem(MercenaryQuestInfo item, int itemIdx)
        {
            try
            {
                this.Item = item;
                this.ItemIdx = itemIdx;
                if (item != null)
                {
                    gameObject.SetActive(true);
                    SetText(txtQuestTitle, item.Info.QuestTitle);
                    // Only the first line of the first task is used as the description; when that
                    // task has no lines the description text keeps whatever it showed before and a
                    // warning is logged.
                    if (item.Info.Tasks[0].Lines.Count > 0)
                    {
                        SetText(txtQuestDescription, item.Info.Tasks[0].Lines[0].LineText);
                    }
                    else
                    {
                        LogHelper.LogDebug("WARNING! You did not put the task dialogue line, used as description for mercenary quest.");
                    }

                    // The reward array holds XP at index 0 and gold at index 1. It is computed for
                    // the current hero.
                    long[] rewardQuest = QuestsHelper.GetMercenaryQuestReward(XQContext.Hero, this.Item);
                    // Both values use group separators, so a reward of 1500 reads 1,500 in a
                    // culture that groups with commas.
                    SetText(txtRewardGold, rewardQuest[1].ToString("#,##0"));
                    SetText(txtRewardXp, rewardQuest[0].ToString("#,##0"));
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// On button accept
        /// </summary>
        public void BtnAcceptClicked()
        {
            // Raised with the quest and index from the last SetCurrentItem call; with no listener
            // the click does nothing.
            if (ButtonAcceptClicked != null)
            {
                ButtonAcceptClicked(this.Item, this.ItemIdx);
            }
        }
        #endregion

        #region Delegates
        public delegate void ButtonAcceptClickedDelegate(MercenaryQuestInfo item, int itemIdx);
        public event ButtonAcceptClickedDelegate ButtonAcceptClicked;
        #endregion
    }
}
