/*
 * Wraps static methods of the Java class pritaza.IAP so Unity code can bind a purchase listener,
 * query product and purchase details, and buy and consume products. Every call goes through
 * getIAP, which creates the AndroidJavaClass handle once and then reuses it. Bind should run
 * before the other calls: it registers the product ids once per process and then points the Java
 * side at a listener. The detail getters first ask Java whether details exist and return null when
 * they don't; otherwise they copy each Java getter into a plain C# object.
 */
using UnityEngine;

namespace Pritaza
{
    public class IAP_Binder
    {
        public static void Bind(string key, string listener, string[] ids)
        {
            // Product ids are registered only on the first Bind; later calls only rebind key and
            // listener, and their ids array is ignored.
            if (binded == false)
            {
                binded = true;
                foreach (string id in ids)
                {
                    getIAP().CallStatic("bindAdd", id);
                }
            }
            getIAP().CallStatic("bind", key, listener);
        }

        public static void Unbind()
        {
            getIAP().CallStatic("unbind");
        }

        public static ProductDetails GetProductDetails(string product_id)
        {
            // Returns null without calling getProductDetails, so callers must null-check the
            // result before reading its fields.
            if (getIAP().CallStatic<bool>("hasProductDetails", product_id) == false) {
                return null;
            }

            var detail = getIAP().CallStatic<AndroidJavaObject>("getProductDetails", product_id);

            // productId comes from getSku; price is filled from the string getter and priceAmount
            // from the numeric one.
            return new ProductDetails() {
                productId = detail.Call<string>("getSku"),
                title = detail.Call<string>("getTitle"),
                description = detail.Call<string>("getDescription"),
                price = detail.Call<string>("getPrice"),
                priceAmount = detail.Call<double>("getPriceAmount"),
                currencyCode = detail.Call<string>("getCurrencyCode"),
            };
        }

        public static bool IsPurchased(string product_id)
        {
            return getIAP().CallStatic<bool>("isPurchased", product_id);
        }

        public static void Purchase(string product_id)
        {
            getIAP().CallStatic("purchase", product_id);
        }

        public static PurchaseDetails GetPurchaseDetails(string product_id)
        {
            if (getIAP().CallStatic<bool>("hasPurchaseDetails", product_id) == false) {
                return null;
            }

            var detail = getIAP().CallStatic<AndroidJavaObject>("getPurchaseDetails", product_id);

            // getOrderId becomes transactionId and getOriginalJson becomes transaction, the same
            // field names PurchaseDetails.FromHashtable fills from JSON.
            return new PurchaseDetails() {
                productId = detail.Call<string>("getSku"),
                transactionId = detail.Call<string>("getOrderId"),
                token = detail.Call<string>("getToken"),
                transaction = detail.Call<string>("getOriginalJson"),
                signature = detail.Call<string>("getSignature"),
            };
        }

        public static void Consume(string product_id)
        {
            getIAP().CallStatic("consume", product_id);
        }

        public static void Restore()
        {
        }

        /// <summary>
        /// Created on first use and kept in the static IAP field for the rest of the process.
        /// </summary>
        private static AndroidJavaClass getIAP()
        {
            if (IAP == null)
            {
                IAP = new AndroidJavaClass("pritaza.IAP");
            }
            return IAP;
        }

        private static bool binded = false;
        private static AndroidJavaClass IAP = null;
    }
}
