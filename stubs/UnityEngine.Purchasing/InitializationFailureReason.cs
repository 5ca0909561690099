// Stand-in for UnityEngine.Purchasing.InitializationFailureReason (the store does not run here).
namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
    }
}
