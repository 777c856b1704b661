/*
 * Drives the hero-management and shop scenes through the same handler methods their buttons call,
 * and steps frames with FrameLoop so scene loads and dialogs take effect. Visit builds an act-3
 * slot in a base level and walks the hero into an NPC. Merchant then presses one merchant-window
 * button and returns the ShopScene that loads, and Answer settles the single open ConfirmDialog.
 * Every step shares the static XQContext, so each setup callback changes gold, arcanes or
 * equipment before the scene reads them. Each test ends by going back, calling Reload, and
 * asserting on the slot as it was read back.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Scenes;
using static Zenvodor.XQuestARPG1.Tests.TestWorld;
using Object = UnityEngine.Object;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// The hero-management and shop screens, reached as the game reaches them: act selection's
    /// hero button, and a level's allies NPC and merchant. The slot is read back from its file.
    /// </summary>
    public class ManagementScenesTests
    {
        /// <summary>The slot as the next start of the game loads it.</summary>
        private static void Reload()
        {
            // The id is read before Restart because the lookup that follows finds the slot by this
            // id.
            string slotId = XQContext.Slot.SlotId;
            Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));
        }

        /// <summary>The confirm dialog open now, answered.</summary>
        private static string Answer(bool yes)
        {
            // Single fails the test unless exactly one confirm dialog is open.
            ConfirmDialog dlg = Object.FindObjectsOfType<ConfirmDialog>().Single(d => d.IsOpen);
            // The message is read before answering, so the caller gets the text that was shown
            // when the choice was made.
            string message = dlg.txtMessage.text;
            if (yes)
            {
                dlg.ButtonYesClicked();
            }
            else
            {
                dlg.ButtonNoClicked();
            }
            // One frame lets the answer's effects, such as loading the marketplace, happen before
            // the caller goes on.
            FrameLoop.Step();
            return message;
        }

        /// <summary>An act-3 warrior in the base walks into the NPC TNpc; setup shapes the slot first.</summary>
        private static GameScene Visit<TNpc>(Action setup) where TNpc : Component
        {
            LevelTests.Act3Slot("Q3_02P", "TalkToVillagers");
            // setup runs after the act-3 slot exists but before the level opens, so the scene
            // reads the gold and items it sets.
            setup();
            // The base scene gets a child named Npc that carries the TNpc component the hero will
            // walk into.
            GameScene level = LevelTests.Open<LevelTests.TestBaseScene>(scene => Child(scene, "Npc", typeof(TNpc)));
            FrameLoop.Step();
            Enter(level.GetComponentInChildren<TNpc>(), level.GetComponentInChildren<HeroController>().GetComponent<CharacterController>());
            return level;
        }

        /// <summary>The merchant's screen that choice (a button of the merchant's window) opens.</summary>
        private static ShopScene Merchant(Action<GameMerchantWindow> choice, Action setup)
        {
            choice(Visit<NpcMerchantController>(setup).GetComponentInChildren<GameMerchantWindow>());
            // Two frames let the shop scene load and start before it is looked up.
            FrameLoop.Run(2);
            return Object.FindObjectOfType<ShopScene>();
        }

        private static ItemSelectableIconPanel Spell(XQConsts.SpellCardTypes spellType)
        {
            // Fails unless exactly one icon shows a spell of this type.
            return Object.FindObjectsOfType<ItemSelectableIconPanel>().Single(i => i.Item is GameCardSpell spell && spell.SpellType == spellType);
        }

        [Fact]
        public void Hero_management_from_act_selection_spends_a_stat_point_learns_and_binds_a_spell_equips_and_keeps_the_journal()
        {
            Hero hero = GameStateTests.NewHero(false, false, true);
            // Level 4 with one stat point and two spell points; the checks after the reload expect
            // every point to be spent.
            hero.CharLevel = 4;
            hero.AvailableStatsPoints = 1;
            hero.AvailableSpellPoints = 2;
            GameCardEquipment helmet = new GameCardEquipment(XQConsts.EquipCardTypes.HeadFighter), sword = new GameCardEquipment(XQConsts.EquipCardTypes.Sword05);
            XQContext.Equipments.AddRange(new[] { sword, helmet });
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            // Two completed tasks give the journal both done and pending tasks.
            XQContext.ActiveTaskCompleted();
            XQContext.ActiveTaskCompleted();
            // The strength before spending is kept, so the reloaded value can be checked as
            // exactly one higher.
            int str = hero.Stats.UserStr;

            MenuScenesTests.Load<ActSelectionScene>("ActSelectionScene").ButtonHeroManagementClicked();
            FrameLoop.Run(2);
            HeroManagementScene scene = Object.FindObjectOfType<HeroManagementScene>();
            Assert.True(scene.pnlHero.activeSelf && !scene.pnlHireAllies.activeSelf);

            scene.statsPage.statsPanel.ButtonStrClicked();
            // Pressing Str only stages the point; Confirm commits it.
            scene.statsPage.statsPanel.ButtonConfirmClicked();

            Object.FindObjectsOfType<SpellCategoryToggle>().Single(t => t.Category == XQConsts.SpellCategories.mage).OnButtonClick();
            Spell(XQConsts.SpellCardTypes.GlowingBoulder).OnButtonClick();
            scene.spellsPage.detailsPanel.BtnLearnClicked();
            // Going back after learning does not leave the scene: a confirm dialog opens first and
            // is answered yes.
            scene.ButtonBackClicked();
            FrameLoop.Step();
            Assert.Equal("HeroManagementScene", SceneManager.GetActiveScene().name);
            Answer(true);
            Spell(XQConsts.SpellCardTypes.Fireball).OnButtonClick();
            scene.spellsPage.detailsPanel.BtnLearnClicked();
            Answer(true);
            Spell(XQConsts.SpellCardTypes.GlowingBoulder).OnButtonClick();
            scene.spellsPage.detailsPanel.BtnBindingClicked();
            // Binds Glowing Boulder to the first button in the bindings grid.
            scene.spellsPage.detailsPanel.GridBindings.GetComponentsInChildren<Button>()[0].onClick.Invoke();

            // The sword, added first, starts as the selected item. Double-left shows the hero's
            // current weapon for comparison, and Single returns to the sword.
            Assert.Same(sword, scene.equipmentDetails.Item);
            scene.equipmentDetails.BtnDoubleLeftClicked();
            Assert.Same(hero.Weapon, scene.equipmentDetails.Item);
            scene.equipmentDetails.BtnSingleClicked();
            Assert.Same(sword, scene.equipmentDetails.Item);
            // The double-right button is hidden for the sword, and calling its handler anyway
            // leaves the sword unequipped.
            Assert.False(scene.equipmentDetails.btnDoubleRight.gameObject.activeSelf);
            scene.equipmentDetails.BtnDoubleRightClicked();
            Assert.DoesNotContain(hero.EquipmentSlots.GetAsList(), x => x == sword);
            // Index 1 is taken as the helmet, which the Head-slot check then confirms.
            scene.inventoryList.SelectItemAtIndex(1);
            scene.equipmentDetails.BtnDoubleRightClicked();
            Assert.Same(helmet, hero.EquipmentSlots.Get(XQConsts.EquipSlots.Head));
            // After equipping, the details panel shows the helmet in equipped mode.
            Assert.Equal(XQConsts.EquipCardTypes.HeadFighter, scene.equipmentDetails.Item.EquipmentType);
            Assert.Equal(EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementEquipped, scene.equipmentDetails.Mode);
            // Selecting the worn boots and pressing Single takes them off, leaving the Boots slot
            // empty.
            scene.equippedList.TrySelectItem(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Boots));
            scene.equipmentDetails.BtnSingleClicked();
            Assert.Null(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Boots));

            Assert.Equal(XQContext.ActiveQuest.Info.QuestTitle, scene.taskList.txtQuestTitle.text);
            TaskListItemPanel[] tasks = Object.FindObjectsOfType<TaskListItemPanel>();
            // Distinct keeps the order of first appearance, so the first panel found must be
            // completed, at least one incomplete task must follow, and no other values may occur.
            Assert.Equal(new[] { true, false }, tasks.Select(t => t.Item.IsCompleted).Distinct());
            // The highest task id shown must be the first incomplete task's id.
            Assert.Equal(XQContext.ActiveQuest.GetFirstIncompleteTaskId(), tasks.Max(t => t.Item.Id));

            scene.ButtonBackClicked();
            FrameLoop.Step();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
            Reload();
            hero = XQContext.Hero;
            // One more Str point, with both point pools empty.
            Assert.Equal(new[] { str + 1, 0, 0 }, new[] { hero.Stats.UserStr, hero.AvailableStatsPoints, hero.AvailableSpellPoints });
            // Each pair of values is one spell's level followed by its button binding.
            Assert.Equal(new[] { 2, 2, 1, 1 }, hero.Spells.SelectMany(x => new[] { x.SpellLevel, x.ButtonBinding }));
            // Compared by AssignedCardId because the reloaded slot holds objects read back from
            // the file.
            Assert.Equal(helmet.AssignedCardId, hero.EquipmentSlots.Get(XQConsts.EquipSlots.Head).AssignedCardId);
            Assert.Null(hero.EquipmentSlots.Get(XQConsts.EquipSlots.Boots));
            // FrameLoop must have recorded no errors across every frame in the test.
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void The_allies_NPC_hires_an_ally_only_when_the_purse_covers_it()
        {
            // With the purse emptied, any hire must fail.
            Visit<NpcAlliesController>(() => XQContext.Slot.PlayerGold = 0);
            FrameLoop.Run(2);
            HeroManagementScene scene = Object.FindObjectOfType<HeroManagementScene>();
            Assert.True(scene.pnlHireAllies.activeSelf && !scene.pnlHero.activeSelf);
            // Index 1 is the ally shown after one Next click from the first.
            Ally ally = LevelHelper.GetAlliesForHire(XQContext.LocationId, XQContext.Hero.CharLevel)[1];
            scene.ButtonNextAllyClicked();
            Assert.Equal(ally.HireGoldCost.ToString("#,##0"), scene.txtAllyGold.text);
            Assert.NotNull(scene.allyDisplay.AllyVisual);

            // Hiring without gold shows the no-gold message; answering yes opens the marketplace
            // and no ally is hired.
            scene.ButtonHireClicked();
            Assert.Equal("gamenogold", Answer(true));
            Assert.NotEqual(ally.AllyType, XQContext.Slot.Ally.AllyType);
            Assert.Equal("MarketplaceScene", SceneManager.GetActiveScene().name);

            // The purse is set to exactly the hire cost, so hiring should leave both balances at
            // zero.
            XQContext.Slot.PlayerGold = ally.HireGoldCost;
            XQContext.Slot.PlayerArcanes = ally.HireArcanesCost;
            Object.FindObjectOfType<MarketplaceScene>().ButtonBackClicked();
            FrameLoop.Run(2);
            // Coming back loads a new scene instance, which must be found again, and the ally must
            // be chosen again with Next.
            scene = Object.FindObjectOfType<HeroManagementScene>();
            scene.ButtonNextAllyClicked();
            scene.ButtonHireClicked();
            Assert.Equal("0", scene.txtAllyGold.text);
            scene.ButtonBackClicked();
            Reload();
            Assert.Equal(ally.AllyType, XQContext.Slot.Ally.AllyType);
            Assert.Equal(new[] { 0, 0 }, new[] { XQContext.Slot.PlayerGold, XQContext.Slot.PlayerArcanes });
        }

        [Fact]
        public void The_merchants_shop_buys_what_gold_covers_sells_buys_back_repairs_and_trades_potions()
        {
            GameCardEquipment worn = null;
            // worn is captured inside setup because the hero's weapon exists only once the act-3
            // slot is built.
            ShopScene shop = Merchant(m => m.ButtonShopClicked(), () =>
            {
                XQContext.Slot.PlayerGold = 0;
                worn = XQContext.Hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponPrimary);
                // A durability of 1 puts the weapon on the repair tab.
                worn.Durability = 1;
            });
            // The stock item selected first is the one the tests buy.
            GameCardEquipment stock = shop.equipmentDetails.Item;
            shop.equipmentDetails.BtnSingleClicked();
            // With no gold, answering no leaves the item unbought.
            Assert.Equal("gamenogold", Answer(false));
            Assert.DoesNotContain(XQContext.Equipments, x => x == stock);

            // gold tracks the balance the test expects through each trade that follows.
            int gold = XQContext.Slot.PlayerGold = 100000;
            shop.equipmentDetails.BtnSingleClicked();
            Assert.Contains(XQContext.Equipments, x => x == stock);
            // The displayed balance drops by the item's cost, and the selection moves on to
            // another stock item.
            Assert.Equal((gold -= stock.GoldCost).ToString("#,##0"), shop.goldPanel.txtGold.text);
            Assert.NotSame(stock, shop.equipmentDetails.Item);

            shop.ButtonTabClicked(EquipmentListPanel.ItemsListTypes.MarketSell);
            // The item just bought is the first on the sell tab.
            Assert.Same(stock, shop.equipmentDetails.Item);
            shop.equipmentDetails.BtnSingleClicked();
            Assert.DoesNotContain(XQContext.Equipments, x => x == stock);
            // After selling and then buying back, gold equals the post-purchase balance, so buying
            // back costs exactly what selling earned.
            shop.ButtonTabClicked(EquipmentListPanel.ItemsListTypes.MarketBuyBack);
            shop.equipmentDetails.BtnSingleClicked();
            Assert.Contains(XQContext.Equipments, x => x == stock);
            Assert.Equal(gold, XQContext.Slot.PlayerGold);

            shop.ButtonTabClicked(EquipmentListPanel.ItemsListTypes.MarketRepair);
            // The repair tab selects the worn weapon and shows its repair cost.
            Assert.Same(worn, shop.equipmentDetails.Item);
            Assert.Equal(worn.RepairCost.ToString("#,##0"), shop.equipmentDetails.txtGoldCost.text);
            shop.equipmentDetails.BtnSingleClicked();
            gold -= worn.RepairCost;

            int potions = XQContext.Items.Count;
            // Buys one HP potion; selling an item from the item sell tab below keeps the item
            // count unchanged after the reload.
            shop.itemDetails.BtnSingleClicked();
            gold -= new GameCardItem(XQConsts.ItemCardTypes.PotionHP01).GoldCost;
            shop.ButtonItemsTabClicked(ItemDetailsPanel.ItemDetailsModes.MarketSell);
            gold += shop.itemDetails.Item.SellCost;
            shop.itemDetails.BtnSingleClicked();

            shop.ButtonBackClicked();
            Reload();
            Assert.Equal(gold, XQContext.Slot.PlayerGold);
            Assert.Equal(potions, XQContext.Items.Count);
            // Equals rather than reference, because the reload creates new objects.
            Assert.Contains(XQContext.Equipments, x => x.Equals(stock));
            // The repair brings durability back to its maximum.
            Assert.Equal(worn.GetDurabilityMax(), XQContext.Hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponPrimary).Durability);
        }

        [Fact]
        public void The_merchant_identifies_an_item_for_its_gold_and_arcanes()
        {
            // The item is created unidentified, as the next assertions confirm.
            GameCardEquipment unknown = new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare, 0, true);
            ShopScene shop = Merchant(m => m.ButtonIdentifyClick(), () =>
            {
                XQContext.Equipments.Add(unknown);
                XQContext.Slot.PlayerGold = 1000;
                XQContext.Slot.PlayerArcanes = 0;
            });
            // Identifying costs 185 gold and 3 arcanes; the purse holds 1000 gold and no arcanes.
            Assert.Equal(new[] { "185", "3" }, new[] { shop.identifyDetails.txtGoldCost.text, shop.identifyDetails.txtArcaneCost.text });
            shop.identifyDetails.BtnSingleClicked();
            // Gold covers the cost but arcanes do not, so the arcanes message appears and
            // answering no leaves the item unidentified.
            Assert.Equal("gamenoarcanes", Answer(false));
            Assert.True(unknown.IsUnidentified);

            // The arcanes purchase button leads to the marketplace; the test then gives exactly 3
            // arcanes and returns to a new shop instance.
            shop.goldPanel.ButtonIAPArcanesClicked();
            FrameLoop.Step();
            Assert.Equal("MarketplaceScene", SceneManager.GetActiveScene().name);
            XQContext.Slot.PlayerArcanes = 3;
            Object.FindObjectOfType<MarketplaceScene>().ButtonBackClicked();
            FrameLoop.Run(2);
            shop = Object.FindObjectOfType<ShopScene>();
            shop.identifyDetails.BtnSingleClicked();
            // Once the item is identified, the identify panel is hidden.
            Assert.False(shop.identifyDetails.gameObject.activeSelf);
            shop.ButtonBackClicked();
            Reload();
            Assert.False(XQContext.Equipments.Single(x => x.Equals(unknown)).IsUnidentified);
            // 1000 − 185 = 815 gold, and the 3 arcanes are used up.
            Assert.Equal(new[] { 815, 0 }, new[] { XQContext.Slot.PlayerGold, XQContext.Slot.PlayerArcanes });
        }

        [Fact]
        public void The_merchants_sockets_extract_a_gem_and_enchant_it_again_but_not_beside_one_of_its_group()
        {
            // Both items are rare Accessory3. The ring has one suffix slot holding fire, and the
            // amulet has two slots with ice in one, leaving one free.
            GameCardEquipment ring = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory3, XQConsts.EquipRarities.C_Rare);
            GameCardEquipment amulet = new GameCardEquipment(XQConsts.EquipCardTypes.Accessory3, XQConsts.EquipRarities.C_Rare);
            EquipmentAffix fire = StatsTests.Affix(XQConsts.EquipmentAffixesTypes.firedmgV_pct, 2);
            ShopScene shop = Merchant(m => m.ButtonSocketsClicked(), () =>
            {
                ring.SuffixesSlots = 1;
                ring.Suffixes.Add(fire);
                amulet.SuffixesSlots = 2;
                amulet.Suffixes.Add(StatsTests.Affix(XQConsts.EquipmentAffixesTypes.icedmgV_pct, 1));
                XQContext.Equipments.AddRange(new[] { ring, amulet });
                XQContext.Slot.PlayerGold = 5000;
                XQContext.Slot.PlayerArcanes = 2;
            });
            shop.ButtonTabClicked(EquipmentListPanel.ItemsListTypes.SocketsExtract);
            shop.equipmentList.TrySelectItem(ring.AssignedCardId);
            Assert.Same(fire, shop.gemDetails.Affix);
            shop.gemDetails.BtnSingleClicked();
            // Extracting moves the fire gem off the ring into XQContext.Affixes as the only loose
            // gem.
            Assert.Equal(new[] { fire }, XQContext.Affixes);

            shop.ButtonTabClicked(EquipmentListPanel.ItemsListTypes.SocketsInfuse);
            shop.equipmentList.TrySelectItem(amulet.AssignedCardId);
            Assert.Same(fire, shop.gemDetails.Affix);
            // With the amulet selected, the fire gem is offered but the infuse button is hidden,
            // since its free slot sits beside the ice affix.
            Assert.False(shop.gemDetails.btnSingle.gameObject.activeSelf);
            // The ring, now empty, accepts the gem.
            shop.equipmentList.TrySelectItem(ring.AssignedCardId);
            shop.gemDetails.BtnSingleClicked();

            shop.ButtonBackClicked();
            Reload();
            Assert.Equal(XQConsts.EquipmentAffixesTypes.firedmgV_pct, XQContext.Equipments.Single(x => x.Equals(ring)).Suffixes.Single().Type);
            Assert.Empty(XQContext.Affixes);
            // The 5000 gold and 2 arcanes are used up across the extraction and the infusion.
            Assert.Equal(new[] { 0, 0 }, new[] { XQContext.Slot.PlayerGold, XQContext.Slot.PlayerArcanes });
        }
    }
}
