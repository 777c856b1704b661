/*
 * Tests the level's windows, HUD panels, banners and controls. The constructor redirects
 * Console.Out into a StringWriter and Dispose restores it, so Errors can read what the panels log.
 * Every test checks at least once that nothing was logged, and tests that load a level first call
 * Errors to drop what loading wrote. Level loads act 3's level A3O2 through MenuScenesTests.Load,
 * while other tests build single panels with SceneManager.CreateFilled. Time is advanced with
 * FrameLoop, and buttons are pressed by calling their click handlers or through Press.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;
using static Zenvodor.XQuestARPG1.Tests.TestWorld;
using Object = UnityEngine.Object;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// The panels and windows, built as a scene builds them (SceneManager.CreateFilled, or the level's own);
    /// buttons pressed as their inspector wiring calls them.
    /// </summary>
    public class PanelTests : IDisposable
    {
        /// <summary>
        /// Keeps the original writer so Dispose can put it back after the test.
        /// </summary>
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter log = new StringWriter();

        public PanelTests()
        {
            // xUnit creates a new instance for each test, so each test starts with its own empty
            // log.
            Console.SetOut(log);
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }

        /// <summary>The errors logged since the last call: the panels catch and log their faults.</summary>
        private string[] Errors()
        {
            // Only lines starting with Error or Exception count. A trailing carriage return left
            // by the split does not affect StartsWith.
            string[] errors = log.ToString().Split('\n').Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).ToArray();
            // Clearing the buffer makes the next call report only what was logged after this one.
            log.GetStringBuilder().Clear();
            return errors;
        }

        /// <summary>A warrior in act 3 at its second quest (the mercenary board is open), in the level A3O2.</summary>
        private static GameScene Level()
        {
            GameStateTests.NewHero(true, false, false);
            // The act 3 pack is recorded as owned before act 3 is begun.
            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(3));
            XQContext.BeginPrimaryQuest("Q3_02P");
            // The slot's location is set to the level that is about to be loaded.
            XQContext.Slot.LocationId = "A3O2";
            return MenuScenesTests.Load<GameScene>("A3O2");
        }

        private static T[] Shown<T>() where T : Object
        {
            return Object.FindObjectsOfType<T>();
        }

        /// <summary>
        /// Reads the child named Fill directly under the bar. If that child is missing, Find
        /// returns null and the call throws.
        /// </summary>
        private static float Fill(GameFillableBar bar)
        {
            return bar.transform.Find("Fill").GetComponent<Image>().fillAmount;
        }

        private static void ActiveTask(string questId, string taskCode)
        {
            // Single throws if the quest has no task with that code, or more than one.
            QuestTaskInfo task = QuestsHelper.GetQuestInfo(questId).Tasks.Single(t => t.TaskCode == taskCode);
            // Sets the slot's active task directly, without going through the quest flow.
            XQContext.Slot.ActiveTask = new QuestTaskStatus { TaskId = task.Id, Info = task };
        }

        [Fact]
        public void The_mercenary_board_lists_the_contracts_shows_the_reward_that_is_paid_and_accepts_one()
        {
            GameScene scene = Level();
            Errors();
            // Passing true finds the window while it is still hidden, and Single requires exactly
            // one.
            GameMercenaryWindow board = scene.GetComponentsInChildren<GameMercenaryWindow>(true).Single();
            board.Show();
            // Rows are sorted by ItemIdx so they can be compared with the order of the
            // enabled-quest list.
            MercenaryQuestSelectablePanel[] rows = Shown<MercenaryQuestSelectablePanel>().OrderBy(r => r.ItemIdx).ToArray();
            Assert.Equal(QuestsHelper.GetEnabledMercenaryQuests().Select(q => q.QuestId), rows.Select(r => r.Item.QuestId));
            Assert.True(rows.Length > 1);
            // Opening the board selects the first row.
            Assert.Same(rows[0].Item, board.detailsPanel.Item);

            rows[1].OnButtonClick();
            MercenaryQuestInfo contract = rows[1].Item;
            Assert.Same(contract, board.detailsPanel.Item);
            Assert.Equal(contract.Info.QuestTitle, board.detailsPanel.txtQuestTitle.text);
            string gold = board.detailsPanel.txtRewardGold.text, xp = board.detailsPanel.txtRewardXp.text;

            board.detailsPanel.BtnAcceptClicked();
            Assert.False(board.IsOpen);
            Assert.Equal(contract.QuestId, XQContext.Slot.ActiveQuest.QuestId);
            // Completes tasks until a result names the completed quest. That final result carries
            // the contract's reward, which must match the text the details panel showed.
            XQConsts.TaskCompletedResult paid = XQContext.ActiveTaskCompleted();
            while (paid.CompletedQuestId == null)
            {
                paid = XQContext.ActiveTaskCompleted();
            }
            // "#,##0" adds thousands separators, so 1200 becomes "1,200".
            Assert.Equal(gold, paid.RewardGold.ToString("#,##0"));
            Assert.Equal(xp, paid.RewardXP.ToString("#,##0"));
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_bag_groups_the_items_uses_and_drops_them_in_the_level_and_a_full_bag_buys_no_more()
        {
            GameScene scene = Level();
            Errors();
            // HP is set to 10 so that using the potion shows a rise.
            XQContext.Hero.HPCurrent = 10;
            Press("Inventory");
            GameInventoryWindow bag = scene.GetComponentsInChildren<GameInventoryWindow>(true).Single();
            Assert.True(bag.IsOpen);
            ItemSelectableIconPanel[] icons = bag.GetComponentsInChildren<ItemSelectableIconPanel>();
            // Three stacks of 2, 2 and 1 items, five in all. The first stack is the HP potion,
            // which is selected.
            Assert.Equal(new[] { "2", "2", "1" }, icons.Select(i => i.txtInfo.text));
            Assert.Equal(XQConsts.ItemCardTypes.PotionHP01, bag.detailsPanel.Item.ItemType);
            // The left button uses the item. The window closes, HP rises and the bag goes from 5
            // items to 4.
            bag.detailsPanel.BtnDoubleLeftClicked();
            Assert.False(bag.IsOpen);
            Assert.True(XQContext.Hero.HPCurrent > 10);
            Assert.Equal(4, XQContext.Items.Count);

            Press("Inventory");
            bag.GetComponentsInChildren<ItemSelectableIconPanel>()[1].OnButtonClick();
            Assert.Equal(XQConsts.ItemCardTypes.PotionMP01, bag.detailsPanel.Item.ItemType);
            // The right button drops the MP potion. One frame later the bag holds 3 items in
            // stacks of 1, 1 and 1, and stays open.
            bag.detailsPanel.BtnDoubleRightClicked();
            FrameLoop.Step();
            Assert.Equal(3, XQContext.Items.Count);
            Assert.Equal(new[] { "1", "1", "1" }, bag.GetComponentsInChildren<ItemSelectableIconPanel>().Select(i => i.txtInfo.text));
            Assert.True(bag.IsOpen);

            ItemDetailsPanel details = SceneManager.CreateFilled<ItemDetailsPanel>();
            GameCardItem potion = new GameCardItem(XQConsts.ItemCardTypes.PotionHP01);
            // Adds HP potions until HasInventorySpace is false. The potion shown next is not added
            // to the bag.
            while (XQContext.Hero.HasInventorySpace())
            {
                XQContext.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            }
            details.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.MarketPurchase);
            details.SetCurrentItem(potion, 0);
            // In purchase mode, a full bag hides the buy button and shows the inventory-full text.
            Assert.False(details.btnSingle.gameObject.activeSelf);
            Assert.Equal("itemInventoryFull", details.txtItemRequirements.text);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_new_quest_window_tells_the_offer_and_the_answer_and_quest_completed_shows_each_quests_rewards()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Hero.Name = "Ann";
            QuestInfo quest = QuestsHelper.GetQuestInfo("Q1_01P");
            // Picks the first task that has dialogue lines, so the dialogue list is not empty.
            QuestTaskInfo task = quest.Tasks.First(t => t.Lines.Count > 0);
            GameNewQuestWindow offer = SceneManager.CreateFilled<GameNewQuestWindow>();
            offer.Show(quest, task);
            Assert.Equal(new[] { "gameNewQuest", quest.QuestTitle }, new[] { offer.TxtDialogTitle.text, offer.TxtQuestTitle.text });
            // Each line appears as two entries, the speaker's name followed by the line text.
            Assert.Equal(task.Lines.SelectMany(l => new[] { QuestsHelper.GetCharName(l), l.LineText }), offer.GetComponentsInChildren<QuestDialogueListItemPanel>().Select(d => d.txtContent.text));
            offer.QuestConfirmAcceptClicked();
            Assert.True(offer.IsAccepted && !offer.IsOpen);
            offer.Show(quest, task);
            // Showing the offer again and rejecting it clears IsAccepted, which the earlier accept
            // had set.
            offer.QuestConfirmRejectClicked();
            Assert.False(offer.IsAccepted);

            GameQuestCompleted done = SceneManager.CreateFilled<GameQuestCompleted>();
            // The ResText gives the label its resource code. The later Show puts gameRewardVideo
            // back after the label changed to gameNoVideo.
            done.txtRewardVideo.gameObject.AddComponent<ResText>().ResourceCode = "gameRewardVideo";
            var closed = new System.Collections.Generic.List<XQConsts.TaskCompletedResult>();
            done.WindowClosed += result => closed.Add(result);
            var first = new XQConsts.TaskCompletedResult { RewardGold = 1200, RewardXP = 300 };
            done.ShowQuestCompleted(first);
            // 1200 gold and 300 XP are shown as "+1,200" and "+300".
            Assert.Equal(new[] { "+1,200", "+300" }, new[] { done.txtRewardGoldValue.text, done.txtRewardXpValue.text });
            Assert.True(done.GoldPanel.gameObject.activeSelf && !done.ArcanesPanel.gameObject.activeSelf);
            done.ButtonRewardVideoClicked();
            Assert.Equal("gameNoVideo", done.txtRewardVideo.text);
            // No video was played, so the reward is not changed.
            Assert.Equal(1200, first.RewardGold);
            done.ButtonCloseClicked();
            // WindowClosed passes back the same result object that was shown.
            Assert.Equal(new[] { first }, closed);

            var second = new XQConsts.TaskCompletedResult { RewardArcanes = 2 };
            done.ShowQuestCompleted(second);
            // A result with only arcanes shows only the arcanes panel.
            Assert.True(done.ArcanesPanel.gameObject.activeSelf && !done.GoldPanel.gameObject.activeSelf && !done.XPPanel.gameObject.activeSelf);
            Assert.Equal("gameRewardVideo", done.txtRewardVideo.text);
            Assert.True(done.btnRewardVideo.gameObject.activeSelf);
            done.ButtonCloseClicked();
            Assert.Equal(new[] { first, second }, closed);
            Assert.Empty(Errors());
        }
        [Fact]
        public void Game_over_pause_respec_and_merchant_windows_show_their_options_and_report_the_choice()
        {
            GameScene scene = Level();
            Errors();
            // 12 arcanes is less than the revive cost of 20 shown below.
            XQContext.Slot.PlayerArcanes = 12;
            var chosen = new System.Collections.Generic.List<string>();

            GameOverPanel over = SceneManager.CreateFilled<GameOverPanel>(scene.transform);
            over.ReviveHeroClicked += () => chosen.Add("revive");
            over.RestartQuestClicked += () => chosen.Add("restart");
            over.ShowGameOver(null, true);
            Assert.Equal(new[] { "gameOverTitle", "gameOverDefault", "20" }, new[] { over.txtTitle.text, over.txtSubtitle.text, over.txtReviveArcanesCost.text });
            // Revive, reload and restart are shown, and abandon is hidden.
            Assert.Equal(new[] { true, true, true, false }, new[] { over.btnReviveHero, over.btnReloadLastSave, over.btnRestartQuest, over.btnAbandonQuest }.Select(b => b.gameObject.activeSelf));
            // With 12 arcanes, revive opens a confirm dialog instead of raising the event.
            // Answering No leaves chosen empty, and with 20 arcanes the next press raises revive
            // directly.
            over.ButtonReviveHeroClicked();
            Assert.Empty(chosen);
            Shown<ConfirmDialog>().Single(d => d.IsOpen).ButtonNoClicked();
            XQContext.Slot.PlayerArcanes = 20;
            over.ButtonReviveHeroClicked();
            over.ButtonRestartQuestClicked();
            Assert.Equal(new[] { "revive", "restart" }, chosen);

            GamePauseWindow pause = SceneManager.CreateFilled<GamePauseWindow>(scene.transform);
            // The window's result is appended by its enum name.
            pause.GamePauseWindowClosed += (dlg, result) => chosen.Add(result.ToString());
            pause.SetBaseLocation(true);
            pause.Show();
            // With a base location, the exit button reads as save-and-exit, restart is shown and
            // abandon is hidden.
            Assert.Equal("gameSaveExit", pause.txtButtonExitGame.text);
            Assert.True(pause.btnRestartQuest.gameObject.activeSelf && !pause.btnAbandonQuest.gameObject.activeSelf);
            // Settings closes the window with Settings. Closing it after showing it again reports
            // None.
            pause.ButtonSettingsClicked();
            pause.Show();
            pause.ButtonCloseClicked();

            GameRespecWindow respec = SceneManager.CreateFilled<GameRespecWindow>(scene.transform);
            respec.WindowClosed += (dlg, result) => chosen.Add(result.ToString());
            XQContext.Slot.PlayerArcanes = 12;
            respec.Show();
            // The costs are 10 for stats, 10 for skills and 15 for both.
            Assert.Equal(new[] { "10", "10", "15" }, new[] { respec.txtCostStats.text, respec.txtCostSkills.text, respec.txtCostStatsAndSkills.text });
            // With 12 arcanes, the 15-arcane option opens a confirm dialog and keeps the window
            // open, while the 10-arcane stats option closes it with Stats.
            respec.RespecStatsAndSkillsClicked();
            Assert.True(respec.IsOpen);
            Shown<ConfirmDialog>().Single(d => d.IsOpen).ButtonNoClicked();
            respec.RespecStatsClicked();

            GameMerchantWindow merchant = SceneManager.CreateFilled<GameMerchantWindow>(scene.transform);
            merchant.WindowClosed += (dlg, result) => chosen.Add(result.ToString());
            merchant.Show();
            merchant.ButtonIdentifyClick();
            merchant.Show();
            merchant.ButtonCloseClicked();
            // This is the full sequence of choices reported by all four windows, in order.
            Assert.Equal(new[] { "revive", "restart", "Settings", "None", "Stats", "Identify", "None" }, chosen);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_HUD_bars_follow_the_hero_the_ally_and_the_targeted_enemy()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            // Half of max HP, so the hero bar's fill must equal that ratio.
            hero.HPCurrent = hero.GetMaxHealthPoints() / 2;
            XQContext.Ally.Status = XQConsts.CharStatuses.Dead;
            // A dead ally with a death timer makes its XP bar show barBg2 instead of barBg.
            XQContext.Ally.DeathTimer = 2.6f;
            Enemy goblin = new Enemy(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesGrades.regular, 3);
            // A quarter of max HP for the targeted goblin.
            goblin.HPCurrent = goblin.HPMax / 4;
            GameCharacterInfoPanel heroHud = SceneManager.CreateFilled<GameCharacterInfoPanel>();
            GameCharacterInfoPanel allyHud = SceneManager.CreateFilled<GameCharacterInfoPanel>();
            // IsAlly is set before the first frame, so the panel follows the ally, shown at level
            // 3.
            allyHud.IsAlly = true;
            GameEnemyInfoPanel enemyHud = SceneManager.CreateFilled<GameEnemyInfoPanel>();
            enemyHud.SetCharacter(goblin);
            FrameLoop.Step();

            // The trailing 3 compares to three decimal places.
            Assert.Equal((float)hero.HPCurrent / hero.GetMaxHealthPoints(), Fill(heroHud.hpBar), 3);
            Assert.Equal(1f, Fill(heroHud.mpBar), 3);
            Assert.Equal("1", heroHud.txtLevel.text);
            Assert.Equal("3", allyHud.txtLevel.text);
            Assert.True(allyHud.xpBar.barBg2.gameObject.activeSelf && !allyHud.xpBar.barBg.gameObject.activeSelf);
            Assert.Equal(goblin.Name, enemyHud.txtCharName.text);
            Assert.Equal((float)goblin.HPCurrent / goblin.HPMax, Fill(enemyHud.hpBar), 3);

            hero.HPCurrent = hero.GetMaxHealthPoints();
            hero.CharLevel = 2;
            // Once the target is dead, the enemy panel is hidden after one frame.
            goblin.Status = XQConsts.CharStatuses.Dead;
            FrameLoop.Step();
            Assert.Equal(1f, Fill(heroHud.hpBar), 3);
            Assert.Equal("2", heroHud.txtLevel.text);
            Assert.False(enemyHud.gameObject.activeSelf);

            GameAllyQuestInfoPanel questAlly = SceneManager.CreateFilled<GameAllyQuestInfoPanel>();
            Ally escort = new Ally(XQConsts.AllyTypes.default_knight, 3);
            escort.HPCurrent = escort.GetMaxHealthPoints() / 2;
            questAlly.Initialize(escort);
            FrameLoop.Step();
            // Compared to two places only, since halving an odd integer max HP does not give
            // exactly 0.5.
            Assert.Equal(0.5f, Fill(questAlly.hpBar), 2);
            Assert.Empty(Errors());
        }

        [Fact]
        public void Level_up_location_and_save_banners_and_the_pickup_toast_show_their_text_then_go()
        {
            GameStateTests.NewHero(true, false, false);
            GameLevelUpPanel levelUp = SceneManager.CreateFilled<GameLevelUpPanel>();
            GameLocationPanel location = SceneManager.CreateFilled<GameLocationPanel>();
            // The save banner is created under a new Canvas.
            GameSaveNotificationPanel saved = SceneManager.CreateFilled<GameSaveNotificationPanel>(SceneManager.CreateFilled<Canvas>().transform);
            GameObject hud = new GameObject("Pickups");
            levelUp.ShowLevelUp(5);
            location.ShowLocationOnEnter("A3O2", "Desert");
            saved.ShowAndDestroy();
            // The item goes in the third argument. The sword below goes in the second, with null
            // as the third.
            GamePickupPanel.DisplayPickup(hud, null, new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            FrameLoop.Run(30);
            GamePickupPanel toast = hud.GetComponentInChildren<GamePickupPanel>();
            Assert.Equal("5", levelUp.txtNewLevel.text);
            Assert.Equal(new[] { "gameLocationEnter", "Desert" }, new[] { location.txtLocationTitle.text, location.txtLocationName.text });
            Assert.Equal("gameProgressSaved", saved.txtTitle.text);
            Assert.Equal(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01).Name, toast.txtItemName.text);
            // After 30 frames all four are still active.
            Assert.True(levelUp.gameObject.activeSelf && location.gameObject.activeSelf && saved.gameObject.activeSelf && toast.gameObject.activeSelf);

            GamePickupPanel.DisplayPickup(hud, new GameCardEquipment(XQConsts.EquipCardTypes.Sword05), null);
            FrameLoop.Step();
            GamePickupPanel sword = hud.GetComponentsInChildren<GamePickupPanel>().Last();
            Assert.Equal(new GameCardEquipment(XQConsts.EquipCardTypes.Sword05).Name, sword.txtEquipName.text);
            FrameLoop.Run(30 * 8);
            Assert.False(levelUp.gameObject.activeSelf || location.gameObject.activeSelf);
            // After 30 * 8 more frames the level-up and location banners are hidden, while the
            // save banner and both toasts are destroyed. Unity's == reports destroyed objects as
            // null.
            Assert.True(saved == null && toast == null && sword == null);
            Assert.Empty(Errors());
        }

        [Fact]
        public void Help_pages_show_one_by_one_and_close_after_the_last_or_a_missing_one()
        {
            TestWorld.FreshData();
            HelpPanel help = SceneManager.CreateFilled<HelpPanel>();
            GameObject[] pages = new[] { "HelpGame01", "HelpGame02" }.Select(name =>
            {
                GameObject page = Child(help.transform, name);
                // Pages start inactive. Show activates only the first.
                page.SetActive(false);
                return page;
            }).ToArray();
            help.Show(new[] { "HelpGame01", "HelpGame02" });
            Assert.True(help.IsOpen && pages[0].activeSelf && !pages[1].activeSelf);
            help.HelpClicked();
            Assert.True(!pages[0].activeSelf && pages[1].activeSelf);
            // Clicking past the last page closes the panel, and 15 frames later it has been
            // destroyed.
            help.HelpClicked();
            Assert.False(help.IsOpen);
            FrameLoop.Run(15);
            Assert.True(help == null);

            help = SceneManager.CreateFilled<HelpPanel>();
            // There is no child with this name, so the panel does not open.
            help.Show(new[] { "HelpGame09LevelUp" });
            Assert.False(help.IsOpen);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_active_task_shows_a_new_task_title_each_time_its_counter_icon_and_a_countdown()
        {
            GameStateTests.NewHero(true, false, false);
            GameActiveTaskInfoPanel panel = SceneManager.CreateFilled<GameActiveTaskInfoPanel>();
            float expired = 0;
            // Records Time.time when the timer expires, to measure the countdown's length.
            panel.TimerExpired += () => expired = Time.time;
            // Saved so the title's x position can be checked after it reappears.
            Vector3 start = panel.txtTitle.transform.localPosition;

            ActiveTask("Q1_09M", "Collect");
            panel.LoadActiveTask();
            // A Collect task shows the counter panel with its icon, starting at 0/10.
            Assert.True(panel.pnlCounter.activeSelf && !panel.pnlTextOnly.activeSelf && panel.counterImgTask.gameObject.activeSelf);
            Assert.Equal(new[] { "gameNewTask", "0/10" }, new[] { panel.txtTitle.text, panel.counterTxtCount.text });
            FrameLoop.Run(30 * 7);
            // 30 * 7 frames later the title is hidden.
            Assert.False(panel.txtTitle.gameObject.activeSelf);

            ActiveTask("Q2_01P", "FreeMembers");
            panel.LoadActiveTask();
            Assert.False(panel.counterImgTask.gameObject.activeSelf);
            // Loading a new task shows the title again, back at its starting x.
            FrameLoop.Run(30);
            Assert.True(panel.txtTitle.gameObject.activeSelf);
            Assert.Equal(start.x, panel.txtTitle.transform.localPosition.x);

            ActiveTask("Q1_09M", "Collect");
            panel.LoadActiveTask();
            // Switching back to a counter task shows its icon again.
            Assert.True(panel.counterImgTask.gameObject.activeSelf);

            ActiveTask("Q3_03P", "EscapeTemple3");
            panel.LoadActiveTask();
            Assert.True(panel.pnlTimer.activeSelf && !panel.pnlCounter.activeSelf);
            float begun = Time.time;
            // 30 * 152 frames are run. The timer reads 0 and expiry came 150 seconds after it
            // began, compared with precision 0.
            FrameLoop.Run(30 * 152);
            Assert.Equal("0", panel.timerTxtTime.text);
            Assert.Equal(150f, expired - begun, 0);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_action_controls_show_the_bound_spells_and_counters_tick_cooldowns_send_presses_and_hide_roll_in_the_tutorial()
        {
            GameScene scene = Level();
            Errors();
            GameActionsPanel controls = GameActionsPanel.Instance;
            // Only the first spell button is shown.
            Assert.Equal(new[] { true, false, false }, controls.SpellButtons.Take(3).Select(b => b.gameObject.activeSelf));
            // 5 items in a bag of the hero's current size, 2 of them HP potions.
            Assert.Equal("5/" + XQContext.Hero.GetCurrentInventorySize(), controls.gameObject.FindByName<Text>("TxtInventoryCount").text);
            Assert.Equal("2", controls.gameObject.FindByName<Text>("TxtPotionHPCount").text);
            Assert.True(controls.gameObject.FindByName("BtnRoll").activeSelf);

            GameCardSpell spell = XQContext.Hero.Spells[0];
            spell.CurrentCooldown = 1f;
            // 45 frames bring a cooldown of 1 down to 0.
            FrameLoop.Run(45);
            Assert.Equal(0f, spell.CurrentCooldown);
            XQContext.Hero.HPCurrent = 10;
            Press("QuickHP");
            Assert.True(XQContext.Hero.HPCurrent > 10);
            // The quick potion raises HP and takes the count from 2 to 1.
            Assert.Equal("1", controls.gameObject.FindByName<Text>("TxtPotionHPCount").text);
            Press("PauseGame");
            Assert.True(scene.GetComponentsInChildren<GamePauseWindow>(true).Single().IsOpen);
            Assert.Empty(Errors());

            SceneManager.LoadScene("MainMenuScene");
            // After one frame in the menu, Instance is cleared.
            FrameLoop.Step();
            Assert.Null(GameActionsPanel.Instance);
            XQContext.CreateNewGameSlot(true);
            // Builds the CONTROLS prefab of GameScene for the new slot.
            controls = LevelPrefabs.CreateInstance<GameActionsPanel>("GameScene", "CONTROLS", null);
            FrameLoop.Step();
            controls.SetActionsEnabled(false);
            controls.SetActionsEnabled(true);
            Assert.True(controls.gameObject.FindByName("BtnAttack").activeSelf);
            // Turning actions off and on again shows the attack button, but in this slot the roll
            // button stays hidden.
            Assert.False(controls.gameObject.FindByName("BtnRoll").activeSelf);
        }
    }
}
