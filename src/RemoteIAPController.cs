/*
 * Configures the remote in-app purchase plugin with the game's id, store key and consumable
 * product ids, and adds tracking around purchases. PurchaseAndTracker starts a purchase and sends
 * a purchase event at once. When a purchase completes, OnPurchased sends an ecommerce record to
 * the tracker, and also to a second analytics controller when its instance exists. Failures send a
 * failure event. GetAllProductDetails fills a cache on its first call after the plugin is ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class RemoteIAPController : Pritaza.RemoteIap_v3
{
    private List<Pritaza.ProductDetails> _AllProductDetails = new List<Pritaza.ProductDetails>();

    public static RemoteIAPController GetInstance()
    {
        return (RemoteIAPController)Pritaza.RemoteIap_v3.instance;
    }

    public override string GetSelderioGameId()
    {
        return GameData.SELDERIOGameID;
    }

    public override string GetGooglePlayKey()
    {
        return GameData.IAPGooglePlayKey;
    }

    public override string[] GetConsumableProductIds()
    {
        return GameData.IAPProductsID;
    }

    public override void OnReady()
    {
        
    }

    public override void OnPurchased(Pritaza.PurchaseDetails details)
    {
        PurchasedAnalyticAndAppsFlyer(details);
    }

    public override void OnPurchaseFailed(string productId, string error)
    {
        TrackerController.SendEventIAPPurchaseFailed(productId);
    }

    public Pritaza.ProductDetails[] GetAllProductDetails()
    {
        // Filled only once: before the plugin is ready an empty array comes back, and after the
        // first ready call the cached entries are reused. For example, three ids give three
        // entries, which are never fetched again.
        if (IsReady() && _AllProductDetails.Count <= 0)
        {
            string[] productIds = GetConsumableProductIds();

            for (int i = 0; i < productIds.Length; i++)
            {
                _AllProductDetails.Add(GetProductDetails(productIds[i]));
            }
        }

        return _AllProductDetails.ToArray();
    }

    public void PurchaseAndTracker(string productId)
    {
        Purchase(productId);
        // The event is sent as soon as the purchase starts, before its outcome is known.
        TrackerController.SendEventIAPPurchase(productId);
    }

    private void PurchasedAnalyticAndAppsFlyer(Pritaza.PurchaseDetails details)
    {
        Pritaza.ProductDetails pd = GetProductDetails(details.productId);

        TrackerController.IAPSendEcommerce(details.transactionId, details.productId, pd);

        AppsFlyerController apps_flyer = AppsFlyerController.GetInstance();
        if (apps_flyer != null)
        {
            apps_flyer.IAPSendEcommerce(details.transactionId, details.productId, pd);
        }
    }
}
