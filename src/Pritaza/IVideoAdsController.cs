using UnityEngine;

namespace Pritaza
{
    /// <summary>
    /// Base of a rewarded video controller over the native class pritaza.VideoAds: hands the
    /// networks' ids to the device at start, looks up the ads selector and the display condition,
    /// and turns the device's Event* replies into the subclass's hooks.
    /// </summary>
    public abstract class IVideoAdsController : IAdsController
    {
        public static IVideoAdsController Instance { get { return instance_; } }

        public abstract string GetSelderioGameId();
        public abstract string GetUnityGameId();
        public abstract PokktGameId GetPokktGameId();
        public abstract VungleGameId GetVungleGameId();
        public abstract void OnRetrieveVideoSelectorFailed();
        public abstract void OnRetrieveVideoDisplayConditionFailed();
        public abstract void OnRetrieveVideoDisplayConditionFinished(int current, int max);
        public abstract void OnVideoStarted(string message);

        void Awake()
        {
            if (instance_ != null)
            {
                Destroy(gameObject);
                return;
            }
            DontDestroyOnLoad(gameObject);
            instance_ = this;
        }

        void Start()
        {
            PokktGameId pokkt = GetPokktGameId();
            VungleGameId vungle = GetVungleGameId();
            getVideoAds().CallStatic("setup", name, GetSelderioGameId(), GetUnityGameId(),
                pokkt.security_key, pokkt.application_id, vungle.android_id, vungle.ios_id);
            RetrieveAdsSelector();
            RetrieveVideoDisplayCondition();
        }

        public void RetrieveAdsSelector()
        {
            getVideoAds().CallStatic("retrieveAdsSelector");
        }

        public void RetrieveVideoDisplayCondition()
        {
            getVideoAds().CallStatic("retrieveVideoDisplayCondition");
        }

        public void SetGameUserAndServerId(string user, int server_id)
        {
            getVideoAds().CallStatic("setGameUserAndServerId", user, server_id);
        }

        public bool IsVideoReady()
        {
            return getVideoAds().CallStatic<bool>("isVideoReady");
        }

        /// <summary>
        /// How it ends comes back as OnVideoFinished, OnVideoSkipped or OnVideoFailed.
        /// </summary>
        public void PlayVideo()
        {
            getVideoAds().CallStatic("playVideo");
        }

        public override string GetVideoPlayerVersion()
        {
            return getVideoAds().CallStatic<string>("getVideoPlayerVersion");
        }

        public override void OnPreVideoFinished(string message)
        {
            // NO thing
        }

        //--------------------------------------------------------------------------
        // message event handler for java
        void EventAdsSelectorFailed(string error) { OnRetrieveVideoSelectorFailed(); }

        void EventDisplayConditionFinished(string condition)
        {
            string[] values = condition.Split(',');
            OnRetrieveVideoDisplayConditionFinished(int.Parse(values[0]), int.Parse(values[1]));
        }

        void EventDisplayConditionFailed(string error) { OnRetrieveVideoDisplayConditionFailed(); }

        void EventVideoReady(string message) { OnVideoReady(message); }

        void EventVideoStarted(string message) { OnVideoStarted(message); }

        void EventVideoFinished(string message)
        {
            OnPreVideoFinished(message);
            OnVideoFinished(message);
        }

        void EventVideoFailed(string message) { OnVideoFailed(message); }

        void EventVideoSkipped(string message) { OnVideoSkipped(message); }

        void EventVideoClosed(string message) { OnVideoClosed(message); }

        private static AndroidJavaClass getVideoAds()
        {
            if (video_ads_ == null)
            {
                video_ads_ = new AndroidJavaClass("pritaza.VideoAds");
            }
            return video_ads_;
        }

        private static AndroidJavaClass video_ads_ = null;
        private static IVideoAdsController instance_ = null;
    }
}
