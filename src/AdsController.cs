using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The ads object, made in the first scene and kept across loads. Menus and levels ask it for
/// their ads through instance.
/// </summary>
public class AdsController : MonoBehaviour
{
    public static AdsController instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowIntertestial()
    {
        AdmobScript.instance.ShowInterstitial();
    }

    public void ShowBannerTL()
    {
        AdmobScript.instance.ShowBanner(AdPosition.TopLeft);
    }

    public void ShowChartBoost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowUnityAds()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
}
