// Stand-in for Unity IAP's AppStore.
namespace UnityEngine.Purchasing;

public enum AppStore
{
    GooglePlay
}
