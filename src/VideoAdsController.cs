/*
 * Handles rewarded video results and retries failed setup fetches. A failed fetch schedules a
 * retry with a growing delay, with separate counters for the selector and the display condition. A
 * finished video grants hint gold, refreshes the video button and replays the hint aura animation.
 * The ready, failed, skipped and closed results only refresh the button. The remaining overrides
 * give the plugin this game's ids from GameData.
 */
using System.Collections;
using UnityEngine;

public class VideoAdsController : Pritaza.IVideoAdsController
{
    /// <summary>
    /// Counts from 1 and also sets the delay: the first three failures wait 10, 20 and 30 seconds
    /// before retrying, and a failure with the counter at 4 schedules nothing.
    /// </summary>
    private int _RetryRetrieveVideoSelector = 1;
    private int _RetryRetrieveVideoDisplayCondition = 1;

    public static VideoAdsController GetInstance()
    {
        return (VideoAdsController)Pritaza.IVideoAdsController.Instance;
    }

    IEnumerator RetryRetrieveVideoSelector()
    {
        yield return new WaitForSeconds(10f * _RetryRetrieveVideoSelector);
        _RetryRetrieveVideoSelector++;
        RetrieveAdsSelector();
    }

    public override void OnRetrieveVideoSelectorFailed()
    {
        if (_RetryRetrieveVideoSelector <= 3)
        {
            StartCoroutine(RetryRetrieveVideoSelector());
        }
    }

    public IEnumerator RetryRetrieveVideoDisplayCondition()
    {
        yield return new WaitForSeconds(10f * _RetryRetrieveVideoDisplayCondition);
        _RetryRetrieveVideoDisplayCondition++;
        RetrieveVideoDisplayCondition();
    }

    public override void OnRetrieveVideoDisplayConditionFailed()
    {
        if (_RetryRetrieveVideoDisplayCondition <= 3)
        {
            StartCoroutine(RetryRetrieveVideoDisplayCondition());
        }
    }

    public override void OnRetrieveVideoDisplayConditionFinished(int current, int max)
    {
        
    }

    public override void OnVideoReady(string message)
    {
        UpdateButton();
    }

    public override void OnVideoStarted(string message)
    {
        
    }

    public override void OnVideoFinished(string message)
    {
        // The reward is gold worth VIDEO_GOT_HINT times HINT, added to the current total; -1 keeps
        // the level.
        Utils.setGameData(-1, Utils.getGameData().gold + Const.VIDEO_GOT_HINT * Const.HINT);
        UpdateButton();
        GameObject hint_aura = Global.getInst.GetHintAura();
        hint_aura.SetActive(true);
        // Rewinding to 0 makes the aura play from its start even if it was already running.
        hint_aura.GetComponent<Animation>()["Aura_move"].time = 0f;
        hint_aura.GetComponent<Animation>().Play();
        TrackerController.SendEvent("VideoAds", "OnVideoFinished");
    }

    public override void OnVideoFailed(string message)
    {
        UpdateButton();
    }

    public override void OnVideoSkipped(string message)
    {
        UpdateButton();
    }

    public override void OnVideoClosed(string message)
    {
        UpdateButton();
    }

    public void UpdateButton()
    {
        GameObject obj = Global.getInst.GetVideoAdsButton();
        // With no video button in the current scene there is nothing to refresh.
        if (obj == null)
        {
            return;
        }

        ViewVideoButton viewVideoButton = obj.GetComponent<ViewVideoButton>();
        viewVideoButton.UpdateButton();
    }

    public override string GetSelderioGameId()
    {
        return GameData.SELDERIOGameID;
    }

    public override string GetUnityGameId()
    {
        return GameData.UnityVideoAdIDAndroid;
    }

    public override PokktGameId GetPokktGameId()
    {
        return new PokktGameId(GameData.PokktVideoAdKeyAndroid, GameData.PokktVideoAdIDAndroid);
    }

    public override VungleGameId GetVungleGameId()
    {
        // The Android field receives the bundle identifier and the iOS field receives the iOS app
        // id.
        return new VungleGameId(GameData.BundleIdentifier, GameData.AppIDiOS);
    }
}
