// Stand-in for UnityEngine.Purchasing.PurchaseProcessingResult (the store does not run here).
namespace UnityEngine.Purchasing
{
    public enum PurchaseProcessingResult
    {
        Complete
    }
}
