// Stand-ins for the ad services: Unity Ads, Chartboost and the AdMob plugin. None is reached over a network;
// each prints what it shows, and a rewarded video plays to its end.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Always true in this stub; the real Unity Ads answers false until an ad has loaded.
        /// </summary>
        public static bool IsReady() => true;

        public static void Show() => Debug.Log("Unity Ads: video shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + placementId + " shown");
            // Always reports Finished, as for a fully watched video; the real Unity Ads can also
            // report Skipped or Failed.
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default"), LevelStart = new CBLocation("Level Start");
        readonly string name;
        CBLocation(string name) => this.name = name;
        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location) => Debug.Log("Chartboost: interstitial at " + location);
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition { TopLeft }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.position = position;
        public void Show() => Debug.Log("AdMob: banner at " + position);
        public void Hide() => Debug.Log("AdMob: banner hidden");
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId) { }
        public void Show() => Debug.Log("AdMob: interstitial shown");
    }

    public class RewardedAd
    {
        public event EventHandler<EventArgs> OnUserEarnedReward;
        public RewardedAd(string adUnitId) { }

        public void Show()
        {
            Debug.Log("AdMob: rewarded video shown");
            OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
        }
    }
}
