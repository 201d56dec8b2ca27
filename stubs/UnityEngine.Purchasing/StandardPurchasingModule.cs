// Stand-in for Unity IAP's purchasing module.
namespace UnityEngine.Purchasing;

public class StandardPurchasingModule
{
    public AppStore appStore;

    public static StandardPurchasingModule Instance(AppStore store)
    {
        return new StandardPurchasingModule { appStore = store };
    }
}
