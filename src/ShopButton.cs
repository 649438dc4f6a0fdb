/*
 * Builds a list of "title: price" labels, one for each of the game's product ids, from the store's
 * product details, skipping ids whose details come back null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's gold packs with the store's prices.
/// </summary>
public class ShopButton : MonoBehaviour
{
    public List<string> prices = new List<string>();

    public void UpdateShop()
    {
        prices.Clear();
        foreach (string id in GameData.IAPProductsID)
        {
            Pritaza.ProductDetails details = Pritaza.IAP_Binder.GetProductDetails(id);
            if (details != null)
                prices.Add(details.title + ": " + details.price);
        }
    }
}
