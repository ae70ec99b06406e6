using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Unity Ads, beside AdmobAdsManager and AdController: a skippable video and a rewarded video.
/// </summary>
public class UnityAdListener : MonoBehaviour, IUnityAdsListener
{
    void Start()
    {
        Advertisement.AddListener(this);
        Advertisement.Initialize(AdConstants.unityGameID);
    }

    public void ShowVideoAd()
    {
        Show(AdConstants.unityVideoPlacement);
    }

    public void ShowRewardedVideoAd()
    {
        Show(AdConstants.unityRewardedPlacement);
    }

    /// <summary>Shows nothing while the placement is not ready.</summary>
    void Show(string placement)
    {
        if (Advertisement.IsReady(placement))
        {
            AdConstants.showAd = false;
            Advertisement.Show(placement);
        }
    }

    public void OnUnityAdsReady(string placementId) { }
    public void OnUnityAdsDidError(string message) { }
    public void OnUnityAdsDidStart(string placementId) { }

    /// <summary>Only a rewarded video watched to its end gives the reward.</summary>
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        if (placementId == AdConstants.unityRewardedPlacement && showResult == ShowResult.Finished)
        {
            AdConstants.sawRewardedAd = true;
            GetComponent<AdController>().GaveReward();
        }
    }
}
