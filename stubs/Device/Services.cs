// Stand-ins for the device's services behind pritaza.IAP (billing), pritaza.Notification (push and
// local notifications), pritaza.GameSocial (game services sign-in) and pritaza.VideoAds (rewarded
// video). Billing answers unpaid: only a test's own MarkPaid lets a purchase go through.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Device
{
    public class IAP
    {
        public class Product
        {
            public string sku, title, description, price, currencyCode;
            public double priceAmount;
            public string getSku() { return sku; }
            public string getTitle() { return title; }
            public string getDescription() { return description; }
            public string getPrice() { return price; }
            public double getPriceAmount() { return priceAmount; }
            public string getCurrencyCode() { return currencyCode; }
        }

        public class Purchase
        {
            public string sku, orderId, token, originalJson, signature;
            public string getSku() { return sku; }
            public string getOrderId() { return orderId; }
            public string getToken() { return token; }
            public string getOriginalJson() { return originalJson; }
            public string getSignature() { return signature; }
        }

        Dictionary<string, Product> listings = new Dictionary<string, Product>();
        HashSet<string> paid = new HashSet<string>();
        public HashSet<string> bound = new HashSet<string>();
        public Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();
        public List<string> consumed = new List<string>();
        public string key, listener;

        /// <summary>The store's listing of a product, as its console holds it.</summary>
        public void List(string sku, string title, double amount, string currency)
        {
            listings[sku] = new Product
            {
                sku = sku, title = title, description = title, priceAmount = amount, currencyCode = currency,
                price = amount.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + currency,
            };
        }

        /// <summary>For a test only: the next purchase of this product is paid.</summary>
        public void MarkPaid(string sku) { paid.Add(sku); }

        public void bindAdd(string sku) { bound.Add(sku); }

        public void bind(string key, string listener)
        {
            this.key = key;
            this.listener = listener;
            Android.Reply(listener, "OnReady", "ok");
        }

        public void unbind() { listener = null; }
        public bool hasProductDetails(string sku) { return bound.Contains(sku) && listings.ContainsKey(sku); }
        public Product getProductDetails(string sku) { return hasProductDetails(sku) ? listings[sku] : null; }
        public bool isPurchased(string sku) { return purchases.ContainsKey(sku); }
        public bool hasPurchaseDetails(string sku) { return purchases.ContainsKey(sku); }
        public Purchase getPurchaseDetails(string sku) { return purchases[sku]; }

        public void purchase(string sku)
        {
            if (listener == null) return;
            if (!paid.Remove(sku))
            {
                Android.Reply(listener, "OnPurchaseFailed", sku);
                return;
            }
            string order = "GPA." + (purchases.Count + consumed.Count + 1).ToString("0000");
            string json = new JsonObject { ["orderId"] = order, ["productId"] = sku, ["purchaseToken"] = "token-" + order }.ToJsonString();
            purchases[sku] = new Purchase
            {
                sku = sku, orderId = order, token = "token-" + order, originalJson = json,
                signature = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(key + json)),
            };
            Android.Reply(listener, "OnPurchased", sku);
        }

        public void consume(string sku)
        {
            if (purchases.Remove(sku)) consumed.Add(sku);
        }
    }

    public class Notification
    {
        class Scheduled { public string message, data; }

        string listener;
        bool local;
        Dictionary<string, Scheduled> scheduled = new Dictionary<string, Scheduled>();
        public string deviceToken = "gcm-" + Guid.NewGuid().ToString("N");
        public List<string> delivered = new List<string>();

        public void setup(string listener, bool local, bool remote, string senderId)
        {
            this.listener = listener;
            this.local = local;
            if (remote) Android.Reply(listener, "EventRemoteNotificationReady", deviceToken);
        }

        /// <summary>A key in use is replaced; when due, the message comes back with the custom data.</summary>
        public void schedule(string key, int seconds, string message, string data)
        {
            var entry = new Scheduled { message = message, data = data };
            scheduled[key] = entry;
            Host.After(seconds, () =>
            {
                Scheduled now;
                if (!local || !scheduled.TryGetValue(key, out now) || now != entry) return;
                scheduled.Remove(key);
                JsonObject payload = (string.IsNullOrEmpty(data) ? null : JsonNode.Parse(data) as JsonObject) ?? new JsonObject();
                payload["_msg"] = message;
                delivered.Add(message);
                GameObject target = GameObject.Find(listener);
                if (target != null) target.SendMessage("EventLocalNotification", payload.ToJsonString());
            });
        }

        public void cancel(string key) { scheduled.Remove(key); }
    }

    /// <summary>Signs in a local stand-in player; a test may make it refuse.</summary>
    public class GameSocial
    {
        public string playerId = "player-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public bool refuse;
        public bool signedIn;

        public void authenticate(string listener)
        {
            signedIn = !refuse;
            if (signedIn) Android.Reply(listener, "EventAuthenticated", playerId);
            else Android.Reply(listener, "EventAuthenticateFailed", "sign-in refused");
        }
    }

    /// <summary>Rewarded video: picks a network, loads a video, plays it and reports how it ended.
    /// A test may make the selector or display condition lookups fail a number of times.</summary>
    public class VideoAds
    {
        string listener;
        bool ready;
        public string[] ids;
        public string network, user;
        public int serverId, watched, maxPerDay = 10;
        public int failSelector, failDisplayCondition;
        public bool skip;
        public float loadSeconds = 2f, videoSeconds = 15f;

        public void setup(string listener, string selderioId, string unityId, string pokktKey, string pokktId, string vungleAndroid, string vungleIos)
        {
            this.listener = listener;
            ids = new[] { selderioId, unityId, pokktKey, pokktId, vungleAndroid, vungleIos };
        }

        public string getVideoPlayerVersion() { return "2.0"; }
        public void setGameUserAndServerId(string user, int serverId) { this.user = user; this.serverId = serverId; }
        public bool isVideoReady() { return ready && watched < maxPerDay; }

        public void retrieveAdsSelector()
        {
            if (failSelector > 0)
            {
                failSelector--;
                Android.Reply(listener, "EventAdsSelectorFailed", "timeout");
                return;
            }
            network = !string.IsNullOrEmpty(ids[1]) ? "unity" : !string.IsNullOrEmpty(ids[3]) ? "pokkt" : "vungle";
            Load();
        }

        public void retrieveVideoDisplayCondition()
        {
            if (failDisplayCondition > 0)
            {
                failDisplayCondition--;
                Android.Reply(listener, "EventDisplayConditionFailed", "timeout");
                return;
            }
            Android.Reply(listener, "EventDisplayConditionFinished", watched + "," + maxPerDay);
        }

        public void playVideo()
        {
            if (!isVideoReady())
            {
                Android.Reply(listener, "EventVideoFailed", "no video");
                return;
            }
            ready = false;
            Android.Reply(listener, "EventVideoStarted", network);
            Host.After(videoSeconds, () =>
            {
                if (skip) Android.Reply(listener, "EventVideoSkipped", network);
                else { watched++; Android.Reply(listener, "EventVideoFinished", network); }
                Android.Reply(listener, "EventVideoClosed", network);
                Load();
            });
        }

        void Load()
        {
            Host.After(loadSeconds, () =>
            {
                ready = true;
                Android.Reply(listener, "EventVideoReady", network);
            });
        }
    }
}
