/*
 * Plain data holders for store product and purchase information, filled by IAP_Binder from Java
 * objects or, for purchases, from a JSON object through PurchaseDetails.FromJson.
 */
using System.Collections;
using UnityEngine;

namespace Pritaza
{
    public class ProductDetails {
        public string productId;
        public string title;
        public string description;
        public string price;
        public double priceAmount;
        public string currencyCode;
    }

    public class PurchaseDetails
    {
        static public PurchaseDetails FromJson(string json) {
            // The JSON root must decode to an object, because it is cast to Hashtable.
            return FromHashtable((Hashtable)MiniJSON.jsonDecode(json));
        }

        static public PurchaseDetails FromHashtable(Hashtable data) {
            // A missing key or non-string value leaves its field null: the Hashtable indexer
            // returns null and the as cast does not throw.
            return new PurchaseDetails() {
                productId = data["productId"] as string,
                transactionId = data["transactionId"] as string,
                token = data["token"] as string,
                transaction = data["transaction"] as string,
                signature = data["signature"] as string,
            };
        }

        public string productId;
        public string transactionId;
        public string token;
        public string transaction;
        public string signature;
    }
}
