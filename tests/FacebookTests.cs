/*
 * Drives the Facebook manager through a simulated world. Each test resets and builds the scene,
 * calls the manager, and advances simulated time with Host.Run so queued replies arrive. It then
 * checks the messages the manager broadcast, its user and board state, and the Graph class. Graph
 * holds the players, friends, scores and posts, plus switches such as refuseLogin and failPosts
 * that make calls fail. Messages pile up across a test, so helpers clear them and many assertions
 * look only at the last one.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;

public class FacebookTests
{
    static fbm.fbm Fb { get { return fbm.fbm.instance; } }
    static List<string> Messages { get { return FacebookMessages.received; } }

    /// <summary>
    /// Logs in from a fresh scene, letting the reply arrive in 0.2 s, then clears the message list
    /// so a test sees only what its own calls cause.
    /// </summary>
    static void LoggedIn()
    {
        World.Start();
        Fb.CallFBLogin(64, null, null);
        Host.Run(0.2f);
        Messages.Clear();
    }

    /// <summary>Friends 200, 201.. of me (1001) with the given scores, in place of the scene's scores.</summary>
    static void Friends(params int[] scores)
    {
        // Clearing first means only these friends and the player's later post are ranked. Ids are
        // "20" plus the index, so scores (90, 80) give friend "200" with 90 and "201" with 80.
        Graph.scores.Clear();
        for (int i = 0; i < scores.Length; i++)
        {
            Graph.AddPlayer("20" + i, "Friend Number " + i);
            Graph.AddFriends("1001", "20" + i);
            Graph.scores["20" + i] = scores[i];
        }
    }

    /// <summary>
    /// Ids in the order the manager shows them on its board.
    /// </summary>
    static string[] Board() { return Fb.getShowList().Select(u => u.id).ToArray(); }

    [Fact]
    public void SessionLogsInReadsTheUserAndLogsOut()
    {
        World.Start();
        // Before login the manager reports itself initialised and shows the guest name and
        // picture.
        Assert.Equal(new[] { "OnFBInited" }, Messages);
        Assert.Equal("Guest", Fb.GetUserFirstName());
        Assert.Equal("guest", Fb.GetUserPic().name);
        bool ok = false;
        Fb.CallFBLogin(64, () => ok = true, null);
        Host.Run(0.2f);
        Assert.True(ok);
        Fb.GetUserData();
        Host.Run(0.5f);
        Assert.Equal(new[] { "OnFBInited", "OnFBLogined", "OnUserNameReady", "OnUserPicReady" }, Messages);
        Assert.Equal("Ann", Fb.GetUserFirstName());
        Assert.Equal("1001", Fb.GetUserPic().name);
        Fb.CallFBLogout();
        Assert.Equal("Guest", Fb.GetUserFirstName());
        Assert.Equal("guest", Fb.GetUserPic().name);
        // The "x" default tells a missing key from a cleared one: the stored id is expected to be
        // the empty string.
        Assert.Equal("", PlayerPrefs.GetString("user_id", "x"));
        Assert.Equal("OnFBLogouted", Messages.Last());
        // A second manager object is expected to remove itself, so Find returns null and the first
        // instance stays.
        new GameObject("another fbm", typeof(fbm.fbm));
        Assert.Null(GameObject.Find("another fbm"));
    }

    [Fact]
    public void RefusedLoginRunsTheFailure()
    {
        World.Start();
        Graph.refuseLogin = true;
        bool failed = false;
        Fb.CallFBLogin(64, null, () => failed = true);
        Host.Run(0.2f);
        Assert.True(failed);
        Assert.Equal("OnFBLoginFail", Messages.Last());
    }

    [Fact]
    public void BoardPostsABetterScoreAndCentresOnThePlayer()
    {
        LoggedIn();
        // With 60 posted the ranking is 90, 80, 70, 60, 10, 5, 1. The five-entry board is then two
        // friends above the player, the player and two below: 201, 202, 1001, 203, 204. "Friend
        // Number 1" is shown cut to its first eight characters.
        Friends(90, 80, 70, 10, 5, 1);
        Fb.CallScore(7, 60, 64);
        Host.Run(0.5f);
        Assert.Equal(60, Graph.scores["1001"]);
        Assert.Equal("OnScoreFin", Messages.Last());
        Assert.Equal(new[] { "201", "202", "1001", "203", "204" }, Board());
        Assert.Equal("Friend N", Fb.getShowList()[0].name);
    }

    [Fact]
    public void BoardAtTheTopKeepsTheHigherStoredScore()
    {
        LoggedIn();
        // The stored 50 beats the posted 45, so neither the stored score nor my_score drops. At
        // the top, the board is the player and then the next four.
        Friends(40, 30, 20, 10);
        Graph.scores["1001"] = 50;
        Fb.CallScore(5, 45, 64);
        Host.Run(0.5f);
        Assert.Equal(50, Graph.scores["1001"]);
        Assert.Equal(50, Fb.my_score);
        Assert.Equal(new[] { "1001", "200", "201", "202", "203" }, Board());
    }

    [Fact]
    public void PlayerLastOnAFullBoardEndsIt()
    {
        LoggedIn();
        // Posting 50 ranks the player fifth of seven, and the board is expected to end at the
        // player instead of showing two friends below.
        Friends(90, 80, 70, 60, 40, 30);
        Fb.CallScore(5, 50, 64);
        Host.Run(0.5f);
        Assert.Equal(new[] { "200", "201", "202", "203", "1001" }, Board());
        Assert.Equal("OnScoreFin", Messages.Last());
    }

    [Fact]
    public void PlayerOffTheBoardComesLast()
    {
        LoggedIn();
        // At 20 the player ranks below all six friends, so the board is the four friends just
        // above, followed by the player.
        Friends(90, 80, 70, 60, 50, 40);
        Fb.CallScore(5, 20, 64);
        Host.Run(0.5f);
        Assert.Equal(new[] { "201", "202", "203", "204", "1001" }, Board());
        Assert.True(Fb.scale_img);
    }

    [Fact]
    public void FriendsGoToTheGameManagersPost()
    {
        LoggedIn();
        Fb.CallFriends();
        Host.Run(0.2f);
        Assert.Equal(new[] { "1002", "1003" }, Global.getInst.getGameManager().GetPost().friends.OrderBy(f => f));
    }

    [Fact]
    public void ShareLogsInFirstAndStoryAsksForPublishPermission()
    {
        World.Start();
        Fb.CallLoginForShare("https://www.example.com/", "n", "c", "d", "m", null, null, null);
        Host.Run(0.5f);
        Assert.Equal(new[] { "OnFBInited", "OnFBLogined", "OnShareFin" }, Messages);
        // Two posts to this action are expected, along with a toast carrying the permission error
        // text.
        Fb.CallLoginForShareStory("me/game:beat", new[] { "friend" }, new[] { "1002" }, true);
        Host.Run(0.5f);
        Assert.Equal("OnShareStoryFin", Messages.Last());
        Assert.Equal(2, Graph.posts.Count(p => p.StartsWith("me/game:beat")));
        Assert.Contains("toast: (#200) The user hasn't authorized the application to perform this action", Device.Android.Get<Device.Native>().shown);
        Texture2D picture = null;
        // The texture comes back through the callback after simulated time, named by user id and
        // sized to the requested 32.
        Fb.getPicture("1002", 32, t => picture = t);
        Host.Run(0.2f);
        Assert.Equal("1002", picture.name);
        Assert.Equal(32, picture.width);
    }

    [Fact]
    public void FailingShareIsRetriedOnceAndRefusedLoginFailsIt()
    {
        LoggedIn();
        // With every post failing, one share is expected to post twice and end in OnShareFail
        // alone, since LoggedIn cleared the earlier messages.
        Graph.failPosts = true;
        Fb.CallLoginForShare("https://www.example.com/", "n", "c", "d", "m", null, null, null);
        Host.Run(0.5f);
        Assert.Equal(new[] { "OnShareFail" }, Messages);
        Assert.Equal(2, Graph.posts.Count);
        // Logging out first makes the story call need a fresh login, which refuseLogin turns into
        // OnShareStoryFail.
        Fb.CallFBLogout();
        Graph.refuseLogin = true;
        Fb.CallLoginForShareStory("me/game:beat", new string[0], new string[0], false);
        Host.Run(0.5f);
        Assert.Equal("OnShareStoryFail", Messages.Last());
    }

    [Fact]
    public void TextFollowsTheLanguage()
    {
        World.Start();
        Assert.Equal("Guest", TextDB.getText(TextDB.TextType.GUEST_NAME).en);
        // Changing the stored language is expected to change looked-up texts at once. The
        // manager's guest name follows only after UpdateDataForLanguage.
        PlayerPrefs.SetString("language", "de");
        Assert.Equal("Gast", _.T(TextDB.TextType.GUEST_NAME));
        Assert.Equal("ENTFERNEN", _.T(TextDB.TextType.REMOVE_ADS));
        Assert.Equal("HAUPTMENÜ", _.T(TextDB.TextType.MAIN_MENU));
        Fb.UpdateDataForLanguage();
        Assert.Equal("Gast", Fb.GetUserFirstName());
    }
}
