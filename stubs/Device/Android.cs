// Stand-in for the Android device under the game: one class per Java class that src/Pritaza calls
// (pritaza.Ads, IAP, Notification, GA, TM, Native, WebViewActivity, GameSocial, VideoAds). Every
// call is recorded in Android.calls; replies go back to the game as UnitySendMessage would, on
// the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Device
{
    public static class Android
    {
        public static List<string> calls = new List<string>();
        static Dictionary<string, object> classes = new Dictionary<string, object>
        {
            { "pritaza.Ads", new Ads() },
            { "pritaza.IAP", new IAP() },
            { "pritaza.Notification", new Notification() },
            { "pritaza.GA", new GA() },
            { "pritaza.TM", new TM() },
            { "pritaza.Native", new Native() },
            { "pritaza.WebViewActivity", new WebViewActivity() },
            { "pritaza.GameSocial", new GameSocial() },
            { "pritaza.VideoAds", new VideoAds() },
        };

        /// <summary>The device's stand-in for a Java class, for the host to set up or read.</summary>
        public static T Get<T>() { return classes.Values.OfType<T>().First(); }

        internal static object Find(string className)
        {
            object found;
            if (!classes.TryGetValue(className, out found))
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            return found;
        }

        internal static object Invoke(AndroidJavaObject obj, string method, object[] args)
        {
            calls.Add(obj.className + "." + method + "(" + string.Join(", ", args.Select(Show)) + ")");
            object[] values = args.Select(a => a is AndroidJavaObject j ? j.target : a).ToArray();
            // The method is picked by name and argument count alone; Unity's AndroidJavaObject
            // builds a JNI signature from the argument types, so there overloads with the same
            // count are told apart.
            MethodInfo m = obj.target.GetType().GetMethods()
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == values.Length);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: " + obj.className + "." + method);
            try { return m.Invoke(obj.target, values); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static string Show(object arg)
        {
            return arg is string s ? "\"" + s + "\"" : arg is AndroidJavaObject j ? j.className : Convert.ToString(arg);
        }

        /// <summary>Sends a message to the named game object on the next frame, as UnitySendMessage does.</summary>
        public static void Reply(string objectName, string method, string message, float delay = 0)
        {
            Host.After(delay, () =>
            {
                GameObject target = GameObject.Find(objectName);
                if (target == null) Debug.LogWarning("UnitySendMessage: no object " + objectName);
                else target.SendMessage(method, message);
            });
        }
    }

    /// <summary>pritaza.Ads: one banner slot and one interstitial, which closes after it is shown.</summary>
    public class Ads
    {
        public string bannerId, interstitialId;
        public int bannerSize, bannerPos;
        public bool bannerShown, interstitialLoaded;
        public int interstitialsShown;
        public float interstitialSeconds = 5f;

        public void setBannerId(string id) { bannerId = id; }
        public void setBannerSize(int size) { bannerSize = size; }
        public void setBannerPos(int pos) { bannerPos = pos; }
        public void showBanner(bool show) { bannerShown = show && bannerId != null; }
        public void setInterstitialId(string id) { interstitialId = id; }
        public void preloadInterstitial() { interstitialLoaded = interstitialId != null; }

        public bool showInterstitial()
        {
            if (!interstitialLoaded) return false;
            interstitialLoaded = false;
            interstitialsShown++;
            Android.Reply("PRITAZA_ADS", "OnInterstitialClosed", "", interstitialSeconds);
            Host.After(interstitialSeconds, () => interstitialLoaded = true);
            return true;
        }
    }

    /// <summary>pritaza.Native: the device's facts and its system dialogs, recorded.</summary>
    public class Native
    {
        public bool tv;
        public string versionString = "1.0.0", systemLanguage = "en";
        public int deviceMemory = 2048, apiLevel = 28, vibrations;
        public bool immersive;
        public List<string> shown = new List<string>();

        public bool isTv() { return tv; }
        public void vibrate() { vibrations++; }
        public void toast(string message) { shown.Add("toast: " + message); }
        public void showInputDialog(string listener, string title, string hint, string positive, string negative) { shown.Add("dialog: " + title); }
        public void shareText(string text, string subject, string label) { shown.Add("share: " + text); }
        public void shareImageFromFile(string image, string text, string subject, string label) { shown.Add("share image: " + image); }
        public string getVersionString() { return versionString; }
        public string getSystemLanguage() { return systemLanguage; }
        public int getDeviceMemory() { return deviceMemory; }
        public int getApiLevel() { return apiLevel; }
        public void setImmersiveMode() { immersive = true; }
    }

    /// <summary>pritaza.WebViewActivity: records the pages it opens.</summary>
    public class WebViewActivity
    {
        public List<string> launched = new List<string>();
        public void launch(string url, string listener) { launched.Add(url + " -> " + listener); }
    }

    /// <summary>pritaza.TM: tag manager containers, whose values the host sets.</summary>
    public class TM
    {
        public class Container
        {
            public Dictionary<string, object> values = new Dictionary<string, object>();
            object Value(string key, object def) { object v; return values.TryGetValue(key, out v) ? v : def; }
            public string getString(string key, string def) { return Convert.ToString(Value(key, def)); }
            public bool getBoolean(string key, bool def) { return Convert.ToBoolean(Value(key, def)); }
            public long getLong(string key, long def) { return Convert.ToInt64(Value(key, def)); }
            public double getDouble(string key, double def) { return Convert.ToDouble(Value(key, def)); }
        }

        public Dictionary<string, Container> containers = new Dictionary<string, Container>();

        public Container openContainer(string id)
        {
            Container c;
            if (!containers.TryGetValue(id, out c)) containers[id] = c = new Container();
            return c;
        }
    }

    /// <summary>pritaza.GA: trackers and the hits they send, each hit the tracker's fields at the time.</summary>
    public class GA
    {
        public class Tracker
        {
            public string id;
            public bool advertisingIdCollection;
            public Dictionary<string, string> fields = new Dictionary<string, string>();
        }

        public List<Dictionary<string, string>> hits = new List<Dictionary<string, string>>();
        public bool uncaughtExceptions;
        public double dispatchInterval;

        public Tracker newTracker(string id) { return new Tracker { id = id }; }
        public void trackUncaughtExceptions() { uncaughtExceptions = true; }
        public void setDispatchInterval(double interval) { dispatchInterval = interval; }
        public void setAdvertisingIdCollection(Tracker t, bool allow) { t.advertisingIdCollection = allow; }
        public void set(Tracker t, string key, string value) { t.fields[key] = value; }
        public void sendScreenView(Tracker t) { Hit(t, "screenview"); }
        public void sendEvent(Tracker t, string category, string action, string label, long value)
        {
            Hit(t, "event", "&ec", category, "&ea", action, "&el", label, "&ev", value.ToString());
        }
        public void sendEcommerce(Tracker t, string transaction, string affiliation, string sku, string name, double price, string currency, string category)
        {
            Hit(t, "transaction", "&ti", transaction, "&ta", affiliation, "&ic", sku, "&in", name,
                "&ip", price.ToString(System.Globalization.CultureInfo.InvariantCulture), "&cu", currency, "&iv", category);
        }
        public void sendSocialInteraction(Tracker t, string network, string action, string target) { Hit(t, "social", "&sn", network, "&sa", action, "&st", target); }
        public void sendTiming(Tracker t, string category, long value, string name, string label) { Hit(t, "timing", "&utc", category, "&utt", value.ToString(), "&utv", name, "&utl", label); }
        public void sendException(Tracker t, string description, bool fatal) { Hit(t, "exception", "&exd", description, "&exf", fatal ? "1" : "0"); }

        void Hit(Tracker t, string type, params string[] pairs)
        {
            var hit = t.fields.Where(f => f.Value.Length > 0).ToDictionary(f => f.Key, f => f.Value);
            hit["&tid"] = t.id;
            hit["&t"] = type;
            for (int i = 0; i < pairs.Length; i += 2) hit[pairs[i]] = pairs[i + 1];
            hits.Add(hit);
        }
    }
}
