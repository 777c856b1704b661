// Stands in for Unity IAP (UnityEngine.Purchasing): the configured products load, every purchase is answered unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { NoProductsAvailable }
    public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }
    public static class WinRT { public const string Name = "WinRT"; }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void InitiatePurchase(Product product);
    }

    // Store extensions (Apple restore, Google deferred purchases...) do not exist here.
    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; }
        public string localizedTitle { get; }
        public string localizedDescription { get; }
        public string isoCurrencyCode { get; }
        public decimal localizedPrice { get; }
        public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal price)
        { localizedPriceString = priceString; localizedTitle = title; localizedDescription = description; isoCurrencyCode = currencyCode; localizedPrice = price; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        // No store answers here: title and description are the id, the price is unknown (0).
        public ProductMetadata metadata { get; }
        public string receipt { get; internal set; }
        public Product(ProductDefinition definition) { this.definition = definition; metadata = new ProductMetadata("", definition.id, definition.id, "USD", 0m); }
    }

    public class ProductCollection
    {
        public Product[] all { get; }
        public ProductCollection(Product[] all) { this.all = all; }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    // Product id per store name; filled by collection initializers { id, storeName }.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) byStore[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => byStore.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        internal string For(string store, string fallback) => byStore.TryGetValue(store, out var id) ? id : fallback;
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        private static StandardPurchasingModule instance;
        /// <summary>
        /// The store is fixed to GooglePlay, so AddProduct always takes the GooglePlay id from IDs.
        /// Unity IAP instead uses the store of the platform it runs on.
        /// </summary>
        public string storeName => GooglePlay.Name;
        public static StandardPurchasingModule Instance() => instance ?? (instance = new StandardPurchasingModule());
    }

    public class ConfigurationBuilder
    {
        private readonly IPurchasingModule module;
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        private ConfigurationBuilder(IPurchasingModule module) { this.module = module; }
        /// <summary>
        /// Only the first module is kept. The rest are ignored.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder(first);

        /// <summary>
        /// The product type is not stored: ProductDefinition here has no type, unlike Unity IAP's.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, storeIDs == null ? id : storeIDs.For(module.storeName, id)));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private static readonly HashSet<string> succeedNext = new HashSet<string>();

        // Test hook only: the next purchase of this product id is paid and goes through ProcessPurchase.
        public static void TestSucceedNextPurchase(string productId) { succeedNext.Add(productId); }
        internal static void Reset() { succeedNext.Clear(); }

        /// <summary>
        /// The listener is called at once, inside Initialize, unlike Unity IAP, which answers
        /// later. An empty product list fails with NoProductsAvailable.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            listener.OnInitialized(new StoreController(listener, builder.products.Select(d => new Product(d)).ToArray()), new NoExtensions());
        }

        private class NoExtensions : IExtensionProvider { }

        private class StoreController : IStoreController
        {
            private readonly IStoreListener listener;
            public ProductCollection products { get; }
            public StoreController(IStoreListener listener, Product[] all) { this.listener = listener; products = new ProductCollection(all); }

            public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId)); }

            public void InitiatePurchase(Product product)
            {
                if (product == null) { listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable); return; }
                // A purchase fails with PaymentDeclined unless TestSucceedNextPurchase marked its
                // id, and each mark serves one purchase only.
                if (!succeedNext.Remove(product.definition.id))
                {
                    Debug.Log("IAP: no store, purchase of " + product.definition.id + " not paid");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                product.receipt = "{\"Store\":\"TestStore\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"test\"}";
                // The returned PurchaseProcessingResult is ignored. A Pending purchase is neither
                // kept nor delivered again, unlike Unity IAP, which redelivers pending purchases.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
        }
    }
}
