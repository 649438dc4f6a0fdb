using UnityEngine;

namespace Pritaza
{
    /// <summary>
    /// Banner and interstitial ads through the native class pritaza.Ads; the interstitial's close
    /// comes back as OnInterstitialClosed to the object named PRITAZA_ADS.
    /// </summary>
    public class Ads
    {
        public static void setBannerId(string id)
        {
            getAds().CallStatic("setBannerId", id);
        }

        public static void setBannerSize(int size)
        {
            getAds().CallStatic("setBannerSize", size);
        }

        public static void setBannerPos(int pos)
        {
            getAds().CallStatic("setBannerPos", pos);
        }

        public static void showBanner(bool show)
        {
            getAds().CallStatic("showBanner", show);
        }

        public static void setInterstitialId(string id)
        {
            getAds().CallStatic("setInterstitialId", id);
        }

        public static void preloadInterstitial()
        {
            getAds().CallStatic("preloadInterstitial");
        }

        /// <summary>
        /// False when no interstitial is loaded, so nothing is shown.
        /// </summary>
        public static bool showInterstitial()
        {
            return getAds().CallStatic<bool>("showInterstitial");
        }

        private static AndroidJavaClass getAds()
        {
            if (ads == null)
            {
                ads = new AndroidJavaClass("pritaza.Ads");
            }
            return ads;
        }

        private static AndroidJavaClass ads = null;
    }
}
