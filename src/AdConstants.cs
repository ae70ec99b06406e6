using UnityEngine;

/// <summary>
/// Ad settings and flags shared by the ad managers. AdController.Awake fills the ids and links
/// from its settings; currentState picks which code list AdController.ChangeState tries.
/// </summary>
public static class AdConstants
{
    public enum States { OnBecomeActive, OnMainMenu, OnPause, OnGameOver, OnHalfSummaryMenu, OnRewarded }
    public static States currentState;

    public static string admobAppID, admobBanner, admobStatic, admobVideo, admobRewarded;
    public static string unityGameID, unityVideoPlacement, unityRewardedPlacement;
    public static string developerAccountLink;
    /// <summary>The app's identifier, as the store links it.</summary>
    public static string packageName = Application.identifier;
    /// <summary>1: the banner is hidden when a match starts.</summary>
    public static int shouldBannerShowInMatch = 1;

    /// <summary>Set before an ad is asked for; cleared by whichever manager shows one.</summary>
    public static bool showAd;
    public static bool isRewardedAd;
    /// <summary>Set by an ad manager when a rewarded ad was watched; AdController.GaveReward clears it.</summary>
    public static bool sawRewardedAd;
    /// <summary>Coins granted by rewarded ads in this session.</summary>
    public static int testCoins;
}
