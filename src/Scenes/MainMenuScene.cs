/*
 * Start subscribes to the slot list and the dialogs, then lists the saved slots. The slot picked
 * in the list is kept and used by Load and Delete. A new game first asks about the tutorial. Yes
 * creates a slot and goes straight to the game scene, while No creates a slot and shows the class
 * picker; the chosen class then creates the hero and opens act selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Scenes
{
    /// <summary>
    /// The first scene: the game state is initialised by BaseUIScene.Awake, the saved slots are
    /// listed, and a new game, settings, About, the review prompt and the store start from here.
    /// </summary>
    public class MainMenuScene : BaseUIScene
    {
        public SavedSlotsListPanel SavedSlots;
        public TutorialConfirmDialog TutorialDialog;
        public GameObject grpHeroClass;
        public SettingsDialog Settings;
        public MainReviewDialog ReviewDialog;

        /// <summary>
        /// Set by the list's selection event. While it is null, Load and Delete do nothing.
        /// </summary>
        private SaveSlotInfo selectedSlot;

        protected override string SceneMusic
        {
            get { return "main-menu-1"; }
        }

        public override void Start()
        {
            base.Start();
            SetActive(grpHeroClass, false);
            SavedSlots.OnItemSelected += (slot, idx) => selectedSlot = slot;
            TutorialDialog.TutorialDialogClosed += TutorialDialog_Closed;
            // Closing settings reloads this scene whatever the result is.
            Settings.SettingsDialogClosed += result => NavigateTo("MainMenuScene", false);
            ReviewDialog.MainReviewDialogClosed += ReviewDialog_Closed;
            ShowSlots();
        }

        private void ShowSlots()
        {
            // Slots are reloaded from the context before listing, and the list panel gets a new
            // list that holds the same infos.
            XQContext.ReloadSlots();
            SavedSlots.SetItems(new List<SaveSlotInfo>(XQContext.Slots.SavedSlotsInfos));
            SavedSlots.SelectFirstItem();
        }

        public void ButtonLoadClicked()
        {
            if (selectedSlot != null)
            {
                XQContext.LoadSavedSlot(selectedSlot);
                // A slot saved in the tutorial resumes at its location, as a new game with the
                // tutorial starts there.
                if (XQContext.IsTutorial)
                {
                    NavigateToGameScene();
                }
                else
                {
                    NavigateTo("ActSelectionScene");
                }
            }
        }

        public void ButtonDeleteClicked()
        {
            if (selectedSlot != null)
            {
                XQContext.DeleteGameSlot(selectedSlot.SlotId);
                // If the deleted slot is the one loaded in the context, the context's slot is
                // cleared too.
                if (XQContext.Slot != null && XQContext.Slot.SlotId == selectedSlot.SlotId)
                {
                    XQContext.Slot = null;
                }
                ShowSlots();
            }
        }

        public void ButtonNewGameClicked()
        {
            TutorialDialog.Show();
        }

        private void TutorialDialog_Closed()
        {
            if (TutorialDialog.DialogResult == TutorialConfirmDialog.TutorialDialogResults.Yes)
            {
                // Any result other than Yes or No leaves the menu as it is.
                XQContext.CreateNewGameSlot(true);
                NavigateToGameScene();
            }
            else if (TutorialDialog.DialogResult == TutorialConfirmDialog.TutorialDialogResults.No)
            {
                XQContext.CreateNewGameSlot(false);
                SetActive(grpHeroClass, true);
            }
        }

        /// <summary>
        /// The class of a game without the tutorial, set up as the tutorial's end does.
        /// </summary>
        public void ButtonHeroClassClicked(XQConsts.SpellCategories heroClass)
        {
            Hero hero = XQContext.CreateNewHero();
            // Each flag is true only for its own category, so at most one of them is true.
            XQContext.InitNewHeroClass(hero, heroClass == XQConsts.SpellCategories.warrior,
                heroClass == XQConsts.SpellCategories.ranger, heroClass == XQConsts.SpellCategories.mage);
            XQContext.TutorialCompleted(hero, 0);
            NavigateTo("ActSelectionScene");
        }

        public void ButtonSettingsClicked()
        {
            Settings.SetFromMainMenu();
            Settings.Show();
        }

        public void ButtonAboutClicked()
        {
            NavigateTo("AboutScene");
        }

        public void ButtonStoreClicked()
        {
            OpenMarketplace();
        }

        public void ButtonReviewClicked()
        {
            // The request is logged before the dialog opens, and the answer is logged by its name
            // after the dialog closes.
            AnalyticsHelper.LogReviewAsked();
            ReviewDialog.Show();
        }

        private void ReviewDialog_Closed()
        {
            AnalyticsHelper.LogReviewAnwswered(ReviewDialog.DialogResult.ToString());
            if (ReviewDialog.DialogResult == MainReviewDialog.MainReviewDialogResults.Yes)
            {
                // Only a Yes opens the store page URL that the context gives.
                Application.OpenURL(XQContext.GetAppStoreUrl());
            }
        }
    }
}
