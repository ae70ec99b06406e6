using GoogleMobileAds.Api;
using System;
using UnityEngine;


/// <summary>
/// Holds one banner, two full-screen ads and one rewarded ad. Each request method replaces the
/// previous object in its field.
/// </summary>
public class AdmobAdsManager : MonoBehaviour
{
    private BannerView bannerView;

    private InterstitialAd interstitial;
    private InterstitialAd video;

    public RewardedAd rewardedAd;

    public void Start()
    {

        // On iOS this pauses the app while a full-screen ad is on screen. It is set before the SDK
        // is initialized.
        MobileAds.SetiOSAppPauseOnBackground(true);

        // Ad unit IDs come from AdConstants. All three full-screen ads start loading here so that
        // a later show call can find one ready.
        MobileAds.Initialize(AdConstants.admobAppID);
        CreateAndLoadRewardedAd();
        this.RequestInterstitial();
        this.RequestVideoAd();

    }



    public void OnGUIs()
    {
        // Put some basic buttons onscreen.
        GUIStyle myButtonStyle = new GUIStyle();
        myButtonStyle.alignment = TextAnchor.LowerRight;
        // Sizes are fractions of the screen, so the layout scales. For example, a 1920-pixel-high
        // screen gives buttons 288 pixels tall.
        myButtonStyle.fontSize = (int)(Screen.height * (0.06));
        myButtonStyle.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);



        // The button font is 3.5% of screen width, so a screen 1080 wide gives a 37-pixel font.
        GUI.skin.button.fontSize = (int)(0.035f * Screen.width);
        float sizex = 0.35f * Screen.width;
        float sizey = 0.15f * Screen.height;
        // Column one starts at 10% and column two at 55% of the width. With buttons 35% wide, that
        // leaves a 10% gap and a 10% right margin.
        float firstcolumnpos = 0.1f * Screen.width;
        float secondcolumnpos = 0.55f * Screen.width;



        // Rows step by 0.175 of the height: a 0.15 button plus a 0.025 gap.
        Rect rect1 = new Rect(firstcolumnpos, 0.05f * Screen.height, sizex, sizey);
        if (GUI.Button(rect1, "Show\nBanner"))
        {
            this.RequestBanner();
        }

        Rect rect2 = new Rect(firstcolumnpos, 0.225f * Screen.height, sizex, sizey);

        if (GUI.Button(rect2, "Hide\nBanner"))
        {
            this.HideBannerAd();
        }

        Rect rect3 = new Rect(firstcolumnpos, 0.4f * Screen.height, sizex, sizey);

        if (GUI.Button(rect3, "Show\nVideo"))
        {
            this.ShowVideoAd();
        }

        Rect rect4 = new Rect(firstcolumnpos, 0.575f * Screen.height, sizex, sizey);

        if (GUI.Button(rect4, "Show\nAdmob Interstitial"))
        {
            this.ShowInterstitial();
        }
        Rect rect6 = new Rect(firstcolumnpos, 0.75f * Screen.height, sizex, sizey);

        if (GUI.Button(rect6, "Show\nUnity Video"))
        {
            // UnityAdListener must be on this same GameObject, or GetComponent returns null and
            // the call throws.
            this.GetComponent<UnityAdListener>().ShowVideoAd();
        }
        Rect rect7 = new Rect(secondcolumnpos, 0.05f * Screen.height, sizex, sizey);

        if (GUI.Button(rect7, "Show\nUnity Reward"))
        {
            this.GetComponent<UnityAdListener>().ShowRewardedVideoAd();
        }
        Rect rect8 = new Rect(secondcolumnpos, 0.225f * Screen.height, sizex, sizey);

        if (GUI.Button(rect8, "Show\nAdmob Reward"))
        {
            this.ShowRewardedAd();
        }


    }

    /// <summary>
    /// Every ad type shares this request, which is built with no extra options.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
        .Build();
    }

    public void RequestBanner()
    {
        // Clean up banner ad before creating a new one.
        if (this.bannerView != null)
        {
            // Overwriting the field without Destroy would leave the previous native banner alive.
            this.bannerView.Destroy();
        }

        // Create a 320x50 banner at the top of the screen.
        this.bannerView = new BannerView(AdConstants.admobBanner, AdSize.Banner, AdPosition.TopLeft);

        // Register for ad events.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        // Load a banner ad.
        this.bannerView.LoadAd(this.CreateAdRequest());
    }

    public void HideBannerAd()
    {
        // Hide the banner ad.
        if (this.bannerView != null)
        {
            this.bannerView.Hide();
        }
    }

    private void RequestInterstitial()
    {

        // Clean up interstitial ad before creating a new one.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        // Create an interstitial.
        this.interstitial = new InterstitialAd(AdConstants.admobStatic);

        // Register for ad events.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(this.CreateAdRequest());

    }
    /// <summary>
    /// Uses the same InterstitialAd type and the same handlers as RequestInterstitial, differing
    /// only in the ad unit ID.
    /// </summary>
    private void RequestVideoAd()
    {
        // Clean up interstitial ad before creating a new one.
        if (this.video != null)
        {
            this.video.Destroy();
        }

        // Create an interstitial.
        this.video = new InterstitialAd(AdConstants.admobVideo);

        // Register for ad events.
        this.video.OnAdLoaded += this.HandleInterstitialLoaded;
        this.video.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.video.OnAdOpening += this.HandleInterstitialOpened;
        this.video.OnAdClosed += this.HandleInterstitialClosed;
        this.video.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
        // Load an interstitial ad.
        this.video.LoadAd(this.CreateAdRequest());
    }

    public void CreateAndLoadRewardedAd()
    {


        // A RewardedAd can be shown only once. A new one is built for each load: after close, and
        // when ShowRewardedAd finds nothing loaded.
        rewardedAd = new RewardedAd(AdConstants.admobRewarded);

        // Called when an ad request has successfully loaded.
        rewardedAd.OnAdLoaded += HandleRewardedAdLoaded;
        // Called when an ad request failed to load.
        rewardedAd.OnAdFailedToLoad += HandleRewardedAdFailedToLoad;
        // Called when an ad is shown.
        rewardedAd.OnAdOpening += HandleRewardedAdOpening;
        // Called when an ad request failed to show.
        rewardedAd.OnAdFailedToShow += HandleRewardedAdFailedToShow;
        // Called when the user should be rewarded for interacting with the ad.
        rewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
        // Called when the ad is closed.
        rewardedAd.OnAdClosed += HandleRewardedAdClosed;

        // Create empty ad request
        AdRequest request = this.CreateAdRequest();
        // Load the rewarded ad with the request.
        this.rewardedAd.LoadAd(request);
    }

    /// <summary>
    /// With nothing loaded a new load starts; a shown interstitial is reloaded once it closes, so the
    /// next call can find one ready.
    /// </summary>
    public void ShowInterstitial()
    {


        if (this.interstitial.IsLoaded())
        {
            // The shared showAd flag is cleared only when an ad is actually shown.
            AdConstants.showAd = false;
            this.interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }

    }
    public void ShowVideoAd()
    {
        // Show the video ad.

        if (this.video.IsLoaded())
        {
            AdConstants.showAd = false;

            this.video.Show();
        }
        else
        {
            RequestVideoAd();
        }

    }
    public void ShowRewardedAd()
    {

        // When nothing is loaded, this call shows nothing and only starts a load, so the caller
        // has to try again later.
        if (this.rewardedAd.IsLoaded())
        {
            AdConstants.showAd = false;
            this.rewardedAd.Show();
        }
        else
        {
            CreateAndLoadRewardedAd();
        }
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {

    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {

    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Reloads the closed one, the video or the interstitial, as after a rewarded ad's close.
        if (sender == this.video) RequestVideoAd(); else RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleRewardedAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardedAdFailedToLoad(object sender, AdErrorEventArgs args)
    {

    }

    public void HandleRewardedAdOpening(object sender, EventArgs args)
    {
    }

    public void HandleRewardedAdFailedToShow(object sender, AdErrorEventArgs args)
    {
    }

    public void HandleRewardedAdClosed(object sender, EventArgs args)
    {
        // Reloads after close so that the next ShowRewardedAd can find a loaded ad.
        CreateAndLoadRewardedAd();
    }

    /// <summary>
    /// Needs an object tagged UI that carries AdController, or this throws inside the SDK callback.
    /// Both flags are set before GaveReward runs.
    /// </summary>
    public void HandleUserEarnedReward(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        AdConstants.isRewardedAd = false;
        AdConstants.sawRewardedAd = true;
        Debug.Log("Admob reward here");

        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().GaveReward();

    }


}
