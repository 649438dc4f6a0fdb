/*
 * Shows an interstitial ad at most once per 300 seconds of play and runs the caller's callback
 * after the ad closes, or at once when no ad is shown. DoShowAds stores the callback and then
 * either finishes at once, because the cooldown has not passed or the plugin reports it could not
 * show, or pauses audio and shows the wait overlay. OnInterstitialClosed records the time, undoes
 * both and finishes. OnCallFinish clears the stored callback before calling it, so each callback
 * runs at most once.
 */
using UnityEngine;

public class InterstitialController : MonoBehaviour
{
    private static string OBJECT_NAME = "PRITAZA_ADS";

    private static bool _Enable = true;
    private static bool _Inited;

    /// <summary>
    /// Starts at -150, so the first ad is possible once Time.time reaches 150: at 100 seconds, 100
    /// - (-150) = 250 is under 300 and the ad is skipped.
    /// </summary>
    private static float _AdsTime = -150f;

    private System.Action _Callback;

    private static InterstitialController _Instance;

    public static InterstitialController GetInstance()
    {
        return _Instance;
    }

    public static bool Enable
    {
        set
        {
            if (_Enable != value)
            {
                _Enable = value;

                if (_Enable && !_Inited)
                {
                    InterstitialController inst = GetInstance();
                    if (inst != null)
                    {
                        inst.Initialization();
                    }
                }
            }
        }
        get
        {
            return _Enable;
        }
    }

    public void DoShowAds(System.Action callback)
    {
        _Callback = callback;

        // The time check comes first, so showInterstitial is called only once the cooldown has
        // passed.
        if (Time.time - _AdsTime < 300f || !Pritaza.Ads.showInterstitial())
        {
            OnCallFinish();
        }
        else
        {
            AudioListener.pause = true;
            Camera.main.transform.Find("wait").gameObject.SetActive(true);
        }
    }

    void Awake()
    {
        if (_Instance != null)
        {
            // Later copies destroy themselves before they are renamed or initialized.
            DestroyObject(gameObject);
            return;
        }
        _Instance = this;
        DontDestroyOnLoad(this.gameObject);

        name = OBJECT_NAME;

        if (Enable)
        {
            Initialization();
        }
    }

    void Initialization()
    {
        if (!_Inited)
        {
            Pritaza.Ads.setInterstitialId(GameData.InterstitialAdIDAndroid);
            Pritaza.Ads.preloadInterstitial();
            _Inited = true;
        }
    }

    protected void OnInterstitialClosed(string none)
    {
        _AdsTime = Time.time;

        AudioListener.pause = false;
        Camera.main.transform.Find("wait").gameObject.SetActive(false);
        OnCallFinish();
    }

    protected void OnCallFinish()
    {
        // Cleared before the call, so a callback that starts another DoShowAds keeps the new
        // callback it stored.
        System.Action callback = _Callback;
        _Callback = null;
        if (callback != null)
            callback();
    }
}
