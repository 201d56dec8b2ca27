// Stand-in for Unity IAP's product: its id and its title in the store.
namespace UnityEngine.Purchasing;

public class Product
{
    public ProductDefinition definition = new ProductDefinition();
    public ProductMetadata metadata = new ProductMetadata();
}
