// Billing stand-in (the store is not rebuilt): it lists no product and takes no payment unless a
// test's own call adds one (List) or marks the player as paying (paid).
using System.Collections.Generic;

namespace UnityEngine.Purchasing;

public class StoreStandIn : IStoreController, IExtensionProvider
{
    public static StoreStandIn store = new StoreStandIn();
    public List<Product> listed = new List<Product>();
    public bool paid;
    internal IStoreListener listener;

    public ProductCollection products
    {
        get { return new ProductCollection { all = listed.ToArray() }; }
    }

    public void List(string id, string title)
    {
        var p = new Product();
        p.definition.id = id;
        p.metadata.localizedTitle = title;
        listed.Add(p);
    }

    public void Purchase(string id)
    {
        Product p = listed.Find(x => x.definition.id == id);
        if (paid)
        {
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
        }
        else
        {
            listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
        }
    }
}
