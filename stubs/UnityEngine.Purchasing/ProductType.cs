// Stand-in for UnityEngine.Purchasing.ProductType (the store does not run here).
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable
    }
}
