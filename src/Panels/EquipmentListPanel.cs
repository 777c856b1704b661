/*
 * Shows a list of equipment in a grid, with one EquipmentListItemPanel per item, and keeps track
 * of which single entry is selected. SetMode must come before SetItems, because SetItems uses the
 * mode for the title and passes it to each entry. Clicks from the entries and the programmatic
 * Select methods all go through one handler, which clears the selection, marks one entry and
 * raises OnItemSelected. The indexes of items and itemsIcons line up because both are filled in
 * the same loop.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels {
    public class EquipmentListPanel : BaseUI {
        public GridLayoutGroup GridItems;
        public GameObject ItemIconPrefab;

        public Text txtTitle;

        /// <summary>
        /// Read only when SetItems runs, so changing it later does not restyle entries that already
        /// exist.
        /// </summary>
        private ItemsListTypes listType;

        /// <summary>
        /// The list passed to SetItems, stored as given. The selection methods index into it, and
        /// they assume its count still equals the number of entry panels.
        /// </summary>
        private List<GameCardEquipment> items;
        /// <summary>
        /// Entry panels in the same order as items, so itemsIcons[i] shows items[i].
        /// </summary>
        private List<EquipmentListItemPanel> itemsIcons;

        public delegate void OnItemSelectedDelegate(GameCardEquipment item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;

        /// <summary>
        /// Only the three market types change the title. The market sell, repair and buy-back types
        /// also change which price each entry shows.
        /// </summary>
        public enum ItemsListTypes {
            Inventory,
            MarketPurchase,
            MarketSell,
            MarketRepair,
            MarketBuyBack,
            SocketsInfuse,
            SocketsExtract,
            Identify
        }

        public void SetMode(ItemsListTypes lt) {
            this.listType = lt;
        }

        /// <summary>
        /// Returns false and selects nothing when there are no items or the index is out of range.
        /// For example, an index of 3 with three items is rejected.
        /// </summary>
        public bool SelectItemAtIndex(int selectedItemIdx) {
            if (items != null && selectedItemIdx >= 0 && items.Count > selectedItemIdx) {
                ItemIcon_OnItemButtonClicked(items[selectedItemIdx], selectedItemIdx);
                return true;
            }

            return false;
        }

        /// <summary>
        /// When nothing can be selected, it still raises OnItemSelected with null and -1, so
        /// listeners can clear their details view.
        /// </summary>
        public bool SelectFirstItem() {
            if (items != null && items.Count > 0) {
                ItemIcon_OnItemButtonClicked(items[0], 0);
                return true;
            }

            if (OnItemSelected != null) {
                OnItemSelected(null, -1);
            }

            return false;
        }

        /// <summary>
        /// Selects the first entry whose EquipmentType matches, in list order. It returns false
        /// without touching the selection if the item is null or no entry matches.
        /// </summary>
        public bool TrySelectItem(GameCardEquipment item) {
            if (item == null) {
                return false;
            }
            
            if (items != null && items.Count > 0) {
                for (int idx = 0; idx < items.Count; idx++) {
                    var eq = items[idx];
                    if (eq.EquipmentType == item.EquipmentType) { // was equipped, so may not be the exact item but have the same type
                        ItemIcon_OnItemButtonClicked(items[idx], idx);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks for an exact AssignedCardId match first. A null id or no match falls back to
        /// SelectFirstItem, and the method still returns false even when that fallback selects an
        /// entry.
        /// </summary>
        public bool TrySelectItem(string cardId) {
            if (cardId == null) {
                SelectFirstItem();
                return false;
            }

            if (items != null && items.Count > 0) {
                for (int idx = 0; idx < items.Count; idx++) {
                    var eq = items[idx];
                    if (eq.AssignedCardId == cardId) {
                        ItemIcon_OnItemButtonClicked(items[idx], idx);
                        return true;
                    }
                }
            }

            SelectFirstItem();

            return false;
        }

        /// <summary>
        /// Sets the title by mode, destroys the previous entries, then builds one new entry per
        /// item in order. The entries are not selected here, so callers use one of the Select
        /// methods afterwards.
        /// </summary>
        public void SetItems(List<GameCardEquipment> origItems) {
            try {
                if (listType == ItemsListTypes.MarketPurchase) {
                    SetTextAndActive(txtTitle, XRes.GetString("equipsForSale"));
                }
                else if (listType == ItemsListTypes.MarketSell) {
                    SetTextAndActive(txtTitle, XRes.GetString("equipsInventory"));
                }
                else if (listType == ItemsListTypes.MarketBuyBack) {
                    SetTextAndActive(txtTitle, XRes.GetString("equipsBuyBack"));
                }
                else {
                    SetTextAndActive(txtTitle, XRes.GetString("equipsAvailable"));
                }

                this.items = origItems;

                UIHelper.DestroyChildren(GridItems.transform);

                itemsIcons = new List<EquipmentListItemPanel>();
                // A null list throws here; the exception is caught and logged below, leaving the
                // grid already emptied.
                for (int idx = 0; idx < items.Count; idx++) {
                    GameCardEquipment item = items[idx];

                    EquipmentListItemPanel pnlItemIcon = Instantiate(ItemIconPrefab).GetComponent<EquipmentListItemPanel>();
                    pnlItemIcon.SetCurrentItem(item, idx, listType);
                    // The scale is reset to 1 after parenting so that the entries show at their
                    // normal size in the grid.
                    pnlItemIcon.transform.SetParent(GridItems.transform);
                    pnlItemIcon.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The handler takes a GameCard, and it can still subscribe to an event whose
                    // delegate passes GameCardEquipment because method group conversion allows a
                    // less specific parameter type.
                    pnlItemIcon.OnItemButtonClicked += ItemIcon_OnItemButtonClicked;
                    itemsIcons.Add(pnlItemIcon);
                }
            }
            catch (Exception e) {
                LogHelper.LogException(e);
            }
        }

        /// <summary>
        /// Sets IsSelected to false on every entry, which hides each selection overlay.
        /// </summary>
        public void UnselectAll() {
            for (int idx = 0; idx < itemsIcons.Count; idx++) {
                itemsIcons[idx].IsSelected = false;
            }
        }

        /// <summary>
        /// Returns the index of the first selected entry, or -1 when nothing is selected or
        /// SetItems has not run.
        /// </summary>
        public int GetSelectedIndex() {
            if (itemsIcons != null) {
                for (int idx = 0; idx < itemsIcons.Count; idx++) {
                    if (itemsIcons[idx].IsSelected) {
                        return idx;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Shared by entry clicks and the Select methods. Clearing all entries first keeps at most
        /// one entry selected at a time.
        /// </summary>
        private void ItemIcon_OnItemButtonClicked(GameCard item, int itemIdx) {
            try {
                UnselectAll();
                // This relies on itemIdx also being a valid index into itemsIcons. A failure here
                // is only written to the Unity log, and OnItemSelected is not raised.
                itemsIcons[itemIdx].IsSelected = true;
                if (OnItemSelected != null) {
                    OnItemSelected((GameCardEquipment)item, itemIdx);
                }
            }
            catch (Exception e) {
                Debug.Log("Error: " + e);
            }
        }

    }
}
