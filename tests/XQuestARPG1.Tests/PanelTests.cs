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
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter log = new StringWriter();

        public PanelTests()
        {
            Console.SetOut(log);
        }

        public void Dispose()
        {
            Console.SetOut(console);
        }

        /// <summary>The errors logged since the last call: the panels catch and log their faults.</summary>
        private string[] Errors()
        {
            string[] errors = log.ToString().Split('\n').Where(l => l.StartsWith("Error") || l.StartsWith("Exception")).ToArray();
            log.GetStringBuilder().Clear();
            return errors;
        }

        /// <summary>A text under the object, as the prefab holds a button's label.</summary>
        private static Text Label(Component parent)
        {
            return Child(parent.transform, "Text", typeof(Text)).GetComponent<Text>();
        }

        /// <summary>A warrior in act 3 at its second quest (the mercenary board is open), in the level A3O2.</summary>
        private static GameScene Level()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(3));
            XQContext.BeginPrimaryQuest("Q3_02P");
            XQContext.Slot.LocationId = "A3O2";
            return MenuScenesTests.Load<GameScene>("A3O2");
        }

        private static T[] Shown<T>() where T : Object
        {
            return Object.FindObjectsOfType<T>();
        }

        /// <summary>Answers Yes on the confirm dialog open now.</summary>
        private static void ConfirmYes()
        {
            Shown<ConfirmDialog>().Single(d => d.IsOpen).ButtonYesClicked();
            FrameLoop.Step();
        }

        private static ItemSelectableIconPanel Icon(object card)
        {
            return Shown<ItemSelectableIconPanel>().Single(i => i.Item == card);
        }

        private static float Fill(GameFillableBar bar)
        {
            return bar.transform.Find("Fill").GetComponent<Image>().fillAmount;
        }

        private static void ActiveTask(string questId, string taskCode)
        {
            QuestTaskInfo task = QuestsHelper.GetQuestInfo(questId).Tasks.Single(t => t.TaskCode == taskCode);
            XQContext.Slot.ActiveTask = new QuestTaskStatus { TaskId = task.Id, Info = task };
        }

        [Fact]
        public void The_mercenary_board_lists_the_contracts_shows_the_reward_that_is_paid_and_accepts_one()
        {
            GameScene scene = Level();
            Errors();
            GameMercenaryWindow board = scene.GetComponentsInChildren<GameMercenaryWindow>(true).Single();
            board.Show();
            MercenaryQuestSelectablePanel[] rows = Shown<MercenaryQuestSelectablePanel>().OrderBy(r => r.ItemIdx).ToArray();
            Assert.Equal(QuestsHelper.GetEnabledMercenaryQuests().Select(q => q.QuestId), rows.Select(r => r.Item.QuestId));
            Assert.True(rows.Length > 1);
            Assert.Same(rows[0].Item, board.detailsPanel.Item);

            rows[1].OnButtonClick();
            MercenaryQuestInfo contract = rows[1].Item;
            Assert.Same(contract, board.detailsPanel.Item);
            Assert.Equal(contract.Info.QuestTitle, board.detailsPanel.txtQuestTitle.text);
            string gold = board.detailsPanel.txtRewardGold.text, xp = board.detailsPanel.txtRewardXp.text;

            board.detailsPanel.BtnAcceptClicked();
            Assert.False(board.IsOpen);
            Assert.Equal(contract.QuestId, XQContext.Slot.ActiveQuest.QuestId);
            XQConsts.TaskCompletedResult paid = XQContext.ActiveTaskCompleted();
            while (paid.CompletedQuestId == null)
            {
                paid = XQContext.ActiveTaskCompleted();
            }
            Assert.Equal(gold, paid.RewardGold.ToString("#,##0"));
            Assert.Equal(xp, paid.RewardXP.ToString("#,##0"));
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_spell_book_shows_categories_tree_and_details_learns_and_upgrades_for_a_point_and_binds_hotkeys()
        {
            Hero hero = GameStateTests.NewHero(false, false, true);
            hero.CharLevel = 4;
            hero.AvailableSpellPoints = 2;
            HeroDetailsSpellsPanel book = SceneManager.CreateFilled<HeroDetailsSpellsPanel>();
            book.SetParent(SceneManager.CreateFilled<BaseUIScene>());
            Label(book.detailsPanel.btnBinding);
            book.SetCurrentHero(hero);
            SpellCategoryToggle[] tabs = Shown<SpellCategoryToggle>();
            Assert.Equal(CardsHelper.GetSpellCategories(), tabs.Select(t => t.Category));
            Assert.Equal(new[] { XQConsts.SpellCategories.warrior }, tabs.Where(t => t.IsSelected).Select(t => t.Category));
            Assert.Equal("2", book.treePanel.txtSkillPoints.text);

            tabs.Single(t => t.Category == XQConsts.SpellCategories.mage).OnButtonClick();
            FrameLoop.Step();
            Assert.Equal(new[] { XQConsts.SpellCategories.mage }, tabs.Where(t => t.IsSelected).Select(t => t.Category));
            ItemSelectableIconPanel[] icons = Shown<ItemSelectableIconPanel>();
            Assert.Equal(CardsHelper.GetHeroSpellTree(hero, XQConsts.SpellCategories.mage).Select(x => x.SpellType), icons.Select(i => ((GameCardSpell)i.Item).SpellType));
            Assert.Equal(XQConsts.SpellCardTypes.Fireball, book.detailsPanel.Item.SpellType);
            Assert.True(icons[0].IsSelected && !icons[0].IsGrayed && icons[1].IsGrayed);

            icons[2].OnButtonClick();
            Assert.False(book.detailsPanel.btnLearn.gameObject.activeSelf);
            Assert.True(book.detailsPanel.txtSpellRequirements.gameObject.activeSelf);
            icons[1].OnButtonClick();
            Assert.Equal(XQConsts.SpellCardTypes.GlowingBoulder, book.detailsPanel.Item.SpellType);
            Assert.False(book.detailsPanel.btnBinding.gameObject.activeSelf);
            book.detailsPanel.BtnLearnClicked();
            ConfirmYes();
            GameCardSpell boulder = hero.Spells.Single(x => x.SpellType == XQConsts.SpellCardTypes.GlowingBoulder);
            Assert.Equal(2, boulder.ButtonBinding);
            Assert.Equal(1, hero.AvailableSpellPoints);
            Assert.Same(boulder, book.detailsPanel.Item);

            Icon(hero.Spells[0]).OnButtonClick();
            Assert.Equal("spellLearnLevel 2", book.detailsPanel.txtButtonLearn.text);
            book.detailsPanel.BtnLearnClicked();
            ConfirmYes();
            Assert.Equal(new[] { 2, 1 }, new[] { hero.Spells[0].SpellLevel, hero.Spells[0].ButtonBinding });
            Assert.Equal(0, hero.AvailableSpellPoints);
            Assert.False(book.detailsPanel.btnLearn.gameObject.activeSelf);

            Icon(boulder).OnButtonClick();
            Assert.Equal("2", book.detailsPanel.btnBinding.GetComponentInChildren<Text>().text);
            book.detailsPanel.BtnBindingClicked();
            Button[] numbers = book.detailsPanel.GridBindings.GetComponentsInChildren<Button>();
            Assert.Equal(new[] { "1", "2" }, numbers.Select(b => b.GetComponentInChildren<Text>().text));
            numbers[0].onClick.Invoke();
            Assert.Equal(new[] { 2, 1 }, new[] { hero.Spells[0].ButtonBinding, boulder.ButtonBinding });
            Assert.Equal("1", book.detailsPanel.btnBinding.GetComponentInChildren<Text>().text);
            Assert.Empty(Errors());
        }
        [Fact]
        public void Equipment_list_and_details_show_each_market_modes_price_and_button_and_send_the_choice()
        {
            GameStateTests.NewHero(true, false, false);
            EquipmentListPanel list = SceneManager.CreateFilled<EquipmentListPanel>();
            EquipmentDetailsPanel details = SceneManager.CreateFilled<EquipmentDetailsPanel>();
            Text button = Label(details.btnSingle);
            list.OnItemSelected += details.SetCurrentItem;
            object[] chosen = null;
            details.ButtonSingleClicked += (item, idx) => chosen = new object[] { item, idx };
            GameCardEquipment armour = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare);
            armour.Durability = 1;
            var cards = new System.Collections.Generic.List<GameCardEquipment> { new GameCardEquipment(XQConsts.EquipCardTypes.Sword05), armour };

            var modes = new[]
            {
                new { List = EquipmentListPanel.ItemsListTypes.MarketPurchase, Details = EquipmentDetailsPanel.EquipmentDetailsModes.MarketBuy, Price = armour.GoldCost, Button = "itemPurchase" },
                new { List = EquipmentListPanel.ItemsListTypes.MarketSell, Details = EquipmentDetailsPanel.EquipmentDetailsModes.MarketSell, Price = armour.SellCost, Button = "itemSell" },
                new { List = EquipmentListPanel.ItemsListTypes.MarketRepair, Details = EquipmentDetailsPanel.EquipmentDetailsModes.MarketRepair, Price = armour.RepairCost, Button = "itemRepair" },
                new { List = EquipmentListPanel.ItemsListTypes.MarketBuyBack, Details = EquipmentDetailsPanel.EquipmentDetailsModes.MarketBuyBack, Price = armour.SellCost, Button = "equipsBuyBack" },
            };
            foreach (var mode in modes)
            {
                list.SetMode(mode.List);
                details.SetCurrentMode(mode.Details);
                list.SetItems(cards);
                FrameLoop.Step();
                EquipmentListItemPanel row = Shown<EquipmentListItemPanel>().Single(r => r.Item == armour);
                row.OnButtonClick();
                Assert.True(row.IsSelected);
                Assert.Equal(1, list.GetSelectedIndex());
                Assert.Equal(mode.Price.ToString("#,##0"), row.txtGoldCost.text);
                Assert.Equal(mode.Price.ToString("#,##0"), details.txtGoldCost.text);
                Assert.Equal(mode.Button, button.text);
                details.BtnSingleClicked();
                Assert.Equal(new object[] { armour, 1 }, chosen);
            }
            Assert.Empty(Errors());
        }

        [Fact]
        public void Equipment_details_offer_equip_compare_and_unequip_by_what_the_hero_wears_and_may_wear()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            EquipmentDetailsPanel details = SceneManager.CreateFilled<EquipmentDetailsPanel>();
            Text single = Label(details.btnSingle), left = Label(details.btnDoubleLeft), right = Label(details.btnDoubleRight);
            System.Func<Button, bool> shown = b => b.gameObject.activeSelf;

            details.SetCurrentMode(EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementInventory);
            details.SetCurrentItem(new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter), 0);
            Assert.Equal(new[] { false, true, true }, new[] { details.btnSingle, details.btnDoubleLeft, details.btnDoubleRight }.Select(shown));
            Assert.Equal(new[] { "itemCompare", "itemEquip" }, new[] { left.text, right.text });
            details.SetCurrentItem(new GameCardEquipment(XQConsts.EquipCardTypes.HeadFighter), 0);
            Assert.Equal(new[] { false, false, true }, new[] { details.btnSingle, details.btnDoubleLeft, details.btnDoubleRight }.Select(shown));
            details.SetCurrentItem(new GameCardEquipment(XQConsts.EquipCardTypes.Sword05), 0);
            Assert.Equal(new[] { false, true, false }, new[] { details.btnSingle, details.btnDoubleLeft, details.btnDoubleRight }.Select(shown));
            Assert.True(details.equipRequirementsPanel.activeSelf);
            Assert.Contains("9", details.txtEquipStatsRequirements.text);

            details.SetCurrentMode(EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementEquipped);
            details.SetCurrentItem(hero.Weapon, 0);
            Assert.False(shown(details.btnSingle));
            details.SetCurrentItem(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Body), 0);
            Assert.True(shown(details.btnSingle));
            Assert.Equal("itemUnequip", single.text);

            details.SetCurrentMode(EquipmentDetailsPanel.EquipmentDetailsModes.CompareEquipped);
            details.SetCurrentItem(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Body), 0);
            Assert.Equal(new[] { "equipsCurrentlyEquipped", "stdClose" }, new[] { details.txtHeaderTitle.text, single.text });
            Assert.Empty(Errors());
        }
        [Fact]
        public void Gem_details_price_enchant_and_extract_refuse_a_clashing_gem_and_identify_prices_an_unknown_item()
        {
            GameStateTests.NewHero(true, false, false);
            GameCardEquipment ring = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory3, XQConsts.EquipRarities.C_Rare);
            EquipmentAffix fire = StatsTests.Affix(XQConsts.EquipmentAffixesTypes.firedmgV_pct, 2);
            ring.Suffixes.Add(fire);
            GemDetailsPanel gems = SceneManager.CreateFilled<GemDetailsPanel>();
            Text button = Label(gems.btnSingle);
            object[] chosen = null;
            gems.ButtonSingleClicked += (equip, affix, idx) => chosen = new object[] { equip, affix, idx };

            gems.SetCurrentMode(GemDetailsPanel.GemDetailsModes.Enchant);
            gems.SetCurrentItem(ring, null, -1);
            Assert.True(gems.pnlNothingSelected.activeSelf && !gems.pnlDetails.activeSelf);
            Assert.Equal("enchantSelect", gems.txtInfoNoSelection.text);
            EquipmentAffix strength = StatsTests.Affix(XQConsts.EquipmentAffixesTypes.strengthV, 3);
            gems.SetCurrentItem(ring, strength, 4);
            Assert.Equal(new[] { "10,000", "enchantButton" }, new[] { gems.txtGoldCost.text, button.text });
            Assert.False(gems.txtArcaneCost.gameObject.activeSelf);
            gems.BtnSingleClicked();
            Assert.Equal(new object[] { ring, strength, 4 }, chosen);
            gems.SetCurrentItem(ring, StatsTests.Affix(XQConsts.EquipmentAffixesTypes.icedmgV_pct, 1), 0);
            Assert.False(gems.btnSingle.gameObject.activeSelf);
            Assert.Equal("Only one gem of the affixGroup_elemental group can be set in this item.", gems.txtInfuseWarning.text);
            gems.SetCurrentItem(ring, StatsTests.Affix(XQConsts.EquipmentAffixesTypes.firedmgV_pct, 1), 0);
            Assert.Equal("gemsSameAffix", gems.txtInfuseWarning.text);

            gems.SetCurrentMode(GemDetailsPanel.GemDetailsModes.Extract);
            gems.SetCurrentItem(ring, fire, 0);
            Assert.True(gems.btnSingle.gameObject.activeSelf && !gems.txtGoldCost.gameObject.activeSelf);
            Assert.Equal(new[] { "2", "extractButton" }, new[] { gems.txtArcaneCost.text, button.text });

            IdentifyDetailsPanel identify = SceneManager.CreateFilled<IdentifyDetailsPanel>();
            Text identifyButton = Label(identify.btnSingle);
            GameCardEquipment unknown = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare, 0, true);
            identify.ButtonSingleClicked += (equip, idx) => chosen = new object[] { equip, idx };
            identify.SetCurrentItem(unknown, 2);
            Assert.Equal(new[] { "185", "3", "identifyButton" }, new[] { identify.txtGoldCost.text, identify.txtArcaneCost.text, identifyButton.text });
            identify.BtnSingleClicked();
            Assert.Equal(new object[] { unknown, 2 }, chosen);
            identify.SetCurrentItem(ring, 0);
            Assert.False(identify.gameObject.activeSelf);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_bag_groups_the_items_uses_and_drops_them_in_the_level_and_item_details_price_buy_and_sell()
        {
            GameScene scene = Level();
            Errors();
            XQContext.Hero.HPCurrent = 10;
            Press("Inventory");
            GameInventoryWindow bag = scene.GetComponentsInChildren<GameInventoryWindow>(true).Single();
            Assert.True(bag.IsOpen);
            ItemSelectableIconPanel[] icons = bag.GetComponentsInChildren<ItemSelectableIconPanel>();
            Assert.Equal(new[] { "2", "2", "1" }, icons.Select(i => i.txtInfo.text));
            Assert.Equal(XQConsts.ItemCardTypes.PotionHP01, bag.detailsPanel.Item.ItemType);
            bag.detailsPanel.BtnDoubleLeftClicked();
            Assert.False(bag.IsOpen);
            Assert.True(XQContext.Hero.HPCurrent > 10);
            Assert.Equal(4, XQContext.Items.Count);

            Press("Inventory");
            bag.GetComponentsInChildren<ItemSelectableIconPanel>()[1].OnButtonClick();
            Assert.Equal(XQConsts.ItemCardTypes.PotionMP01, bag.detailsPanel.Item.ItemType);
            bag.detailsPanel.BtnDoubleRightClicked();
            FrameLoop.Step();
            Assert.Equal(3, XQContext.Items.Count);
            Assert.Equal(new[] { "1", "1", "1" }, bag.GetComponentsInChildren<ItemSelectableIconPanel>().Select(i => i.txtInfo.text));
            Assert.True(bag.IsOpen);

            ItemDetailsPanel details = SceneManager.CreateFilled<ItemDetailsPanel>();
            Text button = Label(details.btnSingle);
            GameCardItem potion = new GameCardItem(XQConsts.ItemCardTypes.PotionHP01);
            details.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.MarketPurchase);
            details.SetCurrentItem(potion, 0);
            Assert.Equal(new[] { "40", "itemPurchase" }, new[] { details.txtGoldCost.text, button.text });
            details.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.MarketSell);
            details.SetCurrentItem(potion, 0);
            Assert.Equal(new[] { "10", "itemSell" }, new[] { details.txtGoldCost.text, button.text });
            while (XQContext.Hero.HasInventorySpace())
            {
                XQContext.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            }
            details.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.MarketPurchase);
            details.SetCurrentItem(potion, 0);
            Assert.False(details.btnSingle.gameObject.activeSelf);
            Assert.Equal("itemInventoryFull", details.txtItemRequirements.text);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_hero_stats_page_places_free_points_confirms_them_as_the_heros_and_resets_the_rest()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            hero.AvailableStatsPoints = 2;
            int str = hero.Stats.UserStr, dex = hero.Stats.UserDex;
            HeroDetailsStatsPanel page = SceneManager.CreateFilled<HeroDetailsStatsPanel>();
            CharStatsPanel stats = page.statsPanel;
            int updated = 0;
            page.HeroEquipmentUpdated += () => updated++;
            page.SetCurrentHero(hero);
            Assert.Equal("heroStatPoints: 2", stats.txtStatsPoints.text);
            Assert.True(stats.btnStr.gameObject.activeSelf && !stats.btnConfirm.gameObject.activeSelf);

            stats.ButtonStrClicked();
            Assert.Equal((hero.GetCurrentStats().Str + 1) + " (+1)", stats.txtStr.text);
            stats.ButtonConfirmClicked();
            Assert.Equal(new[] { str + 1, 1, 1 }, new[] { hero.Stats.UserStr, hero.AvailableStatsPoints, updated });
            stats.ButtonDexClicked();
            Assert.False(stats.btnDex.gameObject.activeSelf);
            stats.ButtonResetClicked();
            Assert.Equal(new[] { dex, 1 }, new[] { hero.Stats.UserDex, hero.AvailableStatsPoints });
            Assert.Equal(hero.GetCurrentStats().Dex.ToString(), stats.txtDex.text);
            page.UpdateHeroName("Zed");
            Assert.Equal("Zed", stats.txtName.text);
            Assert.Empty(Errors());
        }

        [Fact]
        public void The_gold_and_arcanes_counter_shows_the_purse_and_asks_for_the_store()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Slot.PlayerGold = 12345;
            XQContext.Slot.PlayerArcanes = 7;
            PlayerGoldArcanesPanel counter = SceneManager.CreateFilled<PlayerGoldArcanesPanel>();
            counter.UpdateCurrentGold(true, false);
            Assert.Equal(new[] { "12,345", "7" }, new[] { counter.txtGold.text, counter.txtArcanes.text });
            Assert.True(counter.playerGoldPanel.activeSelf && !counter.playerGoldPanelNoIAP.activeSelf);
            var asked = new System.Collections.Generic.List<bool>();
            counter.OpenIAPDialog += isGold => asked.Add(isGold);
            counter.ButtonIAPGoldClicked();
            counter.ButtonIAPArcanesClicked();
            Assert.Equal(new[] { true, false }, asked);
            Assert.Empty(Errors());
        }

        [Fact]
        public void The_quest_journal_lists_quests_and_shows_the_picked_ones_tasks_and_dialogue_log()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Hero.Name = "Ann";
            QuestInfo main = QuestsHelper.GetQuestInfo("Q1_01P"), side = QuestsHelper.GetQuestInfo(QuestsHelper.GetActInfo(1).SideQuestIds[0]);
            main.Tasks[1].IsCompleted = true;
            QuestListPanel quests = SceneManager.CreateFilled<QuestListPanel>();
            TaskListPanel tasks = SceneManager.CreateFilled<TaskListPanel>();
            quests.OnItemSelected += (quest, idx) => tasks.SetItems(quest, quest.Tasks);
            quests.SetItems(new System.Collections.Generic.List<QuestInfo> { main, side });
            quests.SelectFirstItem();

            QuestListItemPanel[] rows = Shown<QuestListItemPanel>();
            Assert.Equal(new[] { "questPrimary", "questSide" }, rows.Select(r => r.txtQuestType.text));
            Assert.Equal("questACT 1", rows[0].txtAct.text);
            Assert.Equal(main.QuestTitle, tasks.txtQuestTitle.text);
            TaskListItemPanel[] taskRows = Shown<TaskListItemPanel>();
            Assert.Equal(main.Tasks.Where(t => !string.IsNullOrEmpty(t.GetTaskDescription())).Select(t => t.Id), taskRows.Select(r => r.Item.Id));
            Assert.Equal(taskRows.Select(r => r.Item.IsCompleted), taskRows.Select(r => r.txtTaskTitleCompleted.gameObject.activeSelf));
            Assert.Contains(taskRows, r => r.Item.IsCompleted);
            var log = main.Tasks.SelectMany(t => t.Lines).SelectMany(l => new[] { QuestsHelper.GetCharName(l), l.LineText });
            Assert.Equal(log, Shown<QuestDialogueListItemPanel>().Select(d => d.txtContent.text));
            Assert.Contains("Ann", log);

            rows[1].OnButtonClick();
            Assert.Equal(new[] { false, true }, rows.Select(r => r.IsSelected));
            Assert.Equal(side.QuestTitle, tasks.txtQuestTitle.text);
            Assert.Empty(Errors());
        }

        [Fact]
        public void The_new_quest_window_tells_the_offer_and_the_answer_and_quest_completed_shows_each_quests_rewards()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.Hero.Name = "Ann";
            QuestInfo quest = QuestsHelper.GetQuestInfo("Q1_01P");
            QuestTaskInfo task = quest.Tasks.First(t => t.Lines.Count > 0);
            GameNewQuestWindow offer = SceneManager.CreateFilled<GameNewQuestWindow>();
            offer.Show(quest, task);
            Assert.Equal(new[] { "gameNewQuest", quest.QuestTitle }, new[] { offer.TxtDialogTitle.text, offer.TxtQuestTitle.text });
            Assert.Equal(task.Lines.SelectMany(l => new[] { QuestsHelper.GetCharName(l), l.LineText }), offer.GetComponentsInChildren<QuestDialogueListItemPanel>().Select(d => d.txtContent.text));
            offer.QuestConfirmAcceptClicked();
            Assert.True(offer.IsAccepted && !offer.IsOpen);
            offer.Show(quest, task);
            offer.QuestConfirmRejectClicked();
            Assert.False(offer.IsAccepted);

            GameQuestCompleted done = SceneManager.CreateFilled<GameQuestCompleted>();
            done.txtRewardVideo.gameObject.AddComponent<ResText>().ResourceCode = "gameRewardVideo";
            var closed = new System.Collections.Generic.List<XQConsts.TaskCompletedResult>();
            done.WindowClosed += result => closed.Add(result);
            var first = new XQConsts.TaskCompletedResult { RewardGold = 1200, RewardXP = 300 };
            done.ShowQuestCompleted(first);
            Assert.Equal(new[] { "+1,200", "+300" }, new[] { done.txtRewardGoldValue.text, done.txtRewardXpValue.text });
            Assert.True(done.GoldPanel.gameObject.activeSelf && !done.ArcanesPanel.gameObject.activeSelf);
            done.ButtonRewardVideoClicked();
            Assert.Equal("gameNoVideo", done.txtRewardVideo.text);
            Assert.Equal(1200, first.RewardGold);
            done.ButtonCloseClicked();
            Assert.Equal(new[] { first }, closed);

            var second = new XQConsts.TaskCompletedResult { RewardArcanes = 2 };
            done.ShowQuestCompleted(second);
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
            XQContext.Slot.PlayerArcanes = 12;
            var chosen = new System.Collections.Generic.List<string>();

            GameOverPanel over = SceneManager.CreateFilled<GameOverPanel>(scene.transform);
            over.ReviveHeroClicked += () => chosen.Add("revive");
            over.RestartQuestClicked += () => chosen.Add("restart");
            over.ShowGameOver(null, true);
            Assert.Equal(new[] { "gameOverTitle", "gameOverDefault", "20" }, new[] { over.txtTitle.text, over.txtSubtitle.text, over.txtReviveArcanesCost.text });
            Assert.Equal(new[] { true, true, true, false }, new[] { over.btnReviveHero, over.btnReloadLastSave, over.btnRestartQuest, over.btnAbandonQuest }.Select(b => b.gameObject.activeSelf));
            over.ButtonReviveHeroClicked();
            Assert.Empty(chosen);
            Shown<ConfirmDialog>().Single(d => d.IsOpen).ButtonNoClicked();
            XQContext.Slot.PlayerArcanes = 20;
            over.ButtonReviveHeroClicked();
            over.ButtonRestartQuestClicked();
            Assert.Equal(new[] { "revive", "restart" }, chosen);

            GamePauseWindow pause = SceneManager.CreateFilled<GamePauseWindow>(scene.transform);
            pause.GamePauseWindowClosed += (dlg, result) => chosen.Add(result.ToString());
            pause.SetBaseLocation(true);
            pause.Show();
            Assert.Equal("gameSaveExit", pause.txtButtonExitGame.text);
            Assert.True(pause.btnRestartQuest.gameObject.activeSelf && !pause.btnAbandonQuest.gameObject.activeSelf);
            pause.ButtonSettingsClicked();
            pause.Show();
            pause.ButtonCloseClicked();

            GameRespecWindow respec = SceneManager.CreateFilled<GameRespecWindow>(scene.transform);
            respec.WindowClosed += (dlg, result) => chosen.Add(result.ToString());
            XQContext.Slot.PlayerArcanes = 12;
            respec.Show();
            Assert.Equal(new[] { "10", "10", "15" }, new[] { respec.txtCostStats.text, respec.txtCostSkills.text, respec.txtCostStatsAndSkills.text });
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
            Assert.Equal(new[] { "revive", "restart", "Settings", "None", "Stats", "Identify", "None" }, chosen);
            Assert.Empty(Errors());
        }
        [Fact]
        public void The_HUD_bars_follow_the_hero_the_ally_and_the_targeted_enemy()
        {
            Hero hero = GameStateTests.NewHero(true, false, false);
            hero.HPCurrent = hero.GetMaxHealthPoints() / 2;
            XQContext.Ally.Status = XQConsts.CharStatuses.Dead;
            XQContext.Ally.DeathTimer = 2.6f;
            Enemy goblin = new Enemy(XQConsts.EnemiesTypes.goblin, XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesGrades.regular, 3);
            goblin.HPCurrent = goblin.HPMax / 4;
            GameCharacterInfoPanel heroHud = SceneManager.CreateFilled<GameCharacterInfoPanel>();
            GameCharacterInfoPanel allyHud = SceneManager.CreateFilled<GameCharacterInfoPanel>();
            allyHud.IsAlly = true;
            GameEnemyInfoPanel enemyHud = SceneManager.CreateFilled<GameEnemyInfoPanel>();
            enemyHud.SetCharacter(goblin);
            FrameLoop.Step();

            Assert.Equal((float)hero.HPCurrent / hero.GetMaxHealthPoints(), Fill(heroHud.hpBar), 3);
            Assert.Equal(1f, Fill(heroHud.mpBar), 3);
            Assert.Equal("1", heroHud.txtLevel.text);
            Assert.Equal("3", allyHud.txtLevel.text);
            Assert.True(allyHud.xpBar.barBg2.gameObject.activeSelf && !allyHud.xpBar.barBg.gameObject.activeSelf);
            Assert.Equal(goblin.Name, enemyHud.txtCharName.text);
            Assert.Equal((float)goblin.HPCurrent / goblin.HPMax, Fill(enemyHud.hpBar), 3);

            hero.HPCurrent = hero.GetMaxHealthPoints();
            hero.CharLevel = 2;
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
            Assert.Equal(0.5f, Fill(questAlly.hpBar), 2);
            Assert.Empty(Errors());
        }

        [Fact]
        public void Level_up_location_and_save_banners_and_the_pickup_toast_show_their_text_then_go()
        {
            GameStateTests.NewHero(true, false, false);
            GameLevelUpPanel levelUp = SceneManager.CreateFilled<GameLevelUpPanel>();
            GameLocationPanel location = SceneManager.CreateFilled<GameLocationPanel>();
            GameSaveNotificationPanel saved = SceneManager.CreateFilled<GameSaveNotificationPanel>(SceneManager.CreateFilled<Canvas>().transform);
            GameObject hud = new GameObject("Pickups");
            levelUp.ShowLevelUp(5);
            location.ShowLocationOnEnter("A3O2", "Desert");
            saved.ShowAndDestroy();
            GamePickupPanel.DisplayPickup(hud, null, new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            FrameLoop.Run(30);
            GamePickupPanel toast = hud.GetComponentInChildren<GamePickupPanel>();
            Assert.Equal("5", levelUp.txtNewLevel.text);
            Assert.Equal(new[] { "gameLocationEnter", "Desert" }, new[] { location.txtLocationTitle.text, location.txtLocationName.text });
            Assert.Equal("gameProgressSaved", saved.txtTitle.text);
            Assert.Equal(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01).Name, toast.txtItemName.text);
            Assert.True(levelUp.gameObject.activeSelf && location.gameObject.activeSelf && saved.gameObject.activeSelf && toast.gameObject.activeSelf);

            GamePickupPanel.DisplayPickup(hud, new GameCardEquipment(XQConsts.EquipCardTypes.Sword05), null);
            FrameLoop.Step();
            GamePickupPanel sword = hud.GetComponentsInChildren<GamePickupPanel>().Last();
            Assert.Equal(new GameCardEquipment(XQConsts.EquipCardTypes.Sword05).Name, sword.txtEquipName.text);
            FrameLoop.Run(30 * 8);
            Assert.False(levelUp.gameObject.activeSelf || location.gameObject.activeSelf);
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
                page.SetActive(false);
                return page;
            }).ToArray();
            help.Show(new[] { "HelpGame01", "HelpGame02" });
            Assert.True(help.IsOpen && pages[0].activeSelf && !pages[1].activeSelf);
            help.HelpClicked();
            Assert.True(!pages[0].activeSelf && pages[1].activeSelf);
            help.HelpClicked();
            Assert.False(help.IsOpen);
            FrameLoop.Run(15);
            Assert.True(help == null);

            help = SceneManager.CreateFilled<HelpPanel>();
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
            panel.TimerExpired += () => expired = Time.time;
            Vector3 start = panel.txtTitle.transform.localPosition;

            ActiveTask("Q1_09M", "Collect");
            panel.LoadActiveTask();
            Assert.True(panel.pnlCounter.activeSelf && !panel.pnlTextOnly.activeSelf && panel.counterImgTask.gameObject.activeSelf);
            Assert.Equal(new[] { "gameNewTask", "0/10" }, new[] { panel.txtTitle.text, panel.counterTxtCount.text });
            FrameLoop.Run(30 * 7);
            Assert.False(panel.txtTitle.gameObject.activeSelf);

            ActiveTask("Q2_01P", "FreeMembers");
            panel.LoadActiveTask();
            Assert.False(panel.counterImgTask.gameObject.activeSelf);
            FrameLoop.Run(30);
            Assert.True(panel.txtTitle.gameObject.activeSelf);
            Assert.Equal(start.x, panel.txtTitle.transform.localPosition.x);

            ActiveTask("Q1_09M", "Collect");
            panel.LoadActiveTask();
            Assert.True(panel.counterImgTask.gameObject.activeSelf);

            ActiveTask("Q3_03P", "EscapeTemple3");
            panel.LoadActiveTask();
            Assert.True(panel.pnlTimer.activeSelf && !panel.pnlCounter.activeSelf);
            float begun = Time.time;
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
            Assert.Equal(new[] { true, false, false }, controls.SpellButtons.Take(3).Select(b => b.gameObject.activeSelf));
            Assert.Equal("5/" + XQContext.Hero.GetCurrentInventorySize(), controls.gameObject.FindByName<Text>("TxtInventoryCount").text);
            Assert.Equal("2", controls.gameObject.FindByName<Text>("TxtPotionHPCount").text);
            Assert.True(controls.gameObject.FindByName("BtnRoll").activeSelf);

            GameCardSpell spell = XQContext.Hero.Spells[0];
            spell.CurrentCooldown = 1f;
            FrameLoop.Run(45);
            Assert.Equal(0f, spell.CurrentCooldown);
            XQContext.Hero.HPCurrent = 10;
            Press("QuickHP");
            Assert.True(XQContext.Hero.HPCurrent > 10);
            Assert.Equal("1", controls.gameObject.FindByName<Text>("TxtPotionHPCount").text);
            Press("PauseGame");
            Assert.True(scene.GetComponentsInChildren<GamePauseWindow>(true).Single().IsOpen);
            Assert.Empty(Errors());

            SceneManager.LoadScene("MainMenuScene");
            FrameLoop.Step();
            Assert.Null(GameActionsPanel.Instance);
            XQContext.CreateNewGameSlot(true);
            controls = LevelPrefabs.CreateInstance<GameActionsPanel>("GameScene", "CONTROLS", null);
            FrameLoop.Step();
            controls.SetActionsEnabled(false);
            controls.SetActionsEnabled(true);
            Assert.True(controls.gameObject.FindByName("BtnAttack").activeSelf);
            Assert.False(controls.gameObject.FindByName("BtnRoll").activeSelf);
        }
    }
}
