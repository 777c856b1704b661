/*
 * Start reads XQContext.ShopMode, shows only the panels of that mode, wires the list and details
 * events, and opens the first tab. A single equipment list serves every tab. listType remembers
 * the tab, ButtonTabClicked sets the modes of the details panels, and LoadEquipments rebuilds the
 * list from the context, the merchant's stock or the sold pieces. Each trade handler checks the
 * purse, trades through XQContext, and then TradeDone refreshes the gold shown and rebuilds the
 * list at the same index. Potions use a separate list and details pair with their own buy and sell
 * modes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Scenes
{
    /// <summary>
    /// The merchant's screen, opened from a level's merchant, by XQContext.ShopMode: Shop
    /// (equipment bought, sold, bought back and repaired; potions bought and sold), Identify, or
    /// Sockets (gems enchanted into an item or extracted from it). What the purse does not cover
    /// is refused. Back saves the slot.
    /// </summary>
    public class ShopScene : BaseUIScene
    {
        public PlayerGoldArcanesPanel goldPanel;
        public EquipmentListPanel equipmentList;
        public EquipmentDetailsPanel equipmentDetails;
        public ItemListPanel itemList;
        public ItemDetailsPanel itemDetails;
        public IdentifyDetailsPanel identifyDetails;
        public GemDetailsPanel gemDetails;

        /// <summary>
        /// Filled once per visit for the hero's level, and a piece that is bought is removed from
        /// it.
        /// </summary>
        private List<GameCardEquipment> merchantEquipments;
        /// <summary>
        /// Holds one card for each item type whose card is purchasable. Buying adds a new card, so
        /// this list keeps its entries.
        /// </summary>
        private List<GameCardItem> merchantItems;
        // What was sold in this visit can be bought back for what it paid.
        private readonly List<GameCardEquipment> soldEquipments = new List<GameCardEquipment>();
        /// <summary>
        /// The current tab. It decides both what the list holds and what the details button does.
        /// </summary>
        private EquipmentListPanel.ItemsListTypes listType;

        protected override string SceneMusic
        {
            get { return "main-menu-1"; }
        }

        public override void Start()
        {
            base.Start();
            XQConsts.ManagementModes mode = XQContext.ShopMode;
            SetActive(itemList, mode == XQConsts.ManagementModes.Shop);
            SetActive(itemDetails, mode == XQConsts.ManagementModes.Shop);
            SetActive(identifyDetails, mode == XQConsts.ManagementModes.Identify);
            SetActive(gemDetails, mode == XQConsts.ManagementModes.Sockets);
            goldPanel.OpenIAPDialog += isGold => OpenMarketplace();
            goldPanel.UpdateCurrentGold(false, false);
            equipmentList.OnItemSelected += EquipmentList_OnItemSelected;
            equipmentDetails.ButtonSingleClicked += EquipmentDetails_ButtonSingleClicked;
            itemList.OnItemSelected += itemDetails.SetCurrentItem;
            itemDetails.ButtonSingleClicked += ItemDetails_ButtonSingleClicked;
            identifyDetails.ButtonSingleClicked += IdentifyDetails_ButtonSingleClicked;
            gemDetails.ButtonSingleClicked += GemDetails_ButtonSingleClicked;

            // Only Shop mode fills the merchant lists, and the tabs opened in the other modes do
            // not read them.
            if (mode == XQConsts.ManagementModes.Shop)
            {
                merchantEquipments = CardsHelper.GetMerchantEquipments(XQContext.Hero.CharLevel);
                merchantItems = Enum.GetValues(typeof(XQConsts.ItemCardTypes)).Cast<XQConsts.ItemCardTypes>()
                    .Select(x => new GameCardItem(x)).Where(x => x.IsPurchasable).ToList();
                ButtonItemsTabClicked(ItemDetailsPanel.ItemDetailsModes.MarketPurchase);
                ButtonTabClicked(EquipmentListPanel.ItemsListTypes.MarketPurchase);
            }
            else
            {
                // Identify opens its own tab, and Sockets opens the enchant tab.
                ButtonTabClicked(mode == XQConsts.ManagementModes.Identify ? EquipmentListPanel.ItemsListTypes.Identify : EquipmentListPanel.ItemsListTypes.SocketsInfuse);
            }
        }

        /// <summary>
        /// The equipment list of a tab: the merchant's stock, the pieces carried to sell, those
        /// sold here to buy back, the worn-out ones to repair, the unidentified ones, those with a
        /// free socket to enchant or with gems to extract.
        /// </summary>
        public void ButtonTabClicked(EquipmentListPanel.ItemsListTypes tab)
        {
            listType = tab;
            equipmentList.SetMode(tab);
            // The four market tabs map to their own details modes, and every other tab uses
            // SocketsNoActions. The gem panel extracts only on SocketsExtract and enchants on
            // every other tab.
            EquipmentDetailsPanel.EquipmentDetailsModes detailsMode = EquipmentDetailsPanel.EquipmentDetailsModes.SocketsNoActions;
            if (tab == EquipmentListPanel.ItemsListTypes.MarketPurchase) detailsMode = EquipmentDetailsPanel.EquipmentDetailsModes.MarketBuy;
            else if (tab == EquipmentListPanel.ItemsListTypes.MarketSell) detailsMode = EquipmentDetailsPanel.EquipmentDetailsModes.MarketSell;
            else if (tab == EquipmentListPanel.ItemsListTypes.MarketBuyBack) detailsMode = EquipmentDetailsPanel.EquipmentDetailsModes.MarketBuyBack;
            else if (tab == EquipmentListPanel.ItemsListTypes.MarketRepair) detailsMode = EquipmentDetailsPanel.EquipmentDetailsModes.MarketRepair;
            equipmentDetails.SetCurrentMode(detailsMode);
            gemDetails.SetCurrentMode(tab == EquipmentListPanel.ItemsListTypes.SocketsExtract ? GemDetailsPanel.GemDetailsModes.Extract : GemDetailsPanel.GemDetailsModes.Enchant);
            // A tab switch selects from index 0.
            LoadEquipments(0);
        }

        private void LoadEquipments(int selectedIdx)
        {
            List<GameCardEquipment> owned = XQContext.Equipments;
            List<GameCardEquipment> worn = XQContext.Hero.EquipmentSlots.GetAsList();
            List<GameCardEquipment> items;
            switch (listType)
            {
                case EquipmentListPanel.ItemsListTypes.MarketPurchase: items = merchantEquipments; break;
                // Pieces for sale are the carried ones that are not worn.
                case EquipmentListPanel.ItemsListTypes.MarketSell: items = owned.Where(x => !worn.Contains(x)).ToList(); break;
                case EquipmentListPanel.ItemsListTypes.MarketBuyBack: items = soldEquipments; break;
                // A piece needs repair when its durability is at least 0 and below its maximum.
                // With a maximum of 50, durability 30 is listed, while 50 and -1 are not.
                case EquipmentListPanel.ItemsListTypes.MarketRepair: items = owned.Where(x => x.Durability >= 0 && x.Durability < x.GetDurabilityMax()).ToList(); break;
                case EquipmentListPanel.ItemsListTypes.Identify: items = owned.Where(x => x.IsUnidentified).ToList(); break;
                // Enchanting needs a free socket, so 2 suffixes in 3 slots are listed and 3 in 3
                // are not. The default case, which covers SocketsExtract, lists identified pieces
                // that have at least one gem.
                case EquipmentListPanel.ItemsListTypes.SocketsInfuse: items = owned.Where(x => !x.IsUnidentified && x.Suffixes.Count < x.SuffixesSlots).ToList(); break;
                default: items = owned.Where(x => !x.IsUnidentified && x.Suffixes.Count > 0).ToList(); break;
            }
            equipmentList.SetItems(items);
            // The previous index is kept after a trade. When SelectItemAtIndex returns false, for
            // example after the last piece was sold, the first piece is selected instead.
            if (!equipmentList.SelectItemAtIndex(selectedIdx))
            {
                equipmentList.SelectFirstItem();
            }
        }

        private void EquipmentList_OnItemSelected(GameCardEquipment item, int itemIdx)
        {
            equipmentDetails.SetCurrentItem(item, itemIdx);
            // In Identify the identify panel follows the selection. In Sockets mode the gem panel
            // is reset to gem 0 for the new piece.
            if (listType == EquipmentListPanel.ItemsListTypes.Identify)
            {
                identifyDetails.SetCurrentItem(item, itemIdx);
            }
            else if (XQContext.ShopMode == XQConsts.ManagementModes.Sockets)
            {
                ButtonGemClicked(0);
            }
        }

        /// <summary>
        /// The gem picked for the piece shown: a loose gem to enchant it with, or one of its own
        /// to extract.
        /// </summary>
        public void ButtonGemClicked(int gemIdx)
        {
            GameCardEquipment equip = equipmentDetails.Item;
            // Enchant offers the loose gems in XQContext.Affixes, and extract offers the piece's
            // own suffixes. With no piece, or an index past the list, a null gem is passed.
            List<EquipmentAffix> gems = equip == null ? null
                : gemDetails.Mode == GemDetailsPanel.GemDetailsModes.Enchant ? XQContext.Affixes : equip.Suffixes;
            gemDetails.SetCurrentItem(equip, gems != null && gemIdx < gems.Count ? gems[gemIdx] : null, gemIdx);
        }

        private void EquipmentDetails_ButtonSingleClicked(GameCardEquipment item, int itemIdx)
        {
            if (listType == EquipmentListPanel.ItemsListTypes.MarketSell)
            {
                // Selling needs no purse check, and the piece is remembered for buying back.
                XQContext.SellEquipment(item);
                soldEquipments.Add(item);
            }
            else if (listType == EquipmentListPanel.ItemsListTypes.MarketPurchase)
            {
                if (!CheckPurse(item.GoldCost, 0)) return;
                XQContext.BuyEquipment(item);
                merchantEquipments.Remove(item);
            }
            else if (listType == EquipmentListPanel.ItemsListTypes.MarketBuyBack)
            {
                if (!CheckPurse(item.SellCost, 0)) return;
                XQContext.BuyBackEquipment(item);
                soldEquipments.Remove(item);
            }
            else if (listType == EquipmentListPanel.ItemsListTypes.MarketRepair)
            {
                if (!CheckPurse(item.RepairCost, 0)) return;
                // Repair is paid straight from PlayerGold here, then the durability is set to its
                // maximum.
                XQContext.Slot.PlayerGold -= item.RepairCost;
                item.Durability = item.GetDurabilityMax();
            }
            // Reached after every branch, including a tab that matches none of them.
            TradeDone(itemIdx);
        }

        private void IdentifyDetails_ButtonSingleClicked(GameCardEquipment item, int itemIdx)
        {
            int goldCost, arcanesCost;
            LevelHelper.GetIdentifyItemCosts(item, out goldCost, out arcanesCost);
            if (CheckPurse(goldCost, arcanesCost))
            {
                XQContext.IdentifyEquipment(item);
                TradeDone(itemIdx);
            }
        }

        private void GemDetails_ButtonSingleClicked(GameCardEquipment equip, EquipmentAffix affix, int affixIdx)
        {
            int goldCost, arcanesCost;
            bool enchant = gemDetails.Mode == GemDetailsPanel.GemDetailsModes.Enchant;
            if (enchant)
            {
                // Enchanting and extracting each take their costs from their own LevelHelper
                // method, based on the gem.
                LevelHelper.GetEnchantSocketsCosts(affix, out goldCost, out arcanesCost);
            }
            else
            {
                LevelHelper.GetExtractSocketsCosts(affix, out goldCost, out arcanesCost);
            }
            if (CheckPurse(goldCost, arcanesCost))
            {
                if (enchant)
                {
                    XQContext.EnchantAffix(equip, affix);
                }
                else
                {
                    XQContext.ExtractAffix(equip, affix);
                }
                // The gem event carries the gem's index, so the list's selected index is used to
                // keep the piece selected.
                TradeDone(equipmentList.GetSelectedIndex());
            }
        }

        private void TradeDone(int itemIdx)
        {
            goldPanel.UpdateCurrentGold(true, true);
            LoadEquipments(itemIdx);
        }

        /// <summary>
        /// Potions and scrolls: the merchant's to buy, or the hero's to sell.
        /// </summary>
        public void ButtonItemsTabClicked(ItemDetailsPanel.ItemDetailsModes mode)
        {
            itemList.SetCurrentMode(mode);
            itemDetails.SetCurrentMode(mode);
            LoadItems(XQConsts.ItemCardTypes.None);
        }

        private void LoadItems(XQConsts.ItemCardTypes selectedType)
        {
            // Buy mode lists the merchant's cards, and sell mode lists the hero's sellable items
            // sorted by type.
            itemList.SetItems(itemList.Mode == ItemDetailsPanel.ItemDetailsModes.MarketPurchase ? merchantItems
                : XQContext.Items.Where(x => x.IsSellable).OrderBy(x => x.ItemType).ToList());
            itemList.SelectFirstItem();
            // The first item is selected first, and then TrySelectItemType may move the selection
            // to the type just traded. After a tab change, None is passed.
            itemList.TrySelectItemType(selectedType);
        }

        private void ItemDetails_ButtonSingleClicked(GameCardItem item, int itemIdx)
        {
            if (itemList.Mode == ItemDetailsPanel.ItemDetailsModes.MarketPurchase)
            {
                if (!CheckPurse(item.GoldCost, 0)) return;
                // A new card of the same type is bought, so the merchant's card stays in the list.
                XQContext.BuyItem(new GameCardItem(item.ItemType));
            }
            else
            {
                XQContext.SellItem(item);
            }
            goldPanel.UpdateCurrentGold(true, false);
            LoadItems(item.ItemType);
        }

        public override void ButtonBackClicked()
        {
            // The slot is saved with its own save type before the scene is left.
            XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
            base.ButtonBackClicked();
        }
    }
}
