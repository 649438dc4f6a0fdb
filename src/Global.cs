using UnityEngine;

/// <summary>
/// Scene-wide lookups: the game manager beside it and the buttons under the main camera.
/// </summary>
public class Global : MonoBehaviour
{
    private static Global _Instance;

    public static Global getInst
    {
        get { return _Instance; }
    }

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// The language code saved under "language", English when none is saved.
    /// </summary>
    public static string getLanguage()
    {
        return PlayerPrefs.GetString("language", "en");
    }

    public GameManager getGameManager()
    {
        return GetComponent<GameManager>();
    }

    public Transform GetGPGSAchievementButton()
    {
        return Find("main_menu/achievement");
    }

    public Transform GetGPGSLeaderboardButton()
    {
        return Find("main_menu/leaderboard");
    }

    public Transform GetGCButton()
    {
        return Find("main_menu/gamecenter");
    }

    public GameObject GetHintAura()
    {
        Transform t = Find("main_ui/head/maid/hint_aura");
        return t != null ? t.gameObject : null;
    }

    public GameObject GetVideoAdsButton()
    {
        Transform t = Find("main_ui/video");
        return t != null ? t.gameObject : null;
    }

    private Transform Find(string path)
    {
        return Camera.main != null ? Camera.main.transform.Find(path) : null;
    }
}
