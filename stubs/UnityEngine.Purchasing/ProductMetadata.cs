// Stand-in for Unity IAP's product metadata.
namespace UnityEngine.Purchasing;

public class ProductMetadata
{
    public string localizedTitle;
}
