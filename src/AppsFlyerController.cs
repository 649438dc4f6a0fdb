using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reports purchases to AppsFlyer.
/// </summary>
public class AppsFlyerController : MonoBehaviour
{
    private static AppsFlyerController _Instance;

    public static AppsFlyerController GetInstance()
    {
        return _Instance;
    }

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// Without product details the revenue is 0 and the currency "n/a", as for the tracker.
    /// </summary>
    public void IAPSendEcommerce(string transactionId, string productId, Pritaza.ProductDetails pd)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        values["af_revenue"] = (pd != null ? pd.priceAmount : 0).ToString(System.Globalization.CultureInfo.InvariantCulture);
        values["af_currency"] = pd != null ? pd.currencyCode : "n/a";
        values["af_content_id"] = productId;
        values["af_order_id"] = transactionId;
        AppsFlyer.trackRichEvent("af_purchase", values);
    }
}
