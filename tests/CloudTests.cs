using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class CloudTests
{
    class Recording : NotificationController
    {
        /// <summary>
        /// Keeps the last payload so a test can read what the controller delivered.
        /// </summary>
        public Pritaza.Notification_v2.Payload last;
        public override void OnLocalNotification(Pritaza.Notification_v2.Payload payload) { last = payload; }
    }

    [Fact]
    public void DueNotificationBringsItsMessageAndCustomData()
    {
        World.Reset();
        var go = new GameObject("notifications");
        // The object stays inactive while the component is added, so the flag set through
        // Scene.Serialize is in place before activation starts the component.
        go.SetActive(false);
        var recording = go.AddComponent<Recording>();
        Scene.Serialize(recording, "localNotificationEnabled", true);
        go.SetActive(true);
        Host.Run(1);
        recording.LocalNotifyScheduleAddOrReplace("daily", 5, "come back");
        // 5.5 seconds covers the 5-second delay with a margin.
        Host.Run(5.5f);
        Assert.Equal("come back", recording.last.message);
        Assert.Equal(new[] { "_nid" }, recording.last.data.Keys.Cast<string>());
        // The custom data holds only _nid, and its value comes back as the double 1.0.
        Assert.Equal(1.0, recording.last.data["_nid"]);
    }

    [Fact]
    public void SubmittedTableComesBackOnRequest()
    {
        World.Start();
        var connector = ConnectorController.GetInstance();
        string saved = null, error = null;
        Hashtable loaded = null;
        // The level is a double; its JSON comes out as 3 and decodes back as 3.0.
        connector.Submit("u1", "tok", new Hashtable { { "level", 3.0 }, { "name", "Ann" } }, s => saved = s, e => error = e);
        Host.Run(0.2f);
        Assert.Null(error);
        Assert.Contains("\"level\":3", saved);
        Assert.Contains("game_id=" + GameData.SELDERIOGameID, Servers.Web.requests.Last());
        connector.Request("u1", t => loaded = t, e => error = e);
        Host.Run(0.2f);
        Assert.Equal(3.0, loaded["level"]);
        Assert.Equal("Ann", loaded["name"]);
        // A second connector is removed with its object, and GetInstance still returns the first.
        new GameObject("second", typeof(ConnectorController));
        Assert.Same(connector, ConnectorController.GetInstance());
        Assert.Null(GameObject.Find("second"));
    }

    [Fact]
    public void ErrorUnknownStatusAndNetworkFailureReachOnError()
    {
        World.Start();
        var connector = ConnectorController.GetInstance();
        var errors = new System.Collections.Generic.List<string>();
        // An empty token is refused with a missing token error; a null success callback is allowed
        // here.
        connector.Submit("u1", "", new Hashtable(), null, errors.Add);
        Host.Run(0.2f);
        // The storage host is replaced by one that answers an unknown status, which reaches
        // onError as a status error, not a www error.
        Servers.Web.hosts["game-storage.selderio.com"] = (path, form) => "{\"status\":\"busy\"}";
        connector.Request("u1", null, errors.Add);
        Host.Run(0.2f);
        Servers.Web.offline = true;
        connector.Request("u1", null, errors.Add);
        Host.Run(0.2f);
        Assert.Equal(new[] { "www.error: missing token", "status: unknow type", "www.error: Cannot resolve destination host" }, errors);
    }

    class OwnIds : Pritaza.Notification
    {
        public override string GetGCMNumber() { return "42"; }
        public override string GetAppID() { return "app"; }
        public override string GetAppToken() { return "secret"; }
    }

    [Fact]
    public void OlderNotificationRegistersWithTheSubclassIds()
    {
        World.Reset();
        var notifications = new GameObject("old", typeof(OwnIds)).GetComponent<OwnIds>();
        // A tenth of a second lets setup reach the device; the call carries the object name, two
        // False flags and the subclass's number.
        Host.Run(0.1f);
        Assert.Contains("pritaza.Notification.setup(\"old\", False, False, \"42\")", Device.Android.calls);
        // Both the token event and a user are needed before registering, and the registration is
        // stored as app/user/token.
        notifications.EventRemoteNotificationReady("tok");
        notifications.SetUser("u1");
        Host.Run(0.2f);
        Assert.Equal(new[] { "app/u1/tok" }, Servers.PushService.registrations);
        // The subclass's app token goes into the single request sent.
        Assert.Contains("token=secret&", Servers.Web.requests.Single());
    }

    [Fact]
    public void NotificationsAreScheduledDeliveredAndRegistered()
    {
        World.Start();
        var device = Device.Android.Get<Device.Notification>();
        Assert.Contains("pritaza.Notification.setup(\"NotificationController\", True, True, \"" + GameData.PushNotificationGCMNumber + "\")", Device.Android.calls);
        var notifications = NotificationController.GetInstance();
        notifications.LocalNotifyScheduleAddOrReplace("daily", 10, "first");
        // The second schedule under daily replaces the first and the removed one never fires, so
        // after 30 s only second was delivered.
        notifications.LocalNotifyScheduleAddOrReplace("daily", 20, "second");
        notifications.LocalNotifyScheduleAddOrReplace("gone", 5, "cancelled");
        notifications.LocalNotifyScheduleRemove("gone");
        Host.Run(30);
        Assert.Equal(new[] { "second" }, device.delivered);

        notifications.RemoteNotifyLogin("u1");
        Host.Run(0.2f);
        // Registrations join app id, user and device token with slashes.
        string entry = GameData.PushNotificationAppID + "/u1/" + device.deviceToken;
        Assert.Equal(new[] { entry }, Servers.PushService.registrations);
        Assert.Contains("token=" + GameData.PushNotificationClientToken + "&u=u1&d=" + device.deviceToken, Servers.Web.requests.Last());
        notifications.RemoteNotifyLogout();
        Host.Run(0.2f);
        // Logout removes the registration and clears the _rnurn pref.
        Assert.Empty(Servers.PushService.registrations);
        Assert.False(PlayerPrefs.HasKey("_rnurn"));
    }

    [Fact]
    public void SameUserAndTokenAreNotSentAgainWithinThreeHours()
    {
        World.Start();
        var notifications = NotificationController.GetInstance();
        notifications.RemoteNotifyLogin("u1");
        Host.Run(0.2f);
        notifications.RemoteNotifyLogin("u1");
        Host.Run(0.2f);
        // The second login with the same user and token sends nothing.
        Assert.Single(Servers.Web.requests);
        // Overwriting _rnti with "0" is enough for the third login to be sent again.
        PlayerPrefs.SetString("_rnti", "0");
        notifications.RemoteNotifyLogin("u1");
        Host.Run(0.2f);
        Assert.Equal(2, Servers.Web.requests.Count);
    }

    [Fact]
    public void FailedUnregisterIsRetriedAtTheNextSetup()
    {
        World.Start();
        var notifications = NotificationController.GetInstance();
        notifications.RemoteNotifyLogin("u1");
        Host.Run(0.2f);
        Servers.Web.offline = true;
        notifications.RemoteNotifyLogout();
        Host.Run(0.2f);
        // The failed unregister leaves _rnurn set and the registration in place.
        Assert.True(PlayerPrefs.HasKey("_rnurn"));
        Assert.Single(Servers.PushService.registrations);
        Servers.Web.offline = false;
        // Setup sends the pending unregister again and clears _rnurn once it succeeds.
        notifications.Setup();
        Host.Run(0.2f);
        Assert.False(PlayerPrefs.HasKey("_rnurn"));
        // Exactly one logged request went to unregister.php and holds an ok reply.
        Assert.Single(Servers.Web.requests, r => r.Contains("/unregister.php") && r.Contains("\"ok\""));
    }

    [Fact]
    public void MiniJsonRoundTripsTablesAndRefusesBadText()
    {
        string json = Pritaza.MiniJSON.jsonEncode(new Hashtable { { "a", new ArrayList { 1, "x\"y", true, null } } });
        // Integers, escaped quotes, true and null are all written with no spaces.
        Assert.Equal("{\"a\":[1,\"x\\\"y\",true,null]}", json);
        var table = (Hashtable)Pritaza.MiniJSON.jsonDecode(json);
        // Numbers decode as doubles, so 1 comes back as 1.0.
        Assert.Equal(new ArrayList { 1.0, "x\"y", true, null }, table["a"]);
        // A missing value and text after the end both give null rather than throwing.
        Assert.Null(Pritaza.MiniJSON.jsonDecode("{\"a\":}"));
        Assert.Null(Pritaza.MiniJSON.jsonDecode("[1] 2"));
    }
}
