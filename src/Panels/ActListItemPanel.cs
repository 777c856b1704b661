/*
 * Draws one row of the act list: title, description, and an icon loaded from Resources by act
 * number, plus a selection mark, a purchase button and completion stats for acts that are
 * available. Awake hides every optional part first, and SetCurrentItem then turns on only the
 * parts that apply to the given act. The purchase click raises an event with the row index and the
 * act that SetCurrentItem stored, so the owning list can tell which row was pressed.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class ActListItemPanel : BaseUI
    {
        public delegate void OnPurchaseButtonClickedDelegate(int itemIdx, GameActInfo act);
        public event OnPurchaseButtonClickedDelegate OnPurchaseButtonClicked;

        [HideInInspector]
        public GameActInfo Act;
        [HideInInspector]
        public int ItemIdx;
        public Text txtActTitle;
        public Text txtActSubtitle;
        public Transform pnlNotAvailable;
        public Transform pnlComplete;
        public Text txtActComplete;
        public Text txtActCompletePlayTime;
        public Text txtActCompletePrimaryQuests;
        public Text txtActCompleteSideQuests;
        public Text txtActCompleteMercQuests;
        public Text txtActCompleteFightQuests;
        public Text txtPrice;
        public Image imgAct;
        public Button btnPurchase;
        public Image imgSelected;

        private void Awake()
        {
            this.InitGUI();
        }

        private void InitGUI()
        {
            try
            {
                SetActive(pnlComplete, false);
                SetActive(pnlNotAvailable, false);
                // Everything optional starts hidden, and the unavailable branch of SetCurrentItem
                // depends on that because it only turns the not-available panel on.
                SetActive(imgSelected, false);
                SetActive(btnPurchase, false);
                SetActive(txtPrice, false);

                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void SetCurrentItem(int itemIdx, GameActInfo act)
        {
            try
            {
                this.ItemIdx = itemIdx;
                this.Act = act;
                SetText(txtActTitle, XRes.GetString("actselectAct") + " " + this.Act.Number);
                SetText(txtActSubtitle, act.Description);
                // The number is formatted with two digits, so act 3 loads "Icons/Acts/act03" and
                // act 12 loads "Icons/Acts/act12". Resources.Load returns null when no sprite
                // exists at that path, and the image is then left without a sprite.
                imgAct.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Acts/act" + this.Act.Number.ToString("00"));
                if (!act.IsNotAvailableInGame)
                {
                    // The selection mark follows IsCurrent, and the purchase button appears only
                    // while the act is not enabled.
                    SetActive(imgSelected, act.IsCurrent);
                    SetActive(btnPurchase, !act.IsEnabled);
                    SetActive(txtPrice, false);
                    // The completion panel is shown only for completed acts, and its texts are
                    // filled only in that case.
                    SetActive(pnlComplete, act.IsCompleted);
                    if (act.IsCompleted)
                    {
                        SetText(txtActCompletePlayTime, XRes.GetString("actcompletePlayTime") + ": " + UIHelper.GetPlayTimeString(act.CompletedPlayTimeTicks));
                        // Each line reads completed over total, where the total is the size of the
                        // id list; three completed quests out of five primary ids show as ": 3/5".
                        SetText(txtActCompletePrimaryQuests, XRes.GetString("actcompletePrimaryQuests") + ": " + act.CompletedPrimaryQuests + "/" + act.PrimaryQuestIds.Count);
                        SetText(txtActCompleteSideQuests, XRes.GetString("actcompleteSideQuests") + ": " + act.CompletedSideQuests + "/" + act.SideQuestIds.Count);
                        SetText(txtActCompleteMercQuests, XRes.GetString("actcompleteMercTasks") + ": " + act.CompletedMercenaryQuests + "/" + act.MercenaryQuestIds.Count);
                        SetText(txtActCompleteFightQuests, XRes.GetString("actcompleteFightsWon") + ": " + act.CompletedFightQuests + "/" + act.FightQuestIds.Count);
                    }
                    UIHelper.InitComponentSfx(this.gameObject);
                }
                else
                {
                    //disable act
                    SetActive(pnlNotAvailable, true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Sends the stored index and act to listeners, and does nothing when nobody is subscribed.
        /// </summary>
        public void OnPurchaseButtonClick()
        {
            if (OnPurchaseButtonClicked != null)
                OnPurchaseButtonClicked(ItemIdx, Act);
        }
    }
}
