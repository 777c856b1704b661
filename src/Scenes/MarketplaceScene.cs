/*
 * Registers itself as IAPEngine's handler on Start and withdraws on destroy. The product list is
 * filled once the engine is initialised, either at once or when InitIAP calls back OnInitialized.
 * Selecting a product shows its details, and the purchase button starts a purchase through the
 * store controller. The store's results arrive in ProcessPurchase and the failure handlers, and a
 * completed purchase rebuilds the list.
 */
using System;
using System.Linq;
using UnityEngine.Purchasing;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Scenes
{
    /// <summary>
    /// The store that OpenMarketplace opens: the products not bought yet and still purchasable,
    /// listed and detailed (gold packs only with a game loaded, which they pay into); a purchase
    /// goes through IAPEngine to the store.
    /// </summary>
    public class MarketplaceScene : BaseUIScene, IIAPHandler
    {
        public IAPProductsListPanel ProductsList;
        public IAPProductDetailsPanel ProductDetails;

        protected override string SceneMusic
        {
            get { return "main-menu-1"; }
        }

        public override void Start()
        {
            base.Start();
            ProductsList.OnItemSelected += ProductDetails.SetCurrentItem;
            ProductDetails.OnPurchaseButtonClicked += (item, idx) => IAPEngine.Instance.StoreController.InitiatePurchase(item);
            IAPEngine.Instance.IAPHandler = this;
            if (IAPEngine.Instance.IsInitialized)
            {
                OnInitialized();
            }
            else
            {
                IAPEngine.Instance.InitIAP();
            }
        }

        private void OnDestroy()
        {
            // The handler is cleared only if it is still this scene, so another handler set since
            // then stays in place.
            if (IAPEngine.Instance.IAPHandler == (IIAPHandler)this)
            {
                IAPEngine.Instance.IAPHandler = null;
            }
        }

        public void OnInitialized()
        {
            // A durable product is listed while IAPHelper says it can still be bought, and any
            // other product only while a slot is loaded.
            ProductsList.SetItems(IAPEngine.Instance.StoreController.products.all
                .Where(p => IAPHelper.IsProductDurable(p.definition.id)
                    ? IAPHelper.IsDurableProductPurchasable(p.definition.id) : XQContext.Slot != null)
                .ToList());
            ProductsList.SelectFirstItem();
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            ShowAlertDialog(XRes.GetString("stdErrorTitle"), string.Format(XRes.GetString("marketplaceIapFailed"), error), 700f, 550f);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            string prodId = e.purchasedProduct.definition.id;
            if (IAPHelper.IsProductDurable(prodId))
            {
                // A durable product is recorded in PurchasedItems and reported to the context. A
                // consumable is applied by IAPHelper and counted in the slot's stats when those
                // exist.
                XQContext.PurchasedItems.AddDurableProduct(prodId);
                XQContext.IAPPurchased(prodId);
            }
            else
            {
                IAPHelper.ApplyConsumableProduct(prodId);
                if (XQContext.Slot.Stats != null)
                {
                    XQContext.Slot.Stats.AddPurchasedIap(prodId);
                }
            }
            // Rebuilding the list drops a durable product that was just bought.
            OnInitialized();
            // Complete tells Unity IAP that the purchase has been processed.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            ShowAlertDialog(XRes.GetString("stdErrorTitle"), string.Format(XRes.GetString("marketplaceIapFailed"), reason), 700f, 550f);
        }

        public void IAPGenericError(Exception ex)
        {
            HandleException(ex);
        }
    }
}
