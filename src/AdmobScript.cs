using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// AdMob ads, kept across loads: the banner, the interstitial and the rewarded video, whose
/// reward gives the free cash on the bus selection screen.
/// </summary>
public class AdmobScript : MonoBehaviour
{
    public static AdmobScript instance;
    public string bannerId, interstitialId, rewardedId;

    BannerView bannerView;
    InterstitialAd interstitial;
    RewardedAd rewardedAd;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        interstitial = new InterstitialAd(interstitialId);
        rewardedAd = new RewardedAd(rewardedId);
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
    }

    public void ShowBanner(AdPosition position)
    {
        if (bannerView == null)
            bannerView = new BannerView(bannerId, AdSize.Banner, position);
        bannerView.Show();
    }

    public void HideBannerView()
    {
        if (bannerView != null)
            bannerView.Hide();
    }

    public void ShowInterstitial()
    {
        interstitial.Show();
    }

    public void ShowVideo()
    {
        rewardedAd.Show();
    }

    void HandleUserEarnedReward(object sender, EventArgs args)
    {
        BusSelectionScriptNew.instance.giveReward();
    }
}
