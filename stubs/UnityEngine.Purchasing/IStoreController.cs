// Stand-in for Unity IAP's store controller.
namespace UnityEngine.Purchasing;

public interface IStoreController
{
    ProductCollection products { get; }
}
