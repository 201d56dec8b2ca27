// Stand-in for Unity IAP's purchase event.
namespace UnityEngine.Purchasing;

public class PurchaseEventArgs
{
    public Product purchasedProduct;
}
