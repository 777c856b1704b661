/*
 * Shows one store product in detail. SetCurrentItem fills the title, long description, price and
 * an icon loaded from Icons/IAP/ plus the product id, or hides the panel when given null. It keeps
 * the product and index so the purchase button handler can hand them back to whoever subscribed to
 * OnPurchaseButtonClicked.
 */
using System;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine.Purchasing;
using UnityEngine;
using Zenvodor.XQuestARPG1.Engine.Language;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
    public partial class IAPProductDetailsPanel : BaseUI
    {
        #region Delegates

        #endregion

        #region Events
        public delegate void OnPurchaseButtonClickedDelegate(Product item, int itemIdx);
        public event OnPurchaseButtonClickedDelegate OnPurchaseButtonClicked;
        #endregion
        
        #region Public Class Variables
        public Text txtTitle;
        public Text txtDescription;
        public Text txtPrice;
        public Button btnPurchase;
        public Image imgProduct;
        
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

                    txtTitle.text = IAPHelper.GetProductTitle(item);
                    txtDescription.text = IAPHelper.GetProductLongDescription(item);
                    txtPrice.text = IAPHelper.GetProductPrice(item);

                    string prodId = item.definition.id;
                    // The sprite is assigned whatever Resources.Load returns, so an id with no
                    // matching sprite leaves the image with none.
                    imgProduct.sprite = Resources.Load<Sprite>("Icons/IAP/" + prodId);
                    
                }// EoF if item != null
                else
                {
                    gameObject.SetActive(false);
                }
            }
            catch (Exception ex)
            {
                // A failure while filling fields is logged and swallowed, so the panel can stay
                // active with partly updated text.
                LogHelper.LogException(ex);
            }
        } // EoF SetCurrentItem


        // Called, when the purchase button from the product view components is clicked
        public void OnPurchaseButtonClick()
        {
            // Passes the stored product and index; after SetCurrentItem received null, these are a
            // null product and the index last given.
            if (OnPurchaseButtonClicked != null)
                OnPurchaseButtonClicked(Item, ItemIdx);

        } // EoF purchase button clicked
        #endregion
    } // EoF class
} // EoN namespace
