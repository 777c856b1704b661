/*
 * Lists the mercenary quests that are currently enabled and lets the player accept one. Show
 * reloads the list from QuestsHelper and selects the first entry before calling the base Show.
 * Selecting a row fills the details panel, and the accept button hands the quest to the game scene
 * and hides the window. The isWindowVisible flag, set in Show and cleared on the first Hidden
 * transition, makes MercenaryBoardWindowClosed fire once per Show.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Engine;
    using Zenvodor.XQuestARPG1.Engine.Stats;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using Zenvodor.XQuestARPG1.Utilities;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class GameMercenaryWindow : BaseUIWindow
    {
        List<MercenaryQuestInfo> quests;
        public MercenaryQuestListPanel listPanel;
        public MercenaryQuestDetailsPanel detailsPanel;
        /// <summary>
        /// Set by Show and cleared when a Hidden transition is handled. Hidden notifications
        /// arriving while it is false are ignored.
        /// </summary>
        bool isWindowVisible;

        public GameMercenaryWindow()
        {
        }

        public event MercenaryBoardWindowClosedDelegate MercenaryBoardWindowClosed;

        protected override void Awake()
        {
            base.Awake();

            if (Application.isPlaying)
            {
                // Event wiring only happens in play mode, not when Awake runs in the editor.
                InitGUI();
            }
        }

        private void InitGUI()
        {
            listPanel.OnItemSelected += new MercenaryQuestListPanel.OnItemSelectedDelegate(ListPanel_OnItemSelected);
            detailsPanel.ButtonAcceptClicked += new MercenaryQuestDetailsPanel.ButtonAcceptClickedDelegate(DetailsPanel_ButtonAcceptClicked);

            // The details panel stays empty (null item, index 0) until the list selects a row.
            detailsPanel.SetCurrentItem(null, 0);
        }

        public override void Show()
        {
            // The quest list is refreshed on every Show and before base.Show, so it reflects
            // quests enabled since the last opening.
            LoadItems();
            isWindowVisible = true;
            base.Show();
        }

        public void LoadItems()
        {
            try
            {
                this.quests = QuestsHelper.GetEnabledMercenaryQuests();
                listPanel.SetItems(this.quests);
                listPanel.SelectFirstItem();
            }
            catch (Exception exc)
            {
                // Load failures are only logged, leaving the list with whatever it last received.
                LogHelper.LogException(exc);
            }
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            // The flag is cleared even when nobody subscribes, so a later Hidden notification
            // without another Show does not raise the event.
            if (this.isWindowVisible && state == UIWindow.VisualState.Hidden)
            {
                if (MercenaryBoardWindowClosed != null)
                    MercenaryBoardWindowClosed(this);
                isWindowVisible = false;
            }
        }

        private void ListPanel_OnItemSelected(MercenaryQuestInfo item, int itemIdx)
        {
            try
            {
                detailsPanel.SetCurrentItem(item, itemIdx);
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc);
            }
        }

        private void DetailsPanel_ButtonAcceptClicked(MercenaryQuestInfo item, int itemIdx)
        {
            try
            {
                GameScene.Instance.MercenaryQuestAccepted(item);
                // Hide runs only after MercenaryQuestAccepted returns. If that call throws, the
                // window stays open and the scene handles the exception.
                Hide();
            }
            catch (Exception exc)
            {
                GameScene.Instance.HandleException(exc);
            }
        }

        public delegate void MercenaryBoardWindowClosedDelegate(GameMercenaryWindow dlg);
    }

}
