using System;
using UnityEngine.Purchasing;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// The screen that IAPEngine forwards the store's answers to (the shop dialog).
    /// </summary>
    public interface IIAPHandler
    {
        void OnInitialized();
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        void IAPGenericError(Exception ex);
    }
}
