using UnityEngine;

/// <summary>
/// On the object tagged "UI", beside AdmobAdsManager and UnityAdListener. Awake puts the ad
/// settings into AdConstants; ChangeState tries the ad codes of AdConstants.currentState in order
/// until one ad shows.
/// </summary>
public class AdController : MonoBehaviour
{
    /// <summary>Unity Ads' default placements unless the settings name others.</summary>
    public Ads adSettings = new Ads { unity_skippable_video = "video", unity_rewarded_video = "rewardedVideo" };

    public delegate void rewardedVideoWatched();
    public static event rewardedVideoWatched gaveRewardMethod;
    public delegate void noRewardedVideo();
    public static event noRewardedVideo noRewardedVideoMethod;

    void Awake()
    {
        AdConstants.admobAppID = adSettings.admobAppID;
        AdConstants.admobBanner = adSettings.admobBanner;
        AdConstants.admobStatic = adSettings.admobStatic;
        AdConstants.admobVideo = adSettings.admobVideo;
        AdConstants.admobRewarded = adSettings.admobRewarded;
        AdConstants.unityGameID = adSettings.unity_app_id;
        AdConstants.unityVideoPlacement = adSettings.unity_skippable_video;
        AdConstants.unityRewardedPlacement = adSettings.unity_rewarded_video;
        AdConstants.developerAccountLink = adSettings.accountLink;
        AdConstants.shouldBannerShowInMatch = int.Parse(adSettings.shouldbanneradshowinmatch);
    }

    /// <summary>
    /// Tries the state's plus-separated codes in order until one ad shows. In the OnRewarded
    /// state, when no ad showed, noRewardedVideoMethod is raised instead.
    /// </summary>
    public void ChangeState()
    {
        string codes;
        switch (AdConstants.currentState)
        {
            case AdConstants.States.OnBecomeActive: codes = adSettings.onBecomeActive; break;
            case AdConstants.States.OnMainMenu: codes = adSettings.onMainMenu; break;
            case AdConstants.States.OnPause: codes = adSettings.onPauseMenu; break;
            case AdConstants.States.OnGameOver: codes = adSettings.onGameover; break;
            case AdConstants.States.OnHalfSummaryMenu: codes = adSettings.onHalfSummaryMenu; break;
            default: codes = adSettings.onRewarded; break;
        }
        AdConstants.showAd = true;
        foreach (string code in codes.Split('+'))
        {
            ShowAd(int.Parse(code));
            if (!AdConstants.showAd)
                return;
        }
        if (AdConstants.currentState == AdConstants.States.OnRewarded && noRewardedVideoMethod != null)
            noRewardedVideoMethod();
    }

    /// <summary>
    /// 1 AdMob interstitial, 2 AdMob video, 3 Unity video, 9 Unity rewarded, 12 AdMob rewarded;
    /// any other code shows nothing. Once ads are bought away only the rewarded codes (9, 12) show.
    /// </summary>
    public void ShowAd(int code)
    {
        if (code != 9 && code != 12 && !GameConstants.shoudDisplayAds())
            return;
        switch (code)
        {
            case 1: GetComponent<AdmobAdsManager>().ShowInterstitial(); break;
            case 2: GetComponent<AdmobAdsManager>().ShowVideoAd(); break;
            case 3: GetComponent<UnityAdListener>().ShowVideoAd(); break;
            case 9: GetComponent<UnityAdListener>().ShowRewardedVideoAd(); break;
            case 12: GetComponent<AdmobAdsManager>().ShowRewardedAd(); break;
        }
    }

    public void ShowBannerAd()
    {
        if (GameConstants.shoudDisplayAds())
            GetComponent<AdmobAdsManager>().RequestBanner();
    }

    public void HideBannerAd()
    {
        GetComponent<AdmobAdsManager>().HideBannerAd();
    }

    /// <summary>Called by the ad managers after a rewarded ad was watched.</summary>
    public void GaveReward()
    {
        AdConstants.sawRewardedAd = false;
        if (gaveRewardMethod != null)
            gaveRewardMethod();
    }
}
