using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads rewarded video, kept across loads. A finished video gives the free cash.
/// </summary>
public class UnityAdsHelper : MonoBehaviour
{
    public static UnityAdsHelper instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            BusSelectionScriptNew.instance.giveReward();
        }
    }
}
