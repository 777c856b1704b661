/*
 * Builds a list of save-slot rows and keeps a single selection among them. SetItems replaces the
 * rows with one per slot and tells each row its index. A row click, or SelectFirstItem, clears
 * every highlight, highlights the row at that index and raises OnItemSelected with the slot and
 * index.
 */
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class SavedSlotsListPanel : BaseUI
    {
        private List<SaveSlotInfo> items;
        public GameObject GridItems;
        public GameObject ItemIconPrefab;
        List<SavedSlotsListItem> itemsIcons;

        public delegate void OnItemSelectedDelegate(SaveSlotInfo item, int itemIdx);

        public event OnItemSelectedDelegate OnItemSelected;

        public bool SelectFirstItem()
        {
            if (items != null && items.Count > 0)
            {
                // Goes through the click handler, so the first row is highlighted and reported the
                // same way as a click.
                ItemIcon_OnItemButtonClicked(items[0], 0);
                return true;
            }
            else
            {
                if (OnItemSelected != null)
                {
                    // An empty or missing list still raises the event, with null and -1 marking
                    // that no row is selected.
                    OnItemSelected(null, -1);
                }
                return false;
            }
        }

        public void SetItems(List<SaveSlotInfo> origItems)
        {
            try
            {
                // The list is kept by reference. The index given to each row is its position both
                // here and in itemsIcons, so the two lists must keep the same length and order.
                this.items = origItems;
                UIHelper.DestroyChildren(GridItems.transform);
                itemsIcons = new List<SavedSlotsListItem>();

                for (int i=0; i<items.Count; i++)
                {
                    var item = items[i];
                    var itemIcon = Instantiate(ItemIconPrefab).GetComponent<SavedSlotsListItem>();
                    itemIcon.SetCurrentItem(item, i);
                    itemIcon.transform.SetParent(GridItems.transform);
                    // SetParent keeps the world scale by default, which changes the local scale
                    // under a scaled canvas, so this sets it back to 1.
                    itemIcon.transform.localScale = new Vector3(1, 1, 1);
                    itemIcon.OnItemButtonClicked += ItemIcon_OnItemButtonClicked;
                    itemsIcons.Add(itemIcon);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogHelper.LogException(ex);
            }
        }

        public void UnselectAll()
        {
            // Requires SetItems to have run first, since itemsIcons is created there.
            for (int i = 0; i < itemsIcons.Count; i++)
            {
                itemsIcons[i].IsSelected = false;
            }
        }

        private void ItemIcon_OnItemButtonClicked(SaveSlotInfo item, int itemIdx)
        {
            try
            {
                UnselectAll();
                itemsIcons[itemIdx].IsSelected = true;
                if (OnItemSelected != null)
                {
                    OnItemSelected(item, itemIdx);
                }
            }
            catch (Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
    }
}
