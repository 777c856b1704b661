/*
 * Represents one selectable row in a product list. SetCurrentItem shows the title, short
 * description and price for a product, and a highlight image tracks the IsSelected flag. The row
 * never changes its own selection. Clicks are reported through OnItemButtonClicked with the stored
 * product and index, and the owner decides which row to mark selected.
 */
using System;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
    public partial class IAPProductListItem : BaseUI
    {
        #region Delegates

        #endregion

        #region Events
        public delegate void OnItemButtonClickedDelegate(Product item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;
        #endregion
        
        #region Public Class Variables
        public Text txtTitle;
        public Text txtDescription;
        public Text txtPrice;
        public Image imgHolderSelected;
        
        [HideInInspector]
        public Product Item;
        [HideInInspector]
        public int ItemIdx;
        #endregion

        #region Private Class Variables
        /// <summary>
        /// Backing field for IsSelected; it starts false, matching the highlight that InitGUI hides
        /// in Awake.
        /// </summary>
        private bool _isSelected;
        #endregion

        #region MonoBehaviour Methods
        private void Awake()
        {
            this.InitGUI();
        }
        #endregion

        #region Initializers
        [HideInInspector]
        public bool IsSelected {
            get {
                return _isSelected;
            }
            set {
                // Only an actual change refreshes the highlight, so setting the same value twice
                // does no UI work.
                if (_isSelected != value) {
                    _isSelected = value;
                    UpdateSelected ();
                }
            }
        }
        #endregion
        
        #region Methods
        private void InitGUI() {
            try
            {
                SetActive(imgHolderSelected, false);

                // init component sfx
                UIHelper.InitComponentSfx(gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void UpdateSelected() {
         SetActive(imgHolderSelected, this._isSelected);
        }

        public void SetCurrentItem(Product item, int itemIdx)
        {
            try
            {
                Item = item;
                ItemIdx = itemIdx;

                if (item != null)
                {
                    gameObject.SetActive(true);

                    txtTitle.text = IAPHelper.GetProductTitle(item);
                    // Uses the short description, where the details panel uses the long one.
                    txtDescription.text = IAPHelper.GetProductShortDescription(item);
                    txtPrice.text = IAPHelper.GetProductPrice(item);
                    
                    
                }// EoF if item != null
                else
                {
                    gameObject.SetActive(false);
                }

                // display, whether the item is selected or not
                this.UpdateSelected();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        } // EoF SetCurrentItem

        // this method is called, when the button above the view components is clicked
        public void OnButtonClick()
        {
            // With no subscriber the click is ignored.
            if (OnItemButtonClicked != null)
                OnItemButtonClicked(Item, ItemIdx);
        }
        #endregion
    } // EoF class
} // EoN namespace
