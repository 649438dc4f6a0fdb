/*
 * Registers the game's achievement id mappings and signs the player in to the game social service
 * at startup, unless a stored preference says an earlier sign-in failed. On success, the callback
 * passes the user id to the video ads controller and refreshes whichever achievement and
 * leaderboard buttons the scene has. On failure it stores that preference, so Start skips sign-in
 * on later launches. CallGSAuthenticate is public and static, so other code can start sign-in
 * again.
 */
using UnityEngine;
using Pritaza;

public class GameSocialController : Pritaza.GameSocial
{
    void Start()
    {
        // All mappings are added before authentication is requested.
        AddMappedId("com.selderio.line.beststar", "ACHIEVEMENT_ID_BESTSTAR");
        AddMappedId("com.selderio.line.mazerunner", "ACHIEVEMENT_ID_MAZERUNNER");
        AddMappedId("com.selderio.line.tryeverything", "ACHIEVEMENT_ID_TRYEVERYTHING");
        AddMappedId("com.selderio.line.starrynight", "ACHIEVEMENT_ID_STARRYNIGHT");
        AddMappedId("com.selderio.line.eureka", "ACHIEVEMENT_ID_EUREKA");
        AddMappedId("com.selderio.line.maidsaga", "ACHIEVEMENT_ID_MAIDSAGA");
        bool not_denied = true;
        // Only the presence of the key matters, not the value stored under it.
        if (PlayerPrefs.HasKey(Const.NOT_ALLOW_GPGS))
            not_denied = false;
        if (not_denied)
            CallGSAuthenticate();
    }

    public static void CallGSAuthenticate()
    {
        GameSocial.Authenticate(AuthenticateCallback);
    }

    private static System.Action<bool> mq;

    protected static void AuthenticateCallback(bool success)
    {
        if (success)
        {
            VideoAdsController va = VideoAdsController.GetInstance();
            if (va != null)
            {
                va.SetGameUserAndServerId(GameSocial.user.id, 1);
            }
            Transform achievement_button = Global.getInst.GetGPGSAchievementButton();
            if (achievement_button != null)
            {
                achievement_button.GetComponent<AchievementButton>().UpdateButton();
            }
            Transform leaderboard_button = Global.getInst.GetGPGSLeaderboardButton();
            if (leaderboard_button != null)
            {
                leaderboard_button.GetComponent<LeaderBoardButton>().UpdateButton();
            }
            Transform game_center_button = Global.getInst.GetGCButton();
            if (game_center_button != null)
            {
                game_center_button.GetComponent<AchievementButton>().UpdateButton();
            }
        }
        else
        {
            // Any failed sign-in turns off automatic sign-in in every later Start until this key
            // is deleted.
            PlayerPrefs.SetInt(Const.NOT_ALLOW_GPGS, 1);
        }
    }
}
