// Stand-in for Unity IAP's set-up.
namespace UnityEngine.Purchasing;

public static class UnityPurchasing
{
    public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
    {
        StoreStandIn.store.listener = listener;
        // Ignores the builder and answers at once, unlike Unity IAP.
        if (StoreStandIn.store.listed.Count == 0)
        {
            listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
        }
        else
        {
            listener.OnInitialized(StoreStandIn.store, StoreStandIn.store);
        }
    }
}
