// Stands in for Unity IAP (UnityEngine.Purchasing). The billing stand-in always answers unpaid:
// initialising hands the listener a store with the configured products, every purchase ends in
// OnPurchaseFailed and a restore restores nothing. Nothing here calls ProcessPurchase.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; }
        public Product(ProductDefinition definition, bool availableToPurchase) { this.definition = definition; this.availableToPurchase = availableToPurchase; }
    }

    public class ProductCollection
    {
        public Product[] all { get; }
        public ProductCollection(Product[] products) { all = products; }
        public Product WithID(string id) => Array.Find(all, p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        /// <summary>The callback gets whether any purchase was restored.</summary>
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        public readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.RemoveAll(p => p.id == id);
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
            Store store = new Store(listener, builder.products.ConvertAll(d => new Product(d, true)).ToArray());
            // The listener hears back before Initialize returns, unlike Unity IAP, whose
            // initialisation finishes asynchronously.
            listener.OnInitialized(store, store);
        }

        /// <summary>The unpaid store: it sells nothing and restores nothing.</summary>
        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Store(IStoreListener listener, Product[] all) { this.listener = listener; products = new ProductCollection(all); }

            public void InitiatePurchase(Product product)
            {
                bool sold = product != null && Array.IndexOf(products.all, product) >= 0 && product.availableToPurchase;
                // Unlike Unity IAP, which ends a successful purchase in ProcessPurchase, this stub
                // never sells: a configured, available product fails with PaymentDeclined,
                // anything else with ProductUnavailable.
                listener.OnPurchaseFailed(product, sold ? PurchaseFailureReason.PaymentDeclined : PurchaseFailureReason.ProductUnavailable);
            }

            public T GetExtension<T>() where T : IStoreExtension => this is T ext ? ext : default(T);

            /// <summary>
            /// Always reports false and restores nothing, whereas Unity IAP replays restored
            /// purchases through ProcessPurchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback?.Invoke(false);
        }
    }
}
