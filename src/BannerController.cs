/*
 * Keeps one banner ad in step with two flags: a static Enable switch shared by the whole game, and
 * a per-instance _Show field set in the Inspector. Awake stores the newest instance and, if Enable
 * is on, runs Initialization. Initialization sends the banner id, size and position once per
 * process, guarded by the static _Inited, then shows or hides the banner by Enable and _Show
 * together. Turning Enable on later initializes through the current instance. Turning it off hides
 * the banner only if it was already configured. OnDestroy clears the instance, so Enable changes
 * made while no controller exists reach the plugin only at the next Awake.
 */
using UnityEngine;

public class BannerController : MonoBehaviour
{
    private static BannerController _Instance;
    /// <summary>
    /// Static, so the setup calls run once per process even when later scenes create new
    /// controllers.
    /// </summary>
    private static bool _Inited;

    [SerializeField]
    private bool _Show = true;

    public static BannerController GetInstance()
    {
        return _Instance;
    }

    public static bool Enable
    {
        set
        {
            // Assigning the value it already has does nothing, so repeated sets send no extra show
            // or hide calls.
            if (_Enable != value)
            {
                if (value)
                {
                    _Enable = true;
                    BannerController inst = BannerController.GetInstance();
                    if (inst != null)
                    {
                        inst.Initialization();
                    }
                }
                else
                {
                    _Enable = false;
                    if (_Inited)
                    {
                        BannerController inst = BannerController.GetInstance();
                        if (inst != null)
                        {
                            // _Enable was set to false just above, so this argument is always
                            // false and the call hides the banner.
                            Pritaza.Ads.showBanner(inst.Show && Enable);
                        }
                    }
                }
            }
        }
        get
        {
            return _Enable;
        }
    }

    private static bool _Enable = true;

    void Awake()
    {
        // Each new controller replaces the stored reference, so the most recently awakened one
        // decides _Show.
        _Instance = this;

        if (Enable)
        {
            Initialization();
        }
    }

    void Initialization()
    {
        if (!_Inited)
        {
            _Inited = true;
            Pritaza.Ads.setBannerId(GameData.BannerAdIDAndroid);
            Pritaza.Ads.setBannerSize(2);
            Pritaza.Ads.setBannerPos(3);
        }
        if (_Inited)
        {
            Pritaza.Ads.showBanner(_Show && Enable);
        }
    }

    private bool Show
    {
        set
        {
            if (value)
            {
                _Show = true;
                if (Enable)
                {
                    if (!_Inited)
                    {
                        Initialization();
                    }
                    else
                    {
                        Pritaza.Ads.showBanner(_Show && Enable);
                    }
                }
            }
            else
            {
                _Show = false;
                if (_Inited && Enable)
                {
                    Pritaza.Ads.showBanner(_Show && Enable);
                }
            }
        }
        get
        {
            return _Show;
        }
    }

    void OnDestroy()
    {
        _Instance = null;
    }
}
