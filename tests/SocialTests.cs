/*
 * Checks game sign-in at start. The signed-in id must reach the user and the video service, and
 * the menu buttons must show it. A refusal must be stored and stop automatic retries, but not an
 * explicit call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
    /// <summary>
    /// Counts the authenticate calls recorded on the device.
    /// </summary>
    static int SignIns() { return Device.Android.calls.Count(c => c.StartsWith("pritaza.GameSocial.authenticate")); }

    [Fact]
    public void SignInShowsOnTheButtonsAndReachesTheVideoServer()
    {
        World.Start();
        string player = Device.Android.Get<Device.GameSocial>().playerId;
        Assert.Equal(player, Pritaza.GameSocial.user.id);
        Assert.Equal(player, Device.Android.Get<Device.VideoAds>().user);
        Assert.True(World.Under("main_menu/achievement").GetComponent<AchievementButton>().signed_in);
        Assert.True(World.Under("main_menu/leaderboard").GetComponent<LeaderBoardButton>().signed_in);
        Assert.True(World.Under("main_menu/gamecenter").GetComponent<AchievementButton>().signed_in);
    }

    [Fact]
    public void RefusedSignInIsRememberedButCanBeAskedAgain()
    {
        World.Reset();
        Device.Android.Get<Device.GameSocial>().refuse = true;
        Scene.Build();
        Object.Destroy(World.Under("main_menu/gamecenter"));
        Host.Run(1);
        Assert.Null(Pritaza.GameSocial.user);
        // The refusal is stored in player prefs.
        Assert.True(PlayerPrefs.HasKey(Const.NOT_ALLOW_GPGS));
        Assert.False(World.Under("main_menu/achievement").GetComponent<AchievementButton>().signed_in);
        new GameObject("next start", typeof(GameSocialController));
        Host.Run(1);
        // A new controller created after the refusal makes no further sign-in call.
        Assert.Equal(1, SignIns());
        Device.Android.Get<Device.GameSocial>().refuse = false;
        // An explicit call signs in despite the stored refusal.
        GameSocialController.CallGSAuthenticate();
        Host.Run(1);
        Assert.Equal(2, SignIns());
        Assert.True(World.Under("main_menu/leaderboard").GetComponent<LeaderBoardButton>().signed_in);
        Assert.Empty(Debug.errors);
    }
}
