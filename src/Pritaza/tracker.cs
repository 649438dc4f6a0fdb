/*
 * Wraps a Java analytics tracker created by the Java class pritaza.GA. GA.NewTracker returns a
 * Tracker holding the Java object, and every Tracker method calls a static GA method with that
 * object as first argument. Keys set through SetAndResetAfterSend last for one hit: after each
 * Send call they are set back to empty strings. GA also exposes process-wide settings; its class
 * handle is created once and shared with Tracker.
 */
using UnityEngine;
using System.Collections;

namespace Pritaza {

    public class Tracker {
        public Tracker (AndroidJavaObject t) {
            tracker = t;
        }

        public void SetAdvertisingIdCollection(bool allow) {
            GA.getGA().CallStatic ("setAdvertisingIdCollection", tracker, allow);
        }

        public void Set(string key, string value) {
            GA.getGA().CallStatic ("set", tracker, key, value);
        }

        public void SetAndResetAfterSend(string key, string value) {
            // Set first, then recorded; a key added twice is just reset twice.
            this.Set (key, value);
            if (forget_list == null) {
                forget_list = new ArrayList ();
            }
            forget_list.Add (key);
        }

        public void SendScreenView() {
            GA.getGA().CallStatic ("sendScreenView", tracker);
            // Each Send clears the one-hit keys after the Java call, so they apply to this hit
            // only.
            ResetAfterSend ();
        }

        public void SendEvent(string category, string action, string label = "", long value = 0) {
            GA.getGA().CallStatic ("sendEvent", tracker, category, action, label, value);
            ResetAfterSend ();
        }
        
        public void SendEcommerce(string transaction_id, string affiliation, string sku, string name, double price, string currency, string category = "") {
            GA.getGA().CallStatic ("sendEcommerce", tracker, transaction_id, affiliation, sku, name, price, currency, category);
            ResetAfterSend ();
        }
        
        public void SendSocialInteraction(string network, string action, string target) {
            GA.getGA().CallStatic ("sendSocialInteraction", tracker, network, action, target);
            ResetAfterSend ();
        }
        
        public void SendTiming(string category, long value, string name = "", string label = "") {
            GA.getGA().CallStatic ("sendTiming", tracker, category, value, name, label);
            ResetAfterSend ();
        }
        
        public void SendException(string description, bool fatal) {
            GA.getGA().CallStatic ("sendException", tracker, description, fatal);
            ResetAfterSend ();
        }

        private void ResetAfterSend() {
            // Null until the first SetAndResetAfterSend, so keys set with plain Set are never
            // reset.
            if (forget_list == null) {
                return;
            }
            foreach (var key in forget_list) {
                // Resetting writes empty strings rather than removing the keys.
                this.Set(key as string, string.Empty);
            }
            forget_list.Clear();
        }

        private AndroidJavaObject tracker;
        private ArrayList forget_list;
    }

    public class GA {
        public static AndroidJavaClass getGA() {
            if (ga == null){
                ga = new AndroidJavaClass("pritaza.GA");
            }
            return ga;
        }

        public static Tracker NewTracker(string tracker_id) {
            var t = getGA().CallStatic<AndroidJavaObject>("newTracker", tracker_id);
            // Null when Java returns no tracker object, so callers must check the result.
            if (t == null) {
                return null;
            }
            return new Tracker (t);
        }

        public static void TrackUncaughtExceptions() {
            getGA().CallStatic ("trackUncaughtExceptions");
        }

        public static void SetDispatchInterval(double interval) {
            getGA().CallStatic ("setDispatchInterval", interval);
        }

        private static AndroidJavaClass ga = null;
    }
}
