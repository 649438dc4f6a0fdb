using UnityEngine;

namespace Pritaza
{
    /// <summary>
    /// Binds the native store with this object as the listener, so the purchase messages reach the
    /// scripts beside it (IAP_listener). The key and product ids are set on the component.
    /// </summary>
    public class IAP : MonoBehaviour
    {
        public static IAP instance { get { return instance_; } }

        public string googlePlayKey;
        public string[] productIds = new string[0];

        void Awake()
        {
            instance_ = this;
            IAP_Binder.Bind(googlePlayKey, name, productIds);
        }

        public bool IsPurchased(string product_id)
        {
            return IAP_Binder.IsPurchased(product_id);
        }

        private static IAP instance_ = null;
    }

    /// <summary>
    /// Base of a store controller: binds the subclass's key and products and turns the native
    /// replies into OnReady, OnPurchased and OnPurchaseFailed. Consumable products are consumed
    /// once their purchase is handed on.
    /// </summary>
    public abstract class RemoteIap_v3 : MonoBehaviour
    {
        public static RemoteIap_v3 instance { get { return instance_; } }

        public abstract string GetSelderioGameId();
        public abstract string GetGooglePlayKey();
        public abstract string[] GetConsumableProductIds();
        public abstract void OnReady();
        public abstract void OnPurchased(PurchaseDetails details);
        public abstract void OnPurchaseFailed(string productId, string error);

        void Awake()
        {
            if (instance_ != null)
            {
                Destroy(gameObject);
                return;
            }
            instance_ = this;
            IAP_Binder.Bind(GetGooglePlayKey(), name, GetConsumableProductIds());
        }

        public bool IsReady()
        {
            return ready_;
        }

        public ProductDetails GetProductDetails(string productId)
        {
            return IAP_Binder.GetProductDetails(productId);
        }

        public void Purchase(string productId)
        {
            IAP_Binder.Purchase(productId);
        }

        // message handlers for java
        void OnReady(string status)
        {
            ready_ = status.Equals("ok");
            if (ready_)
            {
                OnReady();
            }
        }

        void OnPurchased(string productId)
        {
            OnPurchased(IAP_Binder.GetPurchaseDetails(productId));
            if (System.Array.IndexOf(GetConsumableProductIds(), productId) >= 0)
            {
                IAP_Binder.Consume(productId);
            }
        }

        void OnPurchaseFailed(string productId)
        {
            OnPurchaseFailed(productId, "purchase failed");
        }

        private bool ready_ = false;
        private static RemoteIap_v3 instance_ = null;
    }
}
