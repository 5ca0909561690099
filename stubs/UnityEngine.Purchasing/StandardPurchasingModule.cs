// Stand-in for UnityEngine.Purchasing.StandardPurchasingModule (the store does not run here): the
// module for the platform's own store.
namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }
}
