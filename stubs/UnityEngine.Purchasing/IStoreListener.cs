// Stand-in for Unity IAP's store listener.
namespace UnityEngine.Purchasing;

public interface IStoreListener
{
    void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    void OnInitializeFailed(InitializationFailureReason error);
    PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    void OnPurchaseFailed(Product item, PurchaseFailureReason r);
}
