/*
 * Adapts Unity Purchasing's IStoreListener callbacks to one shared object that keeps the store
 * controller and forwards outcomes to an IIAPHandler. Callers take the object from Instance,
 * assign IAPHandler, then call InitIAP. Unity answers through OnInitialized or OnInitializeFailed,
 * and purchases later arrive at ProcessPurchase or OnPurchaseFailed. While IAPHandler is null each
 * callback is dropped, except ProcessPurchase, which returns Pending.
 */
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

namespace Zenvodor.XQuestARPG1.Engine
{
    public class IAPEngine : IStoreListener
    {
        private static IAPEngine _instance;
        //
        public IIAPHandler IAPHandler;
        public IStoreController StoreController;          // The Unity Purchasing system.
        public IExtensionProvider StoreExtensions;

        //---------
        public IAPEngine()
        {

        }

        /// <summary>
        /// Created on first access and reused afterwards, so all callers share one controller and
        /// one handler.
        /// </summary>
        public static IAPEngine Instance
        {
            get
            {
                if (_instance == null)
                {
                    LogHelper.LogDebug("IAP - Creating new IAPEngine intance...");
                    _instance = new IAPEngine();
                }
                return _instance;
            }
        }

        public bool IsInitialized
        {
            get
            {
                // Both references are set only in OnInitialized, so this stays false until Unity
                // has finished initialising successfully.
                return ((StoreController != null) && (StoreExtensions != null));
            }
        }


        public void InitIAP()
        {
            try
            {
                // When already initialised, the handler's OnInitialized is called directly, so
                // callers receive the same notification whether or not Unity is contacted again.
                if (!IsInitialized)
                {
                    LogHelper.LogDebug("IAP - INITIALIZING...");
                    var builder = IAPHelper.GetBuilder();
                    UnityPurchasing.Initialize(this, builder);
                }
                else
                {
                    LogHelper.LogDebug("IAP - ALREADY INITIALIZED...");
                    if (IAPHandler != null)
                    {
                        IAPHandler.OnInitialized();
                    }
                }
            }
            catch (Exception ex)
            {
                if (IAPHandler != null)
                {
                    IAPHandler.IAPGenericError(ex);
                }
            }

        }
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            if (IAPHandler != null)
            {
                IAPHandler.OnInitializeFailed(error);
            }
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            if (IAPHandler != null)
            {
                return IAPHandler.ProcessPurchase(e);
            }
            else
            {
                LogHelper.LogDebug("WARNING! ProcessPurchase - IAPHandler NOT SET");
                // Pending tells Unity Purchasing the transaction is not finished, so the purchase
                // is not completed while no handler exists to grant it.
                return PurchaseProcessingResult.Pending;
            }
        }

        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {
            if (IAPHandler != null)
            {
                IAPHandler.OnPurchaseFailed(i, p);
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            StoreController = controller;
            StoreExtensions = extensions;
            if (IAPHandler != null)
            {
                IAPHandler.OnInitialized();
            }


        }



    }
}
