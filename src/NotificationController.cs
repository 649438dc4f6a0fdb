/*
 * Gives the push notification plugin the game's ids and token from GameData, and wraps the
 * plugin's schedule, cancel, login and logout calls. Incoming local and remote notifications are
 * received but ignored.
 */
using UnityEngine;

public class NotificationController : Pritaza.Notification_v2
{
    public override string GetGCMNumber()
    {
        return GameData.PushNotificationGCMNumber;
    }

    public override string GetAppID()
    {
        return GameData.PushNotificationAppID;
    }

    public override string GetAppToken()
    {
        return GameData.PushNotificationClientToken;
    }

    public static NotificationController GetInstance()
    {
        // Casts the shared plugin instance: null gives null, and an instance of another subclass
        // throws InvalidCastException.
        return (NotificationController)Pritaza.Notification_v2.instance;
    }

    public override void OnLocalNotification(Pritaza.Notification_v2.Payload payload)
    {

    }

    public override void OnRemoteNotification(Pritaza.Notification_v2.Payload payload)
    {

    }

    public void LocalNotifyScheduleAddOrReplace(string key, int seconds_from_now, string message)
    {
        // Every local notification carries the same fixed custom data; key is what
        // LocalNotifyScheduleRemove later cancels by.
        string custom_data = "{\"_nid\":1}";
        Pritaza.Notification_v2.Schedule(key, seconds_from_now, message, custom_data);
    }

    public void LocalNotifyScheduleRemove(string key)
    {
        Pritaza.Notification_v2.Cancel(key);
    }

    public void RemoteNotifyLogin(string user)
    {
        Pritaza.Notification_v2.Login(user);
    }

    public void RemoteNotifyLogout()
    {
        Pritaza.Notification_v2.Logout();
    }
}
