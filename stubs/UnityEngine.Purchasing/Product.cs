// Stand-in for Unity IAP's product.
namespace UnityEngine.Purchasing;

public class Product
{
    public ProductDefinition definition = new ProductDefinition();
    public ProductMetadata metadata = new ProductMetadata();
}
