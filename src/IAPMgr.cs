/*
 * Connects to Unity IAP for the Google Play store and receives the store's callbacks as its
 * IStoreListener. Init starts setup. On success, each product whose localized title contains a
 * fixed suffix is logged by id and title, and setup and purchase failures are logged.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Store;

public class IAPMgr : MonoBehaviour, IStoreListener
{
    public void Init()
    {
        ConfigurationBuilder tmpBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance(AppStore.GooglePlay));
        // Initialize runs asynchronously and answers through OnInitialized or OnInitializeFailed
        // on this object.
        UnityPurchasing.Initialize(this, tmpBuilder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        foreach (Product tmpProduct in controller.products.all)
        {
            if (tmpProduct.metadata.localizedTitle.Contains("(Crazy Soccer.io)"))
            {
                string tmpStr = tmpProduct.metadata.localizedTitle.Substring(0, tmpProduct.metadata.localizedTitle.LastIndexOf("(Crazy Soccer.io)"));
                Debug.Log(tmpProduct.definition.id + " : " + tmpProduct.metadata.localizedTitle);
            }
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log(error.ToString());
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log(r.ToString());
    }
}
