// Stand-in for UnityEngine.Purchasing.UnityPurchasing (the store does not run here): Initialize
// hands the listener a controller holding the builder's products. Every purchase answers unpaid
// (OnPurchaseFailed, PaymentDeclined) and nothing is bought; only a test's own call to
// PayNextPurchase makes the store take payment once, and then the purchase reaches the
// listener's ProcessPurchase as from a real store.
using System.Linq;

namespace UnityEngine.Purchasing
{
    public static class UnityPurchasing
    {
        private static bool payNext;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            ProductCollection products = new ProductCollection(builder.products.Select(d => new Product(d)));
            listener.OnInitialized(new StoreController(listener, products), new ExtensionProvider());
        }

        /// <summary>Host side, for a test only: the store takes payment for the next purchase.</summary>
        public static void PayNextPurchase()
        {
            payNext = true;
        }

        /// <summary>Host side: called when the world is reset.</summary>
        public static void Reset()
        {
            payNext = false;
        }

        private sealed class StoreController : IStoreController
        {
            private readonly IStoreListener listener;

            public ProductCollection products { get; }

            public StoreController(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public void InitiatePurchase(Product product)
            {
                bool paid = payNext;
                payNext = false;
                if (paid) listener.ProcessPurchase(new PurchaseEventArgs(product));
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }

        private sealed class ExtensionProvider : IExtensionProvider
        {
        }
    }
}
