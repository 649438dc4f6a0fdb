/*
 * Creates one shared analytics tracker on first use and sends screen views and events through it.
 * Each TrackerController reports a screen view in Start, named by its Inspector field or, when
 * that is empty, by the active scene. The static helpers send purchase events under fixed
 * categories and build ecommerce records, with fallbacks when product details are missing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrackerController : MonoBehaviour
{
    [SerializeField]
    private string _ScreenName;

    private static Pritaza.Tracker _Tracker = null;

    void Start()
    {
        if (string.IsNullOrEmpty(_ScreenName))
        {
            _ScreenName = SceneManager.GetActiveScene().name;
        }

        Pritaza.Tracker tracker = GetTracker();
        // &cd sets the screen name that the following screen view is reported under.
        tracker.Set("&cd", _ScreenName);
        tracker.SendScreenView();
    }

    public static Pritaza.Tracker GetTracker()
    {
        // The first call also turns on uncaught exception tracking and advertising id collection,
        // so these run once, whichever helper is used first.
        if (_Tracker == null)
        {
            Pritaza.GA.TrackUncaughtExceptions();
            _Tracker = Pritaza.GA.NewTracker(GameData.TrackerIDAndroid);
            _Tracker.SetAdvertisingIdCollection(true);
        }
        return _Tracker;
    }

    public static void SendEvent(string category, string action, string label = "", long value = 0)
    {
        GetTracker().SendEvent(category, action, label, value);
    }

    public static void IAPSendEcommerce(string transactionId, string productId, Pritaza.ProductDetails pd)
    {
        string productName = productId;
        double priceAmount = 0;
        string priceCurrency = "n/a";

        // Without details the record uses the product id as its name, a price of 0 and the
        // currency "n/a".
        if (pd != null)
        {
            productName = pd.title;
            priceAmount = pd.priceAmount;
            priceCurrency = pd.currencyCode;
        }

        GetTracker().SendEcommerce(transactionId, "IAP", productId, productName, priceAmount, priceCurrency, string.Empty);
    }

    public static void SendEventIAPPurchase(string productId)
    {
        SendEvent("IAP", "Purchase", productId, 1);
    }

    public static void SendEventIAPPurchaseFailed(string productId)
    {
        SendEvent("IAP", "PurchaseFailed", productId, 1);
    }
}
