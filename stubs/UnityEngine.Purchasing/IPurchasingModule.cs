// Stand-in for UnityEngine.Purchasing.IPurchasingModule (the store does not run here): a store
// module that a ConfigurationBuilder is made with.
namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule
    {
    }
}
