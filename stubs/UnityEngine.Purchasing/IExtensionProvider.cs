// Stand-in for Unity IAP's store extensions.
namespace UnityEngine.Purchasing;

public interface IExtensionProvider
{
}
