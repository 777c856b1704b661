/*
 * Loads the menu scenes by name and checks their panels against XQContext state prepared
 * beforehand, then calls the handlers the buttons are wired to. Load steps two frames so the
 * scene's objects exist before they are looked up. Logged redirects Console output during an
 * action, so effects that show only as log lines can be asserted: location loads, opened URLs and
 * analytics events. Scene changes need a FrameLoop.Step after the handler before the active scene
 * name is checked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Scenes;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// The menu scenes as the player program loads them; buttons pressed as their inspector wiring calls them.
    /// </summary>
    public class MenuScenesTests
    {
        /// <summary>What the game writes to the log (Debug, OpenURL, analytics) while the action runs.</summary>
        internal static string Logged(Action action)
        {
            // Console.Out is restored in finally, so an action that throws does not leave later
            // output redirected.
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }

        internal static T Load<T>(string scene) where T : Component
        {
            SceneManager.LoadScene(scene);
            // Two frames let the scene's objects start; FindObjectOfType returns null if no object
            // of type T is found.
            FrameLoop.Run(2);
            return UnityEngine.Object.FindObjectOfType<T>();
        }

        [Fact]
        public void Act_selection_lists_six_acts_marks_the_current_one_begins_it_and_sends_a_locked_act_to_the_store()
        {
            GameStateTests.NewHero(true, false, false);
            // Act 2 is owned and begun, so act 3 is the next one to buy and acts 4 to 6 are
            // unavailable.
            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(2));

            ActSelectionScene scene = Load<ActSelectionScene>("ActSelectionScene");
            // The rows are sorted by ItemIdx so that the position-based expectations below do not
            // depend on the order in which objects are found.
            ActListItemPanel[] rows = UnityEngine.Object.FindObjectsOfType<ActListItemPanel>().OrderBy(r => r.ItemIdx).ToArray();
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, rows.Select(r => r.Act.Number));
            // The selected marker is on act 2, the purchase button is on act 3 only, and acts 4 to
            // 6 carry the not-available panel.
            Assert.Equal(new[] { false, true, false, false, false, false }, rows.Select(r => r.imgSelected.gameObject.activeSelf));
            Assert.Equal(new[] { false, false, true, false, false, false }, rows.Select(r => r.btnPurchase.gameObject.activeSelf));
            Assert.Equal(new[] { false, false, false, true, true, true }, rows.Select(r => r.pnlNotAvailable.gameObject.activeSelf));
            Assert.Equal(2, scene.detailsPanel.Act.Number);
            Assert.Equal("actselectAct 2", scene.detailsPanel.txtTitle.text);
            Assert.True(scene.detailsPanel.btnConfirm.gameObject.activeSelf);
            Assert.False(scene.detailsPanel.btnPurchase.gameObject.activeSelf);

            // Buying the locked act opens the marketplace with ActSelectionScene last on
            // ScenesStack, the scene to return to.
            rows[2].OnPurchaseButtonClick();
            FrameLoop.Step();
            Assert.Equal("MarketplaceScene", SceneManager.GetActiveScene().name);
            Assert.Equal("ActSelectionScene", XQContext.ScenesStack.Last());

            scene = Load<ActSelectionScene>("ActSelectionScene");
            // With no active quest, Confirm must start act 2 at its first primary quest.
            XQContext.Slot.ActiveQuest = null;
            scene.detailsPanel.BtnConfirmClicked();
            GameActInfo act2 = QuestsHelper.GetActInfo(2);
            Assert.Equal(act2.PrimaryQuestIds[0], XQContext.Slot.ActiveQuest.QuestId);
            // The location load appears in the log, with its id in quotes, only once a frame runs.
            Assert.Contains("'" + XQContext.LocationId + "'", Logged(FrameLoop.Step));
        }

        [Fact]
        public void Act_complete_shows_the_act_just_completed_and_its_rewards_answers_no_video_and_continues()
        {
            GameStateTests.NewHero(false, true, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            XQConsts.TaskCompletedResult result = XQContext.ActiveTaskCompleted();
            while (!result.IsActCompleted)
            {
                result = XQContext.ActiveTaskCompleted();
            }
            // The scene uses up the result on load, as the Null assertion shows.
            XQContext.ActCompletedResult = result;
            int gold = XQContext.Slot.PlayerGold;
            GameActInfo act1 = QuestsHelper.GetActInfo(1);

            ActCompleteScene scene = Load<ActCompleteScene>("ActCompleteScene");
            Assert.Null(XQContext.ActCompletedResult);
            Assert.Equal("actcompleteAct 1 actcompleteActComplete", scene.txtTitle.text);
            Assert.Equal("actcompletePrimaryQuests: " + act1.PrimaryQuestIds.Count + "/" + act1.PrimaryQuestIds.Count, scene.txtPrimaryQuests.text);
            Assert.Equal(result.ActRewardGold.ToString("#,##0"), scene.txtRewardGold.text);
            Assert.Equal(result.ActRewardXP.ToString("#,##0"), scene.txtRewardXP.text);
            Assert.Equal(result.ActRewardArcanes.ToString("#,##0"), scene.txtRewardArcanes.text);

            // With no video available, the reward text says so and gold is unchanged.
            scene.ButtonRewardVideoClicked();
            Assert.Equal("gameNoVideo", scene.txtRewardVideo.text);
            Assert.Equal(gold, XQContext.Slot.PlayerGold);

            scene.ButtonContinueClick();
            FrameLoop.Step();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
            // Continuing sets the act-selection promo video request.
            Assert.True(XQContext.RequestActSelectionPromoVideo);
        }

        /// <summary>
        /// Creates a slot with a named hero, sets up its class and completes the tutorial, which
        /// puts the hero in the saved slots list.
        /// </summary>
        private static void SavedHero(string name)
        {
            XQContext.CreateNewGameSlot(false);
            Hero hero = XQContext.CreateNewHero();
            hero.Name = name;
            XQContext.InitNewHeroClass(hero, true, false, false);
            XQContext.TutorialCompleted(hero, 0);
        }

        [Fact]
        public void The_saved_slots_list_reports_the_slot_picked_which_Load_opens_where_Confirm_goes_on_with_its_act_and_Delete_removes()
        {
            TestWorld.FreshData();
            SavedHero("Ann");
            SavedHero("Bo");
            // Bo is mid-act: a quest completed, the next one past its first task.
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            // Completes tasks until one quest is done, then one more, so the next quest is past
            // its first task.
            while (XQContext.Slot.CompletedQuests.Count == 0)
            {
                XQContext.ActiveTaskCompleted();
            }
            XQContext.ActiveTaskCompleted();
            // Snapshot of the quest, task, location and completed quest that Confirm must
            // preserve.
            object[] progress = { XQContext.ActiveQuest.QuestId, XQContext.ActiveTask.TaskId, XQContext.LocationId, XQContext.Slot.CompletedQuests.Single().QuestId };
            MainMenuScene scene = Load<MainMenuScene>("MainMenuScene");
            SavedSlotsListItem[] rows = UnityEngine.Object.FindObjectsOfType<SavedSlotsListItem>().OrderBy(r => r.ItemIdx).ToArray();
            Assert.Equal(2, rows.Length);
            // The first row is selected by default.
            Assert.True(rows[0].IsSelected);

            SavedSlotsListItem bo = rows.Single(r => r.txtHeroName.text == "Bo");
            bo.OnButtonClick();
            // Exactly one row is selected, and it is Bo's.
            Assert.Equal(new[] { true }, rows.Where(r => r.IsSelected).Select(r => r == bo));
            scene.ButtonLoadClicked();
            // Load sets the hero at once; the scene changes only on the next frame.
            Assert.Equal("Bo", XQContext.Hero.Name);
            FrameLoop.Step();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
            // Confirm goes on with the act in progress.
            UnityEngine.Object.FindObjectOfType<ActSelectionScene>().detailsPanel.BtnConfirmClicked();
            Assert.Equal(progress, new object[] { XQContext.ActiveQuest.QuestId, XQContext.ActiveTask.TaskId, XQContext.LocationId, XQContext.Slot.CompletedQuests.Single().QuestId });
            Assert.Contains("'" + progress[2] + "'", Logged(FrameLoop.Step));

            scene = Load<MainMenuScene>("MainMenuScene");
            UnityEngine.Object.FindObjectsOfType<SavedSlotsListItem>().Single(r => r.txtHeroName.text == "Bo").OnButtonClick();
            scene.ButtonDeleteClicked();
            FrameLoop.Step();
            // The deleted slot disappears both from the saved infos and from the list rows.
            Assert.Equal(new[] { "Ann" }, XQContext.Slots.SavedSlotsInfos.Select(s => s.Hero.Name));
            Assert.Equal(new[] { "Ann" }, UnityEngine.Object.FindObjectsOfType<SavedSlotsListItem>().Select(r => r.txtHeroName.text));
            // Bo was the loaded slot.
            Assert.Null(XQContext.Slot);
        }

        [Fact]
        public void The_tutorial_and_review_prompts_report_the_players_answer()
        {
            TestWorld.FreshData();
            MainMenuScene scene = Load<MainMenuScene>("MainMenuScene");
            // Cancelling the tutorial prompt must leave the very same slot object in place.
            object slot = XQContext.Slot;
            scene.ButtonNewGameClicked();
            scene.TutorialDialog.ButtonCancelClicked();
            Assert.Same(slot, XQContext.Slot);

            scene.ButtonNewGameClicked();
            // Declining the tutorial shows the class picker, and picking mage gives a Staff01
            // weapon.
            scene.TutorialDialog.ButtonNoClicked();
            Assert.False(XQContext.IsTutorial);
            Assert.True(scene.grpHeroClass.activeSelf);
            scene.ButtonHeroClassClicked(XQConsts.SpellCategories.mage);
            Assert.Equal(XQConsts.EquipCardTypes.Staff01, XQContext.Hero.Weapon.EquipmentType);
            FrameLoop.Step();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);

            scene = Load<MainMenuScene>("MainMenuScene");
            scene.ButtonNewGameClicked();
            // Accepting the tutorial goes straight to a location load.
            scene.TutorialDialog.ButtonYesClicked();
            Assert.True(XQContext.IsTutorial);
            Assert.Contains("'" + XQContext.LocationId + "'", Logged(FrameLoop.Step));
            // Loaded, the tutorial's slot resumes there too.
            scene = Load<MainMenuScene>("MainMenuScene");
            // The tutorial's slot is the row whose LocationId is A0BASE; loading it loads that
            // location.
            UnityEngine.Object.FindObjectsOfType<SavedSlotsListItem>().Single(r => r.Item.LocationId == "A0BASE").OnButtonClick();
            scene.ButtonLoadClicked();
            Assert.Contains("'A0BASE'", Logged(FrameLoop.Step));

            scene = Load<MainMenuScene>("MainMenuScene");
            string log = Logged(() =>
            {
                scene.ButtonReviewClicked();
                scene.ReviewDialog.ButtonNoClicked();
            });
            // The No answer is logged, and no URL is opened.
            Assert.Contains("ReviewAnswered {Answer=No}", log);
            Assert.DoesNotContain("OpenURL", log);
            log = Logged(() =>
            {
                scene.ButtonReviewClicked();
                scene.ReviewDialog.ButtonYesClicked();
            });
            Assert.Contains("ReviewAnswered {Answer=Yes}", log);
            // Only a Yes answer opens the app store URL.
            Assert.Contains("OpenURL: " + XQContext.GetAppStoreUrl(), log);
        }

        [Fact]
        public void Settings_toggles_load_from_the_settings_are_saved_on_close_and_switch_the_language()
        {
            TestWorld.FreshData();
            // A CameraDistance of 1 must show up as the Far camera toggle once the dialog loads.
            XQContext.Settings.CameraDistance = 1;
            MainMenuScene scene = Load<MainMenuScene>("MainMenuScene");
            SettingsDialog dlg = scene.Settings;
            Assert.Equal(new[] { true, false, true, false, true, false }, new[] { dlg.chkMusic.isOn, dlg.chkQualityLow.isOn, dlg.chkQualityHigh.isOn,
                dlg.chkCameraDefault.isOn, dlg.chkCameraFar.isOn, dlg.chkLanguageItalian.isOn });
            // The language group is hidden until the settings dialog is opened.
            Assert.False(dlg.grpLanguage.activeSelf);

            scene.ButtonSettingsClicked();
            Assert.True(dlg.grpLanguage.activeSelf);
            dlg.chkMusic.isOn = false;
            // Music changes as soon as its handler runs.
            dlg.ToggleMusicValueChanged(false);
            Assert.False(XQContext.Settings.IsMusicOn);
            dlg.chkQualityHigh.isOn = false;
            dlg.chkQualityLow.isOn = true;
            dlg.chkRemoveBlood.isOn = true;
            // Setting the quality and blood toggles alone leaves QualityLevel at 2 until the
            // dialog closes.
            Assert.Equal(2, XQContext.Settings.QualityLevel);
            dlg.chkLanguageEnglish.isOn = false;
            dlg.chkLanguageItalian.isOn = true;
            dlg.ToggleLanguageValueChanged(true);
            Assert.Equal("it", XQContext.CurrentCulture);
            // The language switch takes effect at once: strings come back in Italian.
            Assert.Equal("Errore", XRes.GetString("stdErrorTitle"));

            // Even Cancel saves: quality and blood are reported as changed, the camera is not, and
            // quality level 0 is applied.
            dlg.ButtonCancelClicked();
            Assert.True(dlg.IsQualityChanged && dlg.IsBloodChanged && !dlg.IsCameraDistanceChanged);
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            // After Restart, every setting changed in the dialog is read back, and the camera
            // distance is kept.
            TestWorld.Restart();
            Assert.Equal(0, XQContext.Settings.QualityLevel);
            Assert.Equal(1, XQContext.Settings.CameraDistance);
            Assert.False(XQContext.Settings.IsMusicOn);
            Assert.True(XQContext.Settings.IsBloodDisabled);
            Assert.Equal("it", XQContext.Settings.AppLanguage);
        }

        [Fact]
        public void About_shows_the_credits_and_logs_each_link()
        {
            TestWorld.FreshData();
            AboutScene scene = Load<AboutScene>("AboutScene");
            Assert.Equal("infoCreditsText", scene.txtInfo.text);

            string log = Logged(() =>
            {
                scene.ButtonFacebookClick();
                scene.ButtonTwitterClick();
                scene.ButtonWebClick();
                scene.ButtonInstagramClick();
            });
            // Each of the four links writes its own https OpenURL line.
            Assert.Equal(4, log.Split('\n').Count(l => l.StartsWith("OpenURL: https://")));
        }
    }
}
