/*
 * Checks the tracking, tag, native and device-class helpers against the classes reached through
 * Device.Android, reading the hits, calls and toasts those classes record.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ServicesTests
{
    static Device.GA GA { get { return Device.Android.Get<Device.GA>(); } }

    [Fact]
    public void TrackerSendsTheScreenAndEvents()
    {
        World.Reset();
        // Set before building so the first screen view carries this scene name.
        SceneManager.activeSceneName = "Title";
        Scene.Build();
        Host.Run(1);
        var view = GA.hits.First();
        Assert.Equal("screenview", view["&t"]);
        Assert.Equal("Title", view["&cd"]);
        Assert.Equal(GameData.TrackerIDAndroid, view["&tid"]);
        Assert.True(GA.uncaughtExceptions);
        Assert.Same(TrackerController.GetTracker(), TrackerController.GetTracker());
        // GetTracker returns one shared tracker, created by a single native call.
        Assert.Equal(1, Device.Android.calls.Count(c => c.StartsWith("pritaza.GA.newTracker")));
        TrackerController.SendEvent("level", "clear", "3", 42);
        var hit = GA.hits.Last();
        Assert.Equal(new[] { "level", "clear", "3", "42" }, new[] { hit["&ec"], hit["&ea"], hit["&el"], hit["&ev"] });
    }

    [Fact]
    public void KeySetForOneHitIsBlankedAfterIt()
    {
        World.Start();
        var tracker = TrackerController.GetTracker();
        // The value goes on the next hit only; the hit after it must not carry the key.
        tracker.SetAndResetAfterSend("&cm1", "5");
        tracker.SendEvent("a", "b");
        tracker.SendEvent("c", "d");
        Assert.Equal("5", GA.hits[GA.hits.Count - 2]["&cm1"]);
        Assert.False(GA.hits.Last().ContainsKey("&cm1"));
    }

    [Fact]
    public void EcommerceWithoutDetailsFallsBackToTheProductId()
    {
        World.Start();
        // With no product details, the product id serves as the name, the price is "0" and the
        // currency is "n/a".
        TrackerController.IAPSendEcommerce("T1", "com.selderio.line.gold_t1", null);
        var hit = GA.hits.Last();
        Assert.Equal(new[] { "T1", "com.selderio.line.gold_t1", "0", "n/a" }, new[] { hit["&ti"], hit["&in"], hit["&ip"], hit["&cu"] });
    }

    [Fact]
    public void TagManagerAnswersFromItsContainer()
    {
        World.Start();
        var tm = TAGManagerController.GetInstance();
        Assert.Equal("PRITAZA_TM", tm.name);
        // Writing into the device's container is enough for GetString to return the value; missing
        // keys give the caller's default.
        Device.Android.Get<Device.TM>().containers[TAGManagerController.TAG_ID].values["lead_point_facebook_post"] = "true";
        Assert.Equal("true", tm.GetString("lead_point_facebook_post", "false"));
        Assert.Equal("x", tm.GetString("missing", "x"));
        Assert.True(tm.GetBoolean("missing", true));
        // A second controller removes itself, keeping the first as the instance.
        new GameObject("another", typeof(TAGManagerController));
        Assert.Same(tm, TAGManagerController.GetInstance());
        Assert.Null(GameObject.Find("another"));
    }

    [Fact]
    public void NativeHelpersReachTheDevice()
    {
        World.Reset();
        var native = Device.Android.Get<Device.Native>();
        native.apiLevel = 30;
        Assert.Equal(30, Pritaza.Native.GetApiLevel());
        Assert.Equal("en", Pritaza.Native.GetSystemLanguage());
        Pritaza.Native.Toast("hi");
        Pritaza.Native.Vibrate();
        Assert.Equal(new[] { "toast: hi" }, native.shown);
        Assert.Equal(1, native.vibrations);
        // A space becomes %20 and & becomes %26, so "one & two" is sent as one%20%26%20two.
        Pritaza.OpenUrl.SendEmail("a@b.c", "a subject", "one & two");
        Assert.Equal("mailto:a@b.c?subject=a%20subject&body=one%20%26%20two", Application.openedUrls.Single());
        Pritaza.WebView.Launch("Listener", "https://www.example.com/");
        // The native call receives the address first and the listener name second.
        Assert.Equal("pritaza.WebViewActivity.launch(\"https://www.example.com/\", \"Listener\")", Device.Android.calls.Last());
    }

    [Theory]
    [InlineData(1080, 1920, 420f, false, true)]
    [InlineData(1600, 2560, 320f, false, false)]
    [InlineData(1080, 1920, 0f, false, false)]
    [InlineData(1920, 1080, 420f, true, false)]
    public void PhoneUnderSixAndAHalfInchesTabletWithoutDpiTvNeither(int width, int height, float dpi, bool tv, bool phone)
    {
        // 1080x1920 at 420 dpi is about 2203 px, or 5.2 in, on the diagonal, so it is a phone.
        // 1600x2560 at 320 dpi is about 9.4 in, a tablet. A dpi of 0 counts as a tablet, and a TV
        // is neither.
        World.Reset();
        Screen.width = width;
        Screen.height = height;
        Screen.dpi = dpi;
        Device.Android.Get<Device.Native>().tv = tv;
        Assert.Equal(phone, Pritaza.Native.IsPhone());
        Assert.Equal(!phone && !tv, Pritaza.Native.IsTablet());
    }
}
