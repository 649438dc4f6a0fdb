using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Looked up on each access rather than kept in a field, so every assertion reads the device
    /// object after the steps before it.
    /// </summary>
    static Device.Ads Ads { get { return Device.Android.Get<Device.Ads>(); } }

    /// <summary>
    /// Matches by prefix, so a method name counts each call to it whatever argument text follows,
    /// as in the call strings checked in the cloud tests.
    /// </summary>
    static int Calls(string call) { return Device.Android.calls.Count(c => c.StartsWith(call)); }

    [Fact]
    public void BannerIsSetUpOnceAndFollowsEnable()
    {
        World.Start();
        Assert.Equal(GameData.BannerAdIDAndroid, Ads.bannerId);
        Assert.Equal(2, Ads.bannerSize);
        Assert.Equal(3, Ads.bannerPos);
        Assert.True(Ads.bannerShown);
        // Turning Enable off and on must hide and then show the banner that was set up right after
        // the start.
        BannerController.Enable = false;
        Assert.False(Ads.bannerShown);
        BannerController.Enable = true;
        Assert.True(Ads.bannerShown);
        // A second controller must not repeat the setup: the banner id is still set exactly once.
        new GameObject("second banner", typeof(BannerController));
        Assert.Equal(1, Calls("pritaza.Ads.setBannerId"));
    }

    [Fact]
    public void InterstitialShowsAfterTheStartAndWaitsForItsClose()
    {
        World.Start();
        var ads = InterstitialController.GetInstance();
        Assert.Equal("PRITAZA_ADS", ads.name);
        Assert.True(Ads.interstitialLoaded);
        // A request right after the start is answered without showing (see the cool-down test), so
        // 150 seconds pass first.
        Host.Run(150);
        int callbacks = 0;
        // The callback is held until the ad closes; meanwhile the wait object is shown and audio
        // is paused.
        ads.DoShowAds(() => callbacks++);
        Assert.Equal(1, Ads.interstitialsShown);
        Assert.True(World.Under("wait").activeSelf);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, callbacks);
        // Within six seconds the ad closes, which hides the wait object, resumes audio and runs
        // the callback once.
        Host.Run(6);
        Assert.False(World.Under("wait").activeSelf);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, callbacks);
    }

    [Fact]
    public void InterstitialCoolDownRunsTheCallbackAtOnce()
    {
        World.Start();
        var ads = InterstitialController.GetInstance();
        int callbacks = 0;
        // Right after the start the request is answered at once: the callback runs and nothing is
        // shown.
        ads.DoShowAds(() => callbacks++);
        Assert.Equal(1, callbacks);
        Assert.Equal(0, Calls("pritaza.Ads.showInterstitial"));
        Host.Run(150);
        ads.DoShowAds(() => callbacks++);
        // Shown at 150 s and closed within the next 6 s, which gives the second callback.
        Host.Run(6);
        Host.Run(290);
        // At 446 s, 296 s after the show, the request is refused and the callback runs at once; at
        // 456 s, 306 s after, it is shown, so the cool-down ends between those two points.
        ads.DoShowAds(() => callbacks++);
        Assert.Equal(3, callbacks);
        Assert.Equal(1, Calls("pritaza.Ads.showInterstitial"));
        Host.Run(10);
        ads.DoShowAds(() => callbacks++);
        Assert.Equal(2, Calls("pritaza.Ads.showInterstitial"));
    }

    [Fact]
    public void FinishedVideoPaysHintsAndReplaysTheAura()
    {
        World.Start();
        var device = Device.Android.Get<Device.VideoAds>();
        // The ids must reach the device in exactly this order, and the user must be the social
        // player id.
        Assert.Equal(new[] { GameData.SELDERIOGameID, GameData.UnityVideoAdIDAndroid, GameData.PokktVideoAdKeyAndroid,
            GameData.PokktVideoAdIDAndroid, GameData.BundleIdentifier, GameData.AppIDiOS }, device.ids);
        Assert.Equal(Device.Android.Get<Device.GameSocial>().playerId, device.user);
        Assert.Equal(1, device.serverId);
        // The button offers a video only after a few seconds have passed since the start.
        Host.Run(3);
        var button = World.Under("main_ui/video").GetComponent<ViewVideoButton>();
        Assert.True(button.available);
        button.OnClick();
        Host.Run(1);
        Assert.False(button.available);
        Host.Run(15);
        // Pay is the product of the two constants, on top of the 0 gold that the skipped test
        // shows a fresh world has.
        Assert.Equal(Const.VIDEO_GOT_HINT * Const.HINT, Utils.getGameData().gold);
        GameObject aura = World.Under("main_ui/head/maid/hint_aura");
        Assert.True(aura.activeSelf);
        Assert.True(aura.GetComponent<Animation>().isPlaying);
        var hit = Device.Android.Get<Device.GA>().hits.Last();
        Assert.Equal("VideoAds", hit["&ec"]);
        Assert.Equal("OnVideoFinished", hit["&ea"]);
        // Three seconds after payment the button is offered again.
        Host.Run(3);
        Assert.True(button.available);
    }

    [Fact]
    public void SkippedVideoPaysNothing()
    {
        World.Start();
        Device.Android.Get<Device.VideoAds>().skip = true;
        Host.Run(3);
        World.Under("main_ui/video").GetComponent<ViewVideoButton>().OnClick();
        Host.Run(20);
        Assert.Equal(0, Utils.getGameData().gold);
        Assert.False(World.Under("main_ui/head/maid/hint_aura").activeSelf);
    }

    [Fact]
    public void FailedLookupsAreRetriedThreeTimesAfterTenTwentyAndThirtySeconds()
    {
        World.Reset();
        var device = Device.Android.Get<Device.VideoAds>();
        // Both lookups are set to fail before the scene is built, so even the first attempts fail.
        device.failSelector = 10;
        device.failDisplayCondition = 10;
        Scene.Build();
        // First lookup at the start, first retry 10 s later: one call by 10 s, two by 11 s, three
        // by 31 s, four by 61 s, and still four 100 s on.
        Host.Run(10);
        Assert.Equal(1, Calls("pritaza.VideoAds.retrieveAdsSelector"));
        Host.Run(1);
        Assert.Equal(2, Calls("pritaza.VideoAds.retrieveAdsSelector"));
        Host.Run(20);
        Assert.Equal(3, Calls("pritaza.VideoAds.retrieveAdsSelector"));
        Host.Run(30);
        Assert.Equal(4, Calls("pritaza.VideoAds.retrieveAdsSelector"));
        Host.Run(100);
        Assert.Equal(4, Calls("pritaza.VideoAds.retrieveAdsSelector"));
        Assert.Equal(4, Calls("pritaza.VideoAds.retrieveVideoDisplayCondition"));
    }
}
