// Stand-in for Unity IAP's product definition.
namespace UnityEngine.Purchasing;

public class ProductDefinition
{
    public string id;
}
