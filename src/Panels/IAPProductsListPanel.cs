/*
 * Lists in-app purchase products as a grid of clickable items and reports which one is selected.
 * SetItems rebuilds the grid from a list of Product objects. It gives each item control its
 * product and position and wires its click back to ItemIcon_OnItemButtonClicked. A click, or
 * SelectFirstItem, marks exactly one button selected and raises OnItemSelected with the product
 * and its index. SetItems must run before UnselectAll or any selection, because the button list is
 * created there.
 */
using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Common;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine;
using UnityEngine.Purchasing;

namespace Zenvodor.XQuestARPG1.Panels {
    public partial class IAPProductsListPanel : BaseUI
    {
        #region Delegates

        #endregion

        #region Events
        /// <summary>
        /// Listeners receive the product and its list position. A null product with index -1 means
        /// the list is empty or null.
        /// </summary>
        public delegate void OnItemSelectedDelegate(Product item, int itemIdx);
        public event OnItemSelectedDelegate OnItemSelected;
        #endregion
        
        #region Private Class Variables
        private List<Product> items;

        /// <summary>
        /// Runs parallel to items: the button at position i shows items[i], which lets a click's
        /// index select the right button.
        /// </summary>
        private List<IAPProductListItem> itemsButtons;
        #endregion

        #region Public Class Variables
        public GridLayoutGroup GridItems;
        public GameObject ItemGridPrefab;
        #endregion

        #region MonoBehaviour Methods
        #endregion


        #region Exposed Methods
        public bool SelectFirstItem()
        {
            // Selecting the first item goes through the click handler, so the highlight and the
            // event happen just as for a real click. With an empty or null list, listeners are
            // still told (null, -1) and false is returned.
            if (this.items != null && this.items.Count > 0)
            {
                ItemIcon_OnItemButtonClicked(items[0], 0);
                return true;
            }
            if (OnItemSelected != null) {
                OnItemSelected (null, -1);
            }
            return false;
        }

        public void SetItems(List<Product> origItems)
        {
            try
            {
                // take the items
                items = origItems;

                // destroy any existing child objects from the grid container
                UIHelper.DestroyChildren(GridItems.transform);

                // create a new list of available items
                itemsButtons = new List<IAPProductListItem>();

                // The loop index is given to each control, so it can serve as that control's
                // position in itemsButtons.
                for (int i = 0; i < items.Count; i++)
                {
                    // take the item
                    Product prod = items[i];

                    // instantiate a new grid item from the prefab
                    GameObject newGridItem = UnityEngine.Object.Instantiate(ItemGridPrefab);

                    // take a reference to the new GO
                    IAPProductListItem itemIconCtrl = newGridItem.GetComponent<IAPProductListItem>();

                    // set the current item
                    itemIconCtrl.SetCurrentItem(prod, i);


                    // set the prefabs parent, AFTER it is instantiated. Otherwise the prefab parent is set, when it is created from the prefab. Its
                    // not the instantiated instance
                    itemIconCtrl.transform.SetParent(GridItems.transform);

                    // PROBLEM: INSTANTIANTED ICON PREFAB DOES NOT KEEP ORIGINAL SIZE (IMG WIDTH AND HEIGHT) > IT SHRINKS TO SMALLEST SIZE!
                    // WORKAROUND: set the size after instantiating
                    itemIconCtrl.transform.localScale = new Vector3(1f, 1f, 1f);

                    // register the click listener
                    itemIconCtrl.OnItemButtonClicked += ItemIcon_OnItemButtonClicked;

                    // add it to the collection of buttons
                    itemsButtons.Add(itemIconCtrl);

                    
                }// EoF foreach item
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the grid and itemsButtons holding only the items
                // created so far.
                LogHelper.LogException(ex);
            }
        } // EoF SetItems


        public void UnselectAll() {
            // Requires SetItems to have created itemsButtons first.
            for (int i = 0; i < this.itemsButtons.Count; i++) {
                this.itemsButtons [i].IsSelected = false;
            }
        } // EoF UnselectAll
        #endregion

        #region Events

        // This method is called, when one of the rendered product items is clicked
        // Here, the item is marked as selected and the selection is passed on
        private void ItemIcon_OnItemButtonClicked(Product item, int itemIdx)
        {
            try {
                this.UnselectAll ();
                // itemIdx indexes itemsButtons directly. An out-of-range index throws and is
                // caught below, so no event is raised.
                this.itemsButtons [itemIdx].IsSelected = true;


             if(OnItemSelected != null)
              OnItemSelected(item, itemIdx);
            } catch (Exception ex) {
                Debug.Log("Error: " + ex);
            }
        }
        #endregion
    } // EoF class
} // EoN namespace
