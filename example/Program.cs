// Runs the scene for a simulated minute, doing what a player would along the way, and prints what
// the stand-ins recorded: the device's calls, the servers' requests, Facebook's queries.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Scene.Build();
        Host.Run(3);
        fbm.fbm.instance.CallFBLogin(64, () => fbm.fbm.instance.GetUserData(), null);
        Host.Run(1);
        fbm.fbm.instance.CallScore(5, 25, 64);
        ConnectorController.GetInstance().Submit("1001", "fb-token", new Hashtable { { "level", 3.0 } },
            data => Debug.Log("submitted " + data), Debug.LogError);
        NotificationController.GetInstance().RemoteNotifyLogin("1001");
        NotificationController.GetInstance().LocalNotifyScheduleAddOrReplace("daily", 10, _.T(TextDB.TextType.NOTIFICATION_DAY_1));
        Host.Run(3);
        ConnectorController.GetInstance().Request("1001", table => Debug.Log("requested level " + table["level"]), Debug.LogError);
        Pritaza.IAP_Binder.Purchase("com.selderio.line.gold_t1");
        RemoteIAPController.GetInstance().PurchaseAndTracker("com.selderio.line.gold_t4");
        InterstitialController.GetInstance().DoShowAds(() => Debug.Log("interstitial callback"));
        GUILayout.Click("http://itween.pixelplacement.com");
        Host.Run(3);
        Global.getInst.GetVideoAdsButton().GetComponent<ViewVideoButton>().OnClick();
        Host.Run(50);

        Console.WriteLine("== device calls ==");
        foreach (string call in Device.Android.calls) Console.WriteLine(call);
        Console.WriteLine("== server requests ==");
        foreach (string request in Servers.Web.requests) Console.WriteLine(request);
        Console.WriteLine("== Facebook ==");
        foreach (string query in Facebook.Unity.Graph.queries) Console.WriteLine(query);
        Console.WriteLine("messages: " + string.Join(", ", FacebookMessages.received));
        Console.WriteLine("board: " + string.Join(", ", fbm.fbm.instance.getShowList().Select(u => u.name + " " + u.score)));
        Console.WriteLine("== game ==");
        Console.WriteLine("gold: " + Utils.getGameData().gold + ", notifications: " + string.Join(", ", Device.Android.Get<Device.Notification>().delivered));
        Console.WriteLine("panels shown: " + string.Join(", ", new[] { "wait", "buy_success", "buy_fail", "main_ui/head/maid/hint_aura" }
            .Where(p => Camera.main.transform.Find(p).gameObject.activeSelf)));
        Console.WriteLine("opened: " + string.Join(", ", Application.openedUrls) + "; AppsFlyer: " + AppsFlyer.events.Count);
        Console.WriteLine("MoveSample at " + GameObject.Find("MoveSample").transform.position + ", RotateSample at " + GameObject.Find("RotateSample").transform.eulerAngles);
        foreach (string log in Debug.logs) Console.WriteLine("log: " + log);
        foreach (string error in Debug.errors) Console.WriteLine("error: " + error);
        return Debug.errors.Count == 0 ? 0 : 1;
    }
}
