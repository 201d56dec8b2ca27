// Stand-in for Unity IAP's configuration builder.
namespace UnityEngine.Purchasing;

public class ConfigurationBuilder
{
    public static ConfigurationBuilder Instance(StandardPurchasingModule module)
    {
        return new ConfigurationBuilder();
    }
}
