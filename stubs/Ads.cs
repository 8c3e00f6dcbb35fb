// Stand-ins for the ad SDKs (AdMob, Heyzap, Unity Ads, StartApp), not the SDKs: no ad is ever
// ready or available, and each call writes one line saying what was asked.
using UnityEngine;

namespace admob
{
    public enum AdSize
    {
        MediumRectangle
    }

    public enum AdPosition
    {
        TOP_LEFT,
        TOP_RIGHT
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();

        public static Admob Instance()
        {
            return instance;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName = "defaultBanner")
        {
            Debug.Log("Admob.showBannerRelative " + size + " " + position + " " + instanceName);
        }

        public void removeBanner(string instanceName)
        {
            Debug.Log("Admob.removeBanner " + instanceName);
        }

        public bool isInterstitialReady()
        {
            Debug.Log("Admob.isInterstitialReady: no");
            return false;
        }

        public void showInterstitial()
        {
            Debug.Log("Admob.showInterstitial");
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        /// <summary>
        /// The options flags are ignored and the publisher id is only logged, where the Heyzap SDK
        /// starts its ad networks with them.
        /// </summary>
        public static void start(string publisherId, int options)
        {
            Debug.Log("HeyzapAds.start " + publisherId);
        }
    }

    public static class HZVideoAd
    {
        public static void fetch()
        {
            Debug.Log("HZVideoAd.fetch");
        }

        public static bool isAvailable()
        {
            Debug.Log("HZVideoAd.isAvailable: no");
            return false;
        }

        public static void show()
        {
            Debug.Log("HZVideoAd.show");
        }
    }

    public static class HZInterstitialAd
    {
        public static void fetch()
        {
            Debug.Log("HZInterstitialAd.fetch");
        }

        public static bool isAvailable()
        {
            Debug.Log("HZInterstitialAd.isAvailable: no");
            return false;
        }

        public static void show()
        {
            Debug.Log("HZInterstitialAd.show");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId)
        {
            Debug.Log("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady()
        {
            Debug.Log("Advertisement.IsReady: no");
            return false;
        }

        public static void Show()
        {
            Debug.Log("Advertisement.Show");
        }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init()
        {
            Debug.Log("StartAppWrapper.init");
        }

        public static void loadAd()
        {
            Debug.Log("StartAppWrapper.loadAd");
        }

        public static void showSplash()
        {
            Debug.Log("StartAppWrapper.showSplash");
        }
    }
}
