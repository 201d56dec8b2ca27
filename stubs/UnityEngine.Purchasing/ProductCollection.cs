// Stand-in for Unity IAP's product list.
namespace UnityEngine.Purchasing;

public class ProductCollection
{
    public Product[] all;
}
