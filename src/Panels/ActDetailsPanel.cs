/*
 * Shows the details of one act: a title made from a looked-up label and the act number, the act
 * description, and either the quest counts with a confirm or purchase button or the not-available
 * panel. SetCurrentItem stores the act, and both button handlers raise their events with that
 * stored act, so SetCurrentItem has to run before a click for listeners to get an act. An
 * exception inside SetCurrentItem is logged, not rethrown; with a null act, Act is set to null
 * before the first text fails, so the panel keeps its old texts.
 */
using System;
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
    public class ActDetailsPanel : BaseUI
    {
        /// <summary>
        /// Both events use this signature and pass along the act last given to SetCurrentItem.
        /// </summary>
        public delegate void ButtonClickedDelegate(GameActInfo act);
        public event ButtonClickedDelegate ButtonConfirmClicked;
        public event ButtonClickedDelegate ButtonPurchaseClicked;

        [HideInInspector]
        public GameActInfo Act;
        public Transform pnlNotAvailable;
        public Text txtTitle;
        public Text txtSubtitle;
        public Text txtPlayTime;
        public Text txtPrimaryQuests;
        public Text txtSideQuests;
        public Text txtMercQuests;
        public Text txtFightQuests;
        public Button btnConfirm;
        public Button btnPurchase;

        public void SetCurrentItem(GameActInfo act)
        {
            try
            {
                this.Act = act;
                SetText(txtTitle, XRes.GetString("actselectAct") + " " + act.Number);
                SetText(txtSubtitle, act.Description);
                if (!act.IsNotAvailableInGame)
                {
                    // Confirm appears only for enabled acts and purchase only for disabled ones,
                    // so exactly one of the two buttons is visible.
                    SetActive(btnConfirm, act.IsEnabled);
                    SetActive(btnPurchase, !act.IsEnabled);
                    SetActive(pnlNotAvailable, false);
                    SetActive(txtPrimaryQuests, true);
                    SetActive(txtSideQuests, true);
                    SetActive(txtMercQuests, true);
                    SetActive(txtFightQuests, true);
                    // Each count is the size of the act's id list; for example, four primary quest
                    // ids show as the label followed by ": 4".
                    var cntPrimary = act.PrimaryQuestIds.Count;
                    var cntSide = act.SideQuestIds.Count;
                    var cntMerc = act.MercenaryQuestIds.Count;
                    var cntFights = act.FightQuestIds.Count;
                    SetText(txtPrimaryQuests, XRes.GetString("actselectPrimaryQuests") + ": " + cntPrimary);
                    SetText(txtSideQuests, XRes.GetString("actselectSideQuests") + ": " + cntSide);
                    SetText(txtMercQuests, XRes.GetString("actselectMercTasks") + ": " + cntMerc);
                    SetText(txtFightQuests, XRes.GetString("actselectFights") + ": " +  cntFights);
                }
                else
                {
                    // The quest count texts are hidden here; the other branch shows them again
                    // when this panel is reused for an available act.
                    SetActive(pnlNotAvailable, true);
                    // Both buttons are hidden, so this panel offers no way to confirm or buy an
                    // act that is not available.
                    SetActive(btnConfirm, false);
                    SetActive(btnPurchase, false);
                    SetActive(txtPrimaryQuests, false);
                    SetActive(txtSideQuests, false);
                    SetActive(txtMercQuests, false);
                    SetActive(txtFightQuests, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void BtnConfirmClicked()
        {
            // The event is null while it has no subscribers, so a click does nothing in that case.
            if (this.ButtonConfirmClicked != null)
                this.ButtonConfirmClicked(this.Act);
        }

        public void BtnPurchaseClicked()
        {
            if (this.ButtonPurchaseClicked != null)
                this.ButtonPurchaseClicked(this.Act);
        }
    }
}
