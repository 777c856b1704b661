/*
 * Lists mercenary quests as selectable title rows and tracks which one is highlighted. SetItems
 * builds one row per quest in list order, so an index refers to the same entry in items and
 * itemsIcons. Row clicks and SelectFirstItem go through ItemIcon_OnItemButtonClicked, which moves
 * the highlight and raises OnItemSelected for a details view.
 */
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class MercenaryQuestListPanel : BaseUI
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy.
        /// </summary>
        private List<MercenaryQuestInfo> items;

        private List<MercenaryQuestSelectablePanel> itemsIcons;

        [Header("UI Objects")]
        public GameObject GridItems = null;
        public GameObject ItemIconPrefab = null;

        #region Events
        /// <summary>
        /// Returns false on an empty or unset list and then raises OnItemSelected with null and -1
        /// so listeners can clear their view.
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
        /// Set items
        /// </summary>
        /// <param name="origItems"></param>
        public void SetItems(List<MercenaryQuestInfo> origItems)
        {
            try
            {
                this.items = origItems;
                // Removes earlier rows so repeated calls replace the list rather than append to
                // it.
                UIHelper.DestroyChildren(this.GridItems.transform);
                this.itemsIcons = new List<MercenaryQuestSelectablePanel>();
                for (int i = 0; i < this.items.Count; i++)
                {
                    MercenaryQuestInfo item = this.items[i];
                    MercenaryQuestSelectablePanel panel = MonoBehaviour.Instantiate(this.ItemIconPrefab).GetComponent<MercenaryQuestSelectablePanel>();
                    panel.SetCurrentItem(item, i);
                    panel.transform.SetParent(this.GridItems.transform);
                    // Unit scale is restored after parenting so rows keep their prefab size.
                    panel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    panel.OnItemButtonClicked += new MercenaryQuestSelectablePanel.OnItemButtonClickedDelegate(ItemIcon_OnItemButtonClicked);
                    this.itemsIcons.Add(panel);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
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
        public delegate void OnItemSelectedDelegate(MercenaryQuestInfo item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;
        /// <summary>
        /// Unselects all rows before highlighting the chosen one, so at most one row is
        /// highlighted; errors go to the Unity log.
        /// </summary>
        private void ItemIcon_OnItemButtonClicked(MercenaryQuestInfo item, int itemIdx)
        {
            try
            {
                UnselectAll();
                this.itemsIcons[itemIdx].IsSelected = true;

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
        #endregion
    }
}
