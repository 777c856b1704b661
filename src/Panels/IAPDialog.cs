/*
 * Runs the in-app purchase window. Initialize shows a connecting message, registers the dialog as
 * the IAPEngine's handler and starts store initialization; the engine's callbacks then drive the
 * rest. OnInitialized builds one tile per consumable product, and a tile click starts a purchase
 * that ProcessPurchase or OnPurchaseFailed ends by clearing the purchasing overlay. Most errors go
 * through HandleException, which hides the window and passes them to the parent scene. Closing
 * hides Win, and WindowTransitionCompleted raises WindowClosed when a Hidden state arrives after a
 * Show.
 */
using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
    public partial class IAPDialog : BaseUI, IIAPHandler {

        #region Events
        public delegate void WindowClosedDelegate(IAPDialog dlg);
        public event WindowClosedDelegate WindowClosed;

        /// <summary>
        /// Raised only after a consumable purchase is applied; the durable branch of
        /// ProcessPurchase does not raise it.
        /// </summary>
        public event Action OnMarketplaceItemPurchased;
        #endregion

        #region Private Class Variables
        private BaseUIScene ParentScene;
        #endregion

        public BaseUIWindow Win;
        public GameObject GridItems;
        public GameObject ItemGridPrefab;

        private List<Product> items;
        private List<IAPConsumableItemPanel> itemsPanels;

        public GameObject pnlPurchasing;

        public Text txtNoProducts;
        public Text txtConnecting;

        public Button btnFacebookLike;
        public Text txtFacebookLikeAmount;

        #region MonoBehaviour 
        private void Awake()
        {
            Win.m_StartingState = UIWindow.VisualState.Shown;
        }


        private void OnDestroy() {
            try {
                // Clears the engine's handler reference so store callbacks no longer reach this
                // destroyed dialog; any exception here is swallowed during teardown.
                IAPEngine.Instance.IAPHandler = null;
            }
            catch{
            }
        }
        #endregion

        public bool IsOpen {
            get {
                return Win != null && Win.IsOpen;
            }
        }
        
        public void Show() {
            try {
                gameObject.SetActive(true);
                Win.Show();

                
                // Arms the flag that WindowTransitionCompleted checks, so only a hide that follows
                // this show raises WindowClosed.
                this.isWindowVisible = true;

                AnalyticsHelper.LogEvent("IAPDialogOpened");
            } catch (Exception ex) {
                LogHelper.LogDebug("Error opening dialog: " + ex);
                // If opening fails, the dialog reports itself closed, so listeners get the same
                // notification as after a normal hide.
                if (WindowClosed != null)
                    WindowClosed (this);
            }
        }

        public void Hide() {
            Win.Hide ();
        }

        private bool isWindowVisible = false;
        // From "UIWindow". THis event is a result of the win.Hide()
        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state) {
            // The flag makes WindowClosed fire once per Show: a Hidden transition while the flag
            // is false, such as a second hide, is ignored.
            if (this.isWindowVisible && state == UIWindow.VisualState.Hidden && WindowClosed != null) {
                WindowClosed (this);

                this.isWindowVisible = false;
            }
        }

        public void ButtonCloseClicked() {
            this.Hide ();
        }

        

        public void Initialize(BaseUIScene parentScene) {
            this.ParentScene = parentScene;

            // The connecting state comes first because products are listed only later, when the
            // engine calls OnInitialized.
            this.ShowConnecting ();

            this.EnableFacebook ();
            
            this.InitIAP ();


            // init component sfx
            UIHelper.InitSceneSfx(gameObject);
        }
        
        private void InitIAP() {
         try {
            // The handler is set before InitIAP so that callbacks raised during or after
            // initialization reach this dialog.
            IAPEngine.Instance.IAPHandler = this;
            IAPEngine.Instance.InitIAP ();
         } catch (Exception ex) {
          this.HandleException (ex);
         }
        } // EoF InitIAP



        #region Events
        public void FacebookLikeClicked() {
        }
        #endregion
        

        #region IAP events

        private void LoadProductsList() {
            try {

                // Removes tiles from any earlier load so a repeated initialization does not
                // duplicate them.
                UIHelper.DestroyChildren (GridItems.transform);


                this.items = new List<Product> ();
                foreach (Product prod in IAPEngine.Instance.StoreController.products.all) {
                    // Only products that IAPHelper marks as consumable get a tile. The index i
                    // passed to each tile is its position in this filtered list, not in the
                    // store's product list.
                    if (IAPHelper.IsProductConsumable (prod.definition.id))
                        this.items.Add (prod);
                }

                this.itemsPanels = new List<IAPConsumableItemPanel> ();
                // An empty filtered list skips the loop and switches to the no-products message
                // instead of the grid.
                if (this.items.Count > 0) {

                    for (int i = 0; i < this.items.Count; i++) {
                     Product prod = this.items [i];

                     GameObject newGridItem = UnityEngine.Object.Instantiate (ItemGridPrefab);

                     IAPConsumableItemPanel itemIconCtrl = newGridItem.GetComponent<IAPConsumableItemPanel> ();

                     itemIconCtrl.SetCurrentItem (prod, i);

                     // set the prefabs parent, AFTER it is instantiated. Otherwise the prefab parent is set, when it is created from the prefab. Its
                     // not the instantiated instance
                     itemIconCtrl.transform.SetParent (GridItems.transform);

                     // PROBLEM: INSTANTIANTED ICON PREFAB DOES NOT KEEP ORIGINAL SIZE (IMG WIDTH AND HEIGHT) > IT SHRINKS TO SMALLEST SIZE!
                     // WORKAROUND: set the size after instantiating
                     itemIconCtrl.transform.localScale = new Vector3 (1f, 1f, 1f);


                     itemIconCtrl.OnPurchaseButtonClicked += ItemPanel_OnPurchaseButtonClicked;

                     this.itemsPanels.Add (itemIconCtrl);

                    }

                    this.ShowProducts ();
                } else
                    this.ShowNoProducts ();
            
            } catch (Exception ex) {
                this.HandleException (ex);
            }
        }

        private void EnableFacebook() {
        }

        /// <summary>
        /// Every caller's error path ends here, so ParentScene from Initialize must already be set
        /// or this call itself fails.
        /// </summary>
        private void HandleException(Exception ex) {
            this.Win.Hide ();
            ParentScene.HandleException(ex);
        }


        private void ItemPanel_OnPurchaseButtonClicked(Product item, int itemIdx) {
            this.PurchaseItem (item, itemIdx);
        } // EoF ItemPanel_OnPurchaseButtonClicked

        private void PurchaseItem(Product item, int itemIdx) {
             try {
              // The overlay stays up until the store answers through ProcessPurchase or
              // OnPurchaseFailed, both of which hide it again.
              SetActive(pnlPurchasing, true);
              // Buy the consumable product using its store-specific identifier. Expect a response either
                 // through ProcessPurchase or OnPurchaseFailed asynchronously.
                 string productID = item.definition.storeSpecificId;
                 IAPEngine.Instance.StoreController.InitiatePurchase(productID);
              
              
             } catch (Exception ex) {
              // If starting the purchase throws, no store callback will clear the overlay, so it
              // is hidden here.
              this.SetActive (pnlPurchasing, false);
              this.HandleException(ex);
             }
        } // EoF PurchaseItem

        private void ShowProducts() {
            SetActive (this.GridItems, true);

            SetActive (this.txtNoProducts, false);
            SetActive (this.txtConnecting, false);
            SetActive (pnlPurchasing, false);
        } // EoF ShowProducts

        private void ShowNoProducts() {
            SetActive (this.GridItems, false);

            SetActive (this.txtNoProducts, true);
            SetActive (this.txtConnecting, false);
         SetActive (pnlPurchasing, false);
        } // EoF ShowNoProducts

        private void ShowConnecting() {
            SetActive (this.GridItems, false);

            SetActive (this.txtNoProducts, false);
            SetActive (this.txtConnecting, true);
         SetActive (pnlPurchasing, false);
        } // EoF ShowConnecting


        #region IIAPHandler
        public void OnInitializeFailed (InitializationFailureReason error) {
         try {
          // The failure reason's enum name is inserted into the localized message template.
          string errMsg = string.Format (XRes.GetString ("marketplaceIapFailed"), error.ToString());
          this.ParentScene.ShowAlertDialog (XRes.GetString ("stdErrorTitle"), errMsg, 700f, 550f);
          
          this.ShowNoProducts();
         }
         catch (Exception ex) {
          LogHelper.LogDebug("Error: " + ex);
         }
        } // EoF OnInitializeFailed
        
        public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
         // Starts as Pending, so if an exception is thrown before a branch assigns Complete, the
         // store is told the purchase is unfinished and may deliver it again later. An exception
         // after the assignment still returns Complete.
         PurchaseProcessingResult result = PurchaseProcessingResult.Pending;

         
         try {
          string prodId = e.purchasedProduct.definition.id;
         
          // Durable products are recorded in the context and announced through
          // XQContext.IAPPurchased, and the dialog stays open. Consumables are applied, counted in
          // the slot stats when a slot exists, logged to analytics outside the editor, reported
          // through OnMarketplaceItemPurchased, and then the dialog closes.
          if (IAPHelper.IsProductDurable (prodId)) {
           
           // add the product to the context
           XQContext.PurchasedItems.AddDurableProduct (prodId);
           
           // mark the purchase as completed
           result = PurchaseProcessingResult.Complete;

           // fire the IAPPurchased event
           XQContext.IAPPurchased(prodId);

          } else {

           IAPHelper.ApplyConsumableProduct(prodId);
           result = PurchaseProcessingResult.Complete;


           // update the game stats so that the user's purchase is recorded
           if (XQContext.Slot != null && XQContext.Slot.Stats != null) {
            XQContext.Slot.Stats.AddPurchasedIap (prodId);
           }


           if(!Application.isEditor)
            AnalyticsHelper.LogEvent("IAPVerified", new Dictionary<string, object>{
             { "ProductId", prodId }
            });


           if (this.OnMarketplaceItemPurchased != null)
            this.OnMarketplaceItemPurchased ();

           this.Hide();

          } // EoF if isDurable

         } catch (Exception ex) {
          this.HandleException (ex);
         } finally {
          // The finally block clears the purchasing overlay on success and failure alike.
          this.SetActive (pnlPurchasing, false);
         }
         return result;
        } // EoF ProcessPurchase

        public void OnPurchaseFailed (Product i, PurchaseFailureReason p) {
         
         this.SetActive (pnlPurchasing, false);
         // A failure only clears the overlay and logs the reason; no message is shown and the
         // dialog stays open.
         LogHelper.LogDebug("Purchase failed: " + p);
        } // EoF OnPurchaseFailed

        public void IAPGenericError (Exception ex) {
         this.HandleException (ex);
        } // EoF IAPGenericError

        public void OnInitialized() {
         // Products can be read from StoreController only after the engine reports it is
         // initialized, so this callback is what fills the grid.
         this.LoadProductsList();
        } // EoF OnInitialized
        #endregion
        #endregion
 } // EoF partial
} // eof
