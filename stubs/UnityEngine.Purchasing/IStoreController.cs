// Stand-in for UnityEngine.Purchasing.IStoreController (the store does not run here): the store's
// products and the call that buys one.
namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }
}
