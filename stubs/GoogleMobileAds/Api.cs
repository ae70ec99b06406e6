// Stands in for the Google Mobile Ads (AdMob) Unity plugin, GoogleMobileAds.Api. The ad service
// always fills: LoadAd loads at once; Show opens and closes the ad (a rewarded ad rewards between).
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static bool initialized, iOSAppPauseOnBackground;

        public static void SetiOSAppPauseOnBackground(bool pause) => iOSAppPauseOnBackground = pause;
        public static void Initialize(string appId) => initialized = true;
    }

    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new AdRequest(); }
    }

    public class AdSize { public static readonly AdSize Banner = new AdSize(); }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

    public class AdErrorEventArgs : EventArgs { public string Message; }

    public class Reward : EventArgs { public string Type; public double Amount; }

    public class BannerView
    {
        /// <summary>Banners created and not yet destroyed.</summary>
        public static readonly List<BannerView> live = new List<BannerView>();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public readonly string adUnitId;
        public bool isVisible;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; live.Add(this); }

        /// <summary>A loaded banner shows at once.</summary>
        public void LoadAd(AdRequest request)
        {
            if (!live.Contains(this)) return;
            isVisible = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show() => isVisible = live.Contains(this);
        public void Hide() => isVisible = false;
        public void Destroy() { isVisible = false; live.Remove(this); }
    }

    public class InterstitialAd
    {
        public static int shownCount;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public readonly string adUnitId;
        private bool loaded, destroyed;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            if (destroyed) return;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            shownCount++;
            // Opening and closing fire together before Show returns. The real interstitial raises
            // OnAdClosed only when the user dismisses the ad.
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy() { destroyed = true; loaded = false; }
    }

    public class RewardedAd
    {
        public static int shownCount;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad, OnAdFailedToShow;
        public event EventHandler<Reward> OnUserEarnedReward;
        public readonly string adUnitId;
        private bool loaded;

        public RewardedAd(string adUnitId) { this.adUnitId = adUnitId; }

        /// <summary>
        /// Loads at once and raises OnAdLoaded before returning, never OnAdFailedToLoad. The real
        /// plugin requests the ad over the network and reports load or failure later.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>A loaded ad shows once and is watched to the end, so the reward is earned.</summary>
        public void Show()
        {
            if (!loaded) { OnAdFailedToShow?.Invoke(this, new AdErrorEventArgs { Message = "Ad not loaded" }); return; }
            loaded = false;
            shownCount++;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // Always grants a reward of 1. The real plugin raises OnUserEarnedReward only when the
            // user has earned it.
            OnUserEarnedReward?.Invoke(this, new Reward { Type = "Reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
