/// <summary>
/// The game's ids and keys for the SDK's services.
/// </summary>
public class GameData
{
    public const string BannerAdIDAndroid = "ca-app-pub-0000000000000000/1000000001";
    public const string InterstitialAdIDAndroid = "ca-app-pub-0000000000000000/1000000002";

    public const string SELDERIOGameID = "line_maze";

    public const string PushNotificationGCMNumber = "000000000000";
    public const string PushNotificationAppID = "line_maze_android";
    public const string PushNotificationClientToken = "push-client-token";

    public const string IAPGooglePlayKey = "GOOGLE_PLAY_LICENSE_KEY";
    public static readonly string[] IAPProductsID = new string[]
    {
        "com.selderio.line.gold_t1",
        "com.selderio.line.gold_t4",
        "com.selderio.line.gold_t10",
        "com.selderio.line.gold_t20",
    };

    public const string TrackerIDAndroid = "UA-00000000-1";

    public const string UnityVideoAdIDAndroid = "1000000";
    public const string PokktVideoAdKeyAndroid = "pokkt-security-key";
    public const string PokktVideoAdIDAndroid = "pokkt-application-id";

    public const string BundleIdentifier = "com.selderio.line";
    public const string AppIDiOS = "1000000000";
}

/// <summary>
/// The game's fixed values.
/// </summary>
public class Const
{
    /// <summary>
    /// PlayerPrefs key that is set once the player turned down the game services sign-in.
    /// </summary>
    public const string NOT_ALLOW_GPGS = "NOT_ALLOW_GPGS";

    /// <summary>
    /// Hints given for one finished video, and the gold one hint costs.
    /// </summary>
    public const int VIDEO_GOT_HINT = 1;
    public const int HINT = 100;

    public const string WEB_URL = "https://www.example.com/";
    /// <summary>
    /// {0} is the language, {1} the image's file name.
    /// </summary>
    public const string FACEBOOK_SHARE_IMAGE = "https://www.example.com/share/{0}/{1}";
    public const string FACEBOOK_FAN_PAGE_ID = "100000000000000";
}
