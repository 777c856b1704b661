/*
 * Lists a set of consumable cards as selectable icons, merging cards of the same type into one
 * icon with a count. SetItems builds the grouped list and one icon per entry, keeping items and
 * itemsIcons in the same order so one index addresses both. Icon clicks, SelectFirstItem and
 * TrySelectItemType all go through ItemIcon_OnItemButtonClicked, which moves the highlight and
 * raises OnItemSelected for a details view. Mode only changes the title.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class ItemListPanel : BaseUI
    {
        /// <summary>
        /// Grouped entries, one per item type, in order of first appearance; index i here matches
        /// icon i in itemsIcons.
        /// </summary>
        private List<GameCardItem> items;

        private List<ItemSelectableIconPanel> itemsIcons;

        [Header("UI Objects")]
        public GameObject GridItems = null;
        public GameObject ItemIconPrefab = null;
        public Text txtTitle = null;
        public Text txtAvailableSpace = null;

        public ItemDetailsPanel.ItemDetailsModes Mode = ItemDetailsPanel.ItemDetailsModes.GameConsumables;

        #region Events
        public void SetCurrentMode(ItemDetailsPanel.ItemDetailsModes mode)
        {
            this.Mode = mode;
        }

        /// <summary>
        /// Returns true when there is an entry to select. On an empty or unset list it still raises
        /// OnItemSelected with null and -1, so a listener can clear its details.
        /// </summary>
        public bool SelectFirstItem()
        {
            if (this.items != null && this.items.Count > 0)
            {
                this.ItemIcon_OnItemButtonClicked(this.items[0], 0);
                return true;
            }
            else
            {
                if (this.OnItemSelected != null)
                {
                    this.OnItemSelected(null, -1);
                }
                return false;
            }
        }


        /// <summary>
        /// Selects the first grouped entry of the given type; if none matches, the selection and
        /// listeners are left as they were.
        /// </summary>
        public void TrySelectItemType(XQConsts.ItemCardTypes itemType)
        {
            if (this.items != null && this.items.Count > 0)
            {
                for (int i = 0; i < this.items.Count; i++)
                {
                    if (this.items[i].ItemType == itemType)
                    {
                        this.ItemIcon_OnItemButtonClicked(this.items[i], i);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Set items
        /// </summary>
        /// <param name="origItems"></param>
        public void SetItems(List<GameCardItem> origItems)
        {
            try
            {
                if (this.Mode == ItemDetailsPanel.ItemDetailsModes.MarketPurchase)
                {
                    SetTextAndActive(this.txtTitle, XRes.GetString("gameItemSale"));
                }
                else 
                {
                    SetTextAndActive(this.txtTitle, XRes.GetString("gameInventoryList"));
                }
                // Free inventory space is read from the hero when the list is built and is not
                // refreshed afterwards.
                SetTextAndActive(this.txtAvailableSpace, XRes.GetString("gameItemsAvailable") + ": " + XQContext.Hero.GetInventorySpace());

                this.items = GroupByItemTypes(origItems);
                // Old icons are destroyed before the new ones are made, so calling SetItems again
                // replaces the grid instead of adding to it.
                UIHelper.DestroyChildren(this.GridItems.transform);
                this.itemsIcons = new List<ItemSelectableIconPanel>();
                for (int i = 0; i < items.Count; i++)
                {
                    GameCardItem item = items[i];
                    ItemSelectableIconPanel panel = MonoBehaviour.Instantiate(this.ItemIconPrefab).GetComponent<ItemSelectableIconPanel>();
                    // The index given here is the position in the grouped list, which is what a
                    // click reports back.
                    panel.SetCurrentItem(item, i);
                    panel.transform.SetParent(this.GridItems.transform);
                    // Reset after parenting so each icon keeps unit scale under the grid.
                    panel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    panel.OnItemButtonClicked += new ItemSelectableIconPanel.OnItemButtonClickedDelegate(ItemIcon_OnItemButtonClicked);
                    this.itemsIcons.Add(panel);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }


        /// <summary>
        /// Group by item types... 
        /// </summary>
        /// <param name="origItems"></param>
        /// <returns></returns>
        private List<GameCardItem> GroupByItemTypes(List<GameCardItem> origItems)
        {
            List<GameCardItem> groupedItems = new List<GameCardItem>();
            foreach (GameCardItem origItem in origItems)
            {
                int groupItemIdx = -1;
                for (int i = 0; i < groupedItems.Count; i++)
                {
                    if (groupedItems[i].ItemType == origItem.ItemType)
                    {
                        groupItemIdx = i;
                        break;
                    }
                }
                if (groupItemIdx >= 0)
                {
                    groupedItems[groupItemIdx].ItemsCountUI++;
                }
                else
                {
                    origItem.ItemsCountUI = 1;
                    groupedItems.Add(origItem);
                }
            }
            return groupedItems;
        }


        /// <summary>
        /// Unselect the other icons
        /// </summary>
        public void UnselectAll()
        {
            for (int i = 0; i < this.itemsIcons.Count; i++)
            {
                this.itemsIcons[i].IsSelected = false;
            }
        }
        #endregion

        #region Delegates
        public delegate void OnItemSelectedDelegate(GameCardItem item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;
        /// <summary>
        /// Clears every highlight before marking the chosen one, so at most one icon is
        /// highlighted. The card is cast with as, so a card that is not a GameCardItem is reported
        /// as null. Errors are written to the Unity log and not rethrown.
        /// </summary>
        private void ItemIcon_OnItemButtonClicked(GameCard item, int itemIdx)
        {
            try
            {
                UnselectAll();
                this.itemsIcons[itemIdx].IsSelected = true;

                if (OnItemSelected != null)
                {
                    OnItemSelected((item as GameCardItem), itemIdx);
                }
            }
            catch (Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
        #endregion
    }
}
