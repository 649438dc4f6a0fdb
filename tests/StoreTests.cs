/*
 * Checks in-app purchases. Store results arrive either as messages sent to the RemoteIAPController
 * object or from the device store after simulated time. The tests then check gold, panels, tracked
 * hits and consumption. Only products marked paid on the device store succeed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests
{
    static Device.IAP Store { get { return Device.Android.Get<Device.IAP>(); } }
    static GameObject Listener { get { return GameObject.Find("RemoteIAPController"); } }
    static GameManager Manager { get { return Global.getInst.getGameManager(); } }

    [Fact]
    public void GoldPackPurchaseAddsGoldAndShowsSuccess()
    {
        World.Start();
        // One shop price is expected per product id.
        Assert.Equal(GameData.IAPProductsID.Length, World.Under("main_menu/shop").GetComponent<ShopButton>().prices.Count);
        // Turned on first so the test can see the purchase result hide it.
        World.Under("wait").SetActive(true);
        Listener.SendMessage("OnPurchased", "com.selderio.line.gold_t4");
        Assert.Equal(4500, Utils.getGameData().gold);
        Assert.False(World.Under("wait").activeSelf);
        Assert.True(World.Under("buy_success").activeSelf);
        Assert.Equal("4500", World.Under("shop_data/my_coin/coin").GetComponent<CoinCount>().text);
        Assert.Equal("45", World.Under("main_ui/head/maid/hint").GetComponent<HintCount>().text);
        var hit = Device.Android.Get<Device.GA>().hits.Last();
        Assert.Equal("gold", hit["&ec"]);
        // The event action is the last segment of the product id.
        Assert.Equal("gold_t4", hit["&ea"]);
    }

    [Theory]
    [InlineData("com.selderio.line.gold_t1", 1000)]
    [InlineData("com.selderio.line.gold_t10", 12500)]
    [InlineData("com.selderio.line.gold_t20", 30000)]
    [InlineData("com.selderio.line.unknown", 0)]
    public void EachGoldPackAddsItsAmount(string product, int gold)
    {
        World.Start();
        // A starting gold of 7 shows that each pack adds its amount; an unknown product adds 0.
        Utils.setGameData(-1, 7);
        Listener.SendMessage("OnPurchased", product);
        Assert.Equal(7 + gold, Utils.getGameData().gold);
    }

    [Fact]
    public void PurchaseOnTheUnpaidStoreFailsAndShowsBuyFail()
    {
        World.Start();
        // The product was never marked paid, so the purchase fails.
        Pritaza.IAP_Binder.Purchase("com.selderio.line.gold_t1");
        Host.Run(0.2f);
        Assert.True(World.Under("buy_fail").activeSelf);
        Assert.Equal(0, Utils.getGameData().gold);
        Assert.False(Pritaza.IAP.instance.IsPurchased("com.selderio.line.gold_t1"));
    }

    [Fact]
    public void LockPurchaseAndRestoreShowTheirPanels()
    {
        World.Start();
        // Restoring an unpaid lock shows not_buy_yet; a failure then swaps it for cant_buy.
        Listener.SendMessage("OnRestored", "blogic.lock");
        Assert.True(Manager.not_buy_yet.gameObject.activeSelf);
        Listener.SendMessage("OnPurchaseFailed", "blogic.lock");
        Assert.True(Manager.cant_buy.gameObject.activeSelf);
        Assert.False(Manager.not_buy_yet.gameObject.activeSelf);
        // Once paid, buying shows maid_thx and hides cant_buy. A later restore of any product
        // shows maid_thx again and sends a restore_lock event.
        Store.MarkPaid("blogic.lock");
        Pritaza.IAP_Binder.Purchase("blogic.lock");
        Host.Run(0.2f);
        Assert.True(Manager.maid_thx.gameObject.activeSelf);
        Assert.False(Manager.cant_buy.gameObject.activeSelf);
        Manager.maid_thx.gameObject.SetActive(false);
        Listener.SendMessage("OnRestored", "anything");
        Assert.True(Manager.maid_thx.gameObject.activeSelf);
        Assert.Equal("restore_lock", Device.Android.Get<Device.GA>().hits.Last()["&ec"]);
        Listener.SendMessage("OnRestoreFailed", "blogic.lock");
        Assert.True(Manager.cant_buy.gameObject.activeSelf);
    }

    [Fact]
    public void UnknownProductFailureShowsBuyFail()
    {
        World.Start();
        World.Under("wait").SetActive(true);
        Listener.SendMessage("OnPurchaseFailed", "com.selderio.line.unknown");
        Assert.False(World.Under("wait").activeSelf);
        Assert.True(World.Under("buy_fail").activeSelf);
    }

    [Fact]
    public void StoreV3ReportsPaidPurchasesAndConsumesThem()
    {
        World.Start();
        var store = RemoteIAPController.GetInstance();
        // Products are bound in GameData order, so index 1 is the 4500 gold pack.
        Assert.Equal(GameData.IAPProductsID, Store.bound.ToArray());
        Assert.True(store.IsReady());
        Assert.Equal("4500 gold", store.GetAllProductDetails()[1].title);
        var hits = Device.Android.Get<Device.GA>().hits;

        // A Purchase hit is sent at once; the PurchaseFailed hit, labelled with the product,
        // follows after the device replies.
        store.PurchaseAndTracker("com.selderio.line.gold_t10");
        Assert.Equal("Purchase", hits.Last()["&ea"]);
        Host.Run(0.2f);
        Assert.Equal("PurchaseFailed", hits.Last()["&ea"]);
        Assert.Equal("com.selderio.line.gold_t10", hits.Last()["&el"]);
        Assert.True(World.Under("buy_fail").activeSelf);

        // After marking paid, the purchase adds 12500 gold and sends one transaction hit with the
        // order id, product, title, the 9.99 price and USD, plus one revenue event.
        Store.MarkPaid("com.selderio.line.gold_t10");
        store.PurchaseAndTracker("com.selderio.line.gold_t10");
        Host.Run(0.2f);
        Assert.Equal(12500, Utils.getGameData().gold);
        var sale = hits.Single(h => h.ContainsKey("&t") && h["&t"] == "transaction");
        Assert.StartsWith("GPA.", sale["&ti"]);
        Assert.Equal("com.selderio.line.gold_t10", sale["&ic"]);
        Assert.Equal("12500 gold", sale["&in"]);
        Assert.Equal("9.99", sale["&ip"]);
        Assert.Equal("USD", sale["&cu"]);
        Assert.Contains("af_revenue=9.99", AppsFlyer.events.Single());
        // The product is consumed after delivery, so it no longer counts as purchased.
        Assert.Equal(new[] { "com.selderio.line.gold_t10" }, Store.consumed);
        Assert.False(Pritaza.IAP_Binder.IsPurchased("com.selderio.line.gold_t10"));
    }
}
