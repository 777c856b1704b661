/*
 * Builds the act selection screen from the six acts reported by QuestsHelper and opens the details
 * panel on the current act. Purchase requests from either panel go to the marketplace. Confirm
 * starts or resumes play and loads the game scene, and the hero button opens hero management in
 * hero mode.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Panels;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Scenes
{
    /// <summary>
    /// Lists the acts and selects the current one; Confirm goes on with the act in progress, or
    /// begins the act when none is in progress.
    /// </summary>
    public class ActSelectionScene : BaseUIScene
    {
        public Zenvodor.XQuestARPG1.Panels.ActListPanel listPanel;
        public Zenvodor.XQuestARPG1.Panels.ActDetailsPanel detailsPanel;

        private List<GameActInfo> acts;
        private GameActInfo currentAct;

        protected override string SceneMusic
        {
            get { return "main-menu-1"; }
        }

        /// <summary>
        /// Every canvas gets the same 0.45 scaler, whatever its name.
        /// </summary>
        protected override float GetHighRatioScaler(string canvasName)
        {
            return 0.45f;
        }

        public override void Start()
        {
            base.Start();
            LoadActs();
            InitUI();
            XQHelper.CleanupMemory();
        }

        private IEnumerator StartAutoMode()
        {
            yield return new WaitForSeconds(5f);

            gameObject.AddComponent<AutoModeMain>();
            detailsPanel_ButtonConfirmClicked(currentAct);
        }

        /// <summary>
        /// Acts 1 to 6 are fetched by number. If several report IsCurrent, the last one wins; if
        /// none does, the first act is used and a warning is logged.
        /// </summary>
        private void LoadActs()
        {
            acts = new List<GameActInfo>();
            currentAct = null;

            for (int i = 0; i < 6; i++)
            {
                GameActInfo act = QuestsHelper.GetActInfo(i + 1);
                if (act.IsCurrent)
                {
                    currentAct = act;
                }

                acts.Add(act);
            }

            if (currentAct == null)
            {
                LogHelper.LogDebug("WARNING! No current act was found, setting the first act as current.");
                currentAct = acts[0];
            }
        }

        /// <summary>
        /// Handlers are attached before the list and details panels are filled with the acts and
        /// the current act.
        /// </summary>
        private void InitUI()
        {
            listPanel.OnPurchaseItemClicked += new ActListPanel.OnPurchaseItemClickedDelegate(listPanel_OnPurchaseItemClicked);
            listPanel.LoadItems(acts);

            detailsPanel.ButtonConfirmClicked += new ActDetailsPanel.ButtonClickedDelegate(detailsPanel_ButtonConfirmClicked);
            detailsPanel.ButtonPurchaseClicked += new ActDetailsPanel.ButtonClickedDelegate(detailsPanel_ButtonPurchaseClicked);
            detailsPanel.SetCurrentItem(currentAct);
        }

        /// <summary>
        /// The chosen act is ignored; both purchase paths open the same marketplace.
        /// </summary>
        private void detailsPanel_ButtonPurchaseClicked(GameActInfo act)
        {
            OpenMarketplace();
        }        

        private void listPanel_OnPurchaseItemClicked(GameActInfo act)
        {
            OpenMarketplace();
        }

        /// <summary>
        /// Begins the chosen act when the slot has no quest in progress or plays another act, then
        /// loads the game scene at the slot's location; any failure is handled by the base class.
        /// </summary>
        private void detailsPanel_ButtonConfirmClicked(GameActInfo act)
        {
            try
            {
                // For example, with a quest in progress and the current act chosen, BeginNewAct is
                // skipped and the saved progress is kept; choosing any other act begins that act.
                if (XQContext.ActiveQuest == null || !act.IsCurrent)
                {
                    XQContext.BeginNewAct(act);
                }
                NavigateToGameScene();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        public void ButtonIAPClicked()
        {
            OpenMarketplace();
        }

        public void ButtonHeroManagementClicked()
        {
            // The mode is stored in XQContext before navigating to the management scene.
            XQContext.HeroManagementMode = XQConsts.ManagementModes.Hero;
            NavigateTo("HeroManagementScene");
        }
    }
}
