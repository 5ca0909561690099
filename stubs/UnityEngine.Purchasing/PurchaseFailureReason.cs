// Stand-in for UnityEngine.Purchasing.PurchaseFailureReason (the store does not run here).
namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }
}
