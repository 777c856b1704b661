/*
 * Shows one consumable store product as a grid tile. SetCurrentItem fills the title, price, icon
 * and the gold and arcane bonus labels from IAPHelper lookups keyed by the product id, or hides
 * the tile when given null. The stored product and index are handed back through
 * OnPurchaseButtonClicked when the button handler runs, so the owning list can tell which tile was
 * pressed.
 */
using System;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
    public partial class IAPConsumableItemPanel : BaseUI
    {
        #region Delegates

        #endregion

        #region Events
        public delegate void OnPurchaseButtonClickedDelegate(Product item, int itemIdx);
        public event OnPurchaseButtonClickedDelegate OnPurchaseButtonClicked;
        #endregion
        
        #region Public Class Variables
        public Text txtTitle;
        public Text txtPrice;
        public Image imgProduct;
        public Text txtGoldAmount;
        public Text txtArcanesAmount;
        public Image imgGoldIcon;
        public Image imgArcaneIcon;
        
        /// <summary>
        /// Public so the click handler can report it, but hidden from the Inspector because it is
        /// filled at runtime by SetCurrentItem.
        /// </summary>
        [HideInInspector]
        public Product Item;
        [HideInInspector]
        public int ItemIdx;
        #endregion

        #region Private Class Variables
        #endregion

        #region MonoBehaviour Methods
        private void Awake()
        {
        }

        #endregion

        #region Methods
        public void SetCurrentItem(Product item, int itemIdx)
        {
            try
            {
                Item = item;
                ItemIdx = itemIdx;

                if (item != null)
                {
                    gameObject.SetActive(true);

                    if(txtTitle != null)
                        txtTitle.text = IAPHelper.GetProductTitle(item);
                    
                    if (txtPrice != null)
                        txtPrice.text = IAPHelper.GetProductPrice(item);

                    
                    string prodId = item.definition.id;
                    // The icon is looked up by product id under a Resources folder, so an id X
                    // loads Icons/IAP/X; if no sprite exists there, the image keeps whatever
                    // sprite it already had.
                    Sprite sprImg = Resources.Load<Sprite>("Icons/IAP/" + prodId);
                    if(sprImg != null)
                        imgProduct.sprite = sprImg;


                    int golds = IAPHelper.GetGoldByProduct(prodId);
                    // A zero or negative bonus hides both the icon and the label, so products that
                    // grant no gold show no gold row. A positive count is formatted with digit
                    // grouping, e.g. 12500 as +12,500 in a culture that groups with commas.
                    if (golds > 0) {
                     txtGoldAmount.text = "+" + golds.ToString ("#,##0");
                     SetActive (imgGoldIcon, true);
                     SetActive (txtGoldAmount, true);
                    } else {
                     SetActive (imgGoldIcon, false);
                     SetActive (txtGoldAmount, false);
                    }


                    int arcanes = IAPHelper.GetArcanesByProduct(prodId);
                    // Same rule as for gold: the arcane row appears only for a positive count.
                    if (arcanes > 0) {
                     SetActive (imgArcaneIcon, true);
                     SetActive (txtArcanesAmount, true);
                     txtArcanesAmount.text = "+" + arcanes.ToString ("#,##0");
                    } else {
                     SetActive (imgArcaneIcon, false);
                     SetActive (txtArcanesAmount, false);
                    }

                    
                }// EoF if item != null
                else
                {
                    gameObject.SetActive(false);
                }



                // init component sfx
                UIHelper.InitComponentSfx(gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        } // EoF SetCurrentItem


        // Called, when the purchase button from the product view components is clicked
        public void OnPurchaseButtonClick()
        {
            // The owning dialog subscribes here; with no subscriber the click does nothing.
            if (OnPurchaseButtonClicked != null)
                OnPurchaseButtonClicked(Item, ItemIdx);

        } // EoF purchase button clicked
        #endregion
    } // EoF class
} // EoN namespace
