// Stand-in for Unity IAP's configuration builder.
namespace UnityEngine.Purchasing;

public class ConfigurationBuilder
{
    public StandardPurchasingModule module;

    public static ConfigurationBuilder Instance(StandardPurchasingModule module)
    {
        return new ConfigurationBuilder { module = module };
    }
}
