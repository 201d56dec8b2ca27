// Stand-in for Unity IAP's purchasing module.
namespace UnityEngine.Purchasing;

public class StandardPurchasingModule
{
    public static StandardPurchasingModule Instance(AppStore store)
    {
        return new StandardPurchasingModule();
    }
}
