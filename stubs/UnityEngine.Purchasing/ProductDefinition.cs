// Stand-in for UnityEngine.Purchasing.ProductDefinition (the store does not run here): a product's
// id, which is also its id in the store.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }

        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            storeSpecificId = id;
        }
    }
}
