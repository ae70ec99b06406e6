using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using States = AdConstants.States;

/// <summary>J35–J37: ads by state, rewards by context, dialogs.</summary>
public class AdsTests : GameTest
{
    /// <summary>
    /// Looked up again on each use, so it reads the AdController on whichever object carries the UI
    /// tag at that moment.
    /// </summary>
    static AdController Ads => GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();

    /// <summary>Interstitials (codes 1, 2), AdMob rewarded ads, Unity placements and coins, as shown so far.</summary>
    static string Shown() => $"{InterstitialAd.shownCount}/{RewardedAd.shownCount}/{string.Join(",", Advertisement.shown)}/{GameConstants.getCoins()}";

    [Fact]
    public void J35_AdsByState()
    {
        Open<AdtestingButtons>();
        Run(0.1f);
        // The labels hold a line break, so each must match the GUI button's text exactly to be
        // clicked.
        foreach (string button in new[] { "Show\nBanner", "MainMenu", "Show\nUnity Video", "Rewarded" })
        {
            StandIn.ClickGuiButton(button);
            Run(0.02f);
        }
        // Single also proves that showing the banner twice would not leave two live banners, since
        // it throws on any count but one.
        Assert.True(BannerView.live.Single().isVisible);
        Assert.Equal("1/0/video,rewardedVideo/100", Shown());
        StandIn.ClickGuiButton("Hide\nBanner");
        Run(0.02f);
        Assert.False(BannerView.live.Single().isVisible);
    }

    /// <summary>The state's codes are tried in order until one shows; unknown codes show nothing. Once ads
    /// are bought only rewarded ads (codes 9, 12, in any state) show; a rewarded state
    /// where nothing shows still rewards (the fallback).</summary>
    [Theory]
    [InlineData(States.OnBecomeActive, "onBecomeActive", null, false, "0/0//0")]
    [InlineData(States.OnMainMenu, "onMainMenu", null, false, "1/0//0")]
    [InlineData(States.OnGameOver, "onGameover", "6+5+3+1", false, "0/0/video/0")]
    [InlineData(States.OnGameOver, "onGameover", "3+9", true, "0/0/rewardedVideo/100")]
    [InlineData(States.OnPause, "onPauseMenu", null, true, "0/0//0")]
    [InlineData(States.OnHalfSummaryMenu, "onHalfSummaryMenu", null, true, "0/0//0")]
    [InlineData(States.OnRewarded, "onRewarded", null, true, "0/0/rewardedVideo/100")]
    [InlineData(States.OnRewarded, "onRewarded", "12+9", false, "0/1//100")]
    [InlineData(States.OnRewarded, "onRewarded", "8+10+20", false, "0/0//100")]
    public void ChangeState_TriesTheCodesInOrderUntilOneShows(States state, string setting, string codes, bool adsBought, string shown)
    {
        Run(0.1f);
        if (codes != null)
            typeof(Ads).GetField(setting).SetValue(Ads.adSettings, codes);
        // setDisplayAds takes the opposite of adsBought: ads are displayed only when they were not
        // bought.
        GameConstants.setDisplayAds(!adsBought);
        AdConstants.currentState = state;
        // With "6+5+3+1" on game over, the codes are tried left to right and the first that shows
        // stops the run, giving one Unity video and no coins. With ads bought, "3+9" shows only
        // the rewarded 9, paying 100.
        Ads.ChangeState();
        Assert.Equal(shown, Shown());
        // The native rewarded call is logged exactly in the rows that pay 100 coins with nothing
        // counted as shown, as with "8+10+20" on the rewarded state, where the fallback still
        // rewards.
        Assert.Equal(shown == "0/0//100", output.ToString().Contains("AndroidJavaObject com.dragonfight.MyAd.showrew()"));
    }

    /// <summary>
    /// The pin-up dialog's video pays one pin-up to the fighter instead of coins. The Unity
    /// rewarded placement shows but the balance stays 0, PinUpButtonClick ends cleared, the dialog
    /// is destroyed, and the time scale, zeroed just before, is back at 1.
    /// </summary>
    [Fact]
    public void J36_RewardsByContext()
    {
        Run(0.1f);
        ControlsScript fighter = new GameObject("Fighter").AddComponent<ControlsScript>();
        PinUpDialogListener dialog = Open<PinUpDialogListener>();
        Time.timeScale = 0;
        dialog.WatchVideoAdsClicked();
        Run(0.1f);
        Assert.Equal((1, 1f, false), (fighter.pinUps, Time.timeScale, GameConstants.PinUpButtonClick));
        Assert.False(dialog);
        Assert.Equal("0/0/rewardedVideo/0", Shown());
    }

    /// <summary>
    /// Listed in the order the reward checks the flags. The later assert compares the flags still
    /// set with the row's list minus its first, which holds only because each row names its flags
    /// in this same order.
    /// </summary>
    static readonly string[] Flags = { "LevelUnlockButton", "CharacterUnlockButton", "PinUpButtonClick", "StaminaAddDialog", "PowerAddDialog" };

    /// <summary>An AdMob rewarded ad gives the reward of the first set flag (level, fighter, pin-up,
    /// stamina, power), clearing that flag only; with none set, 100 coins.</summary>
    [Theory]
    [InlineData("LevelUnlockButton StaminaAddDialog", "2/0/0/0/0/0")]
    [InlineData("CharacterUnlockButton PinUpButtonClick PowerAddDialog", "1/1/0/0/0/0")]
    [InlineData("PinUpButtonClick StaminaAddDialog", "1/0/1/0/0/0")]
    [InlineData("StaminaAddDialog PowerAddDialog", "1/0/0/10/0/0")]
    [InlineData("PowerAddDialog", "1/0/0/0/150/0")]
    [InlineData("", "1/0/0/0/0/100")]
    public void RewardGoesToTheFirstSetFlagOnly(string flags, string reward)
    {
        Run(0.1f);
        LevelsMenuListener levels = Screen<LevelsMenuListener>("Menus/LevelsMenuGeneric");
        // Profile button 4 selects the TotalAdds4 counter the fighter reward raises, and it is
        // this fighter's dialog label that then reads "1/2".
        Screen<UserProfileData>("Menus/PlayerProfileMenu").buttonNumber = 4;
        WatchAddAlertDialogEditePlayer fighterDialog = Screen<WatchAddAlertDialogEditePlayer>("SubMenus/UnlockCharacterDialog");
        ControlsScript fighter = new GameObject("Fighter").AddComponent<ControlsScript>();
        Open<PinUpDialogListener>();
        Screen<ComboSelectionMenuListener>("Menus/ComboSelectionMenu").gameObject.SetActive(false);
        Screen<VersusMenuListener>("SubMenus/VersusMenu");
        Screen<UpdateMenuScript>("Menus/UpdateMenu");
        Screen<AddStaminaDialogListener>("SubMenus/AddStaminaDialog");
        string[] set = flags.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        foreach (string flag in set)
            typeof(GameConstants).GetField(flag).SetValue(null, true);
        Ads.adSettings.onRewarded = "12";
        AdConstants.currentState = States.OnRewarded;
        Ads.ChangeState();
        // Fields in order are the WORLDMAP_LEVEL1 unlocked count, TotalAdds4, pin-ups, stamina,
        // life and coins. Row "StaminaAddDialog PowerAddDialog" gives "1/0/0/10/0/0": only stamina
        // gains 10, and PowerAddDialog stays set.
        Assert.Equal(reward, $"{GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)}/{GameConstants.getAddNumber("TotalAdds4")}/{fighter.pinUps}/{GameConstants.playerStamina}/{GameConstants.playerLife}/{GameConstants.getCoins()}");
        Assert.Equal(set.Skip(1), Flags.Where(f => (bool)typeof(GameConstants).GetField(f).GetValue(null)));
        // A level reward hides level 2's lock and moves the video image onto level 3's lock, the
        // next locked level.
        if (reward.StartsWith("2"))
            Assert.Equal((false, levels.locks[2].transform.position), (levels.locks[1].activeSelf, levels.videoImage.transform.position));
        if (set.FirstOrDefault() == "CharacterUnlockButton")
            Assert.Equal("1/2", fighterDialog.statusLabel.text);
    }

    [Fact]
    public void J37_Dialogs()
    {
        int confirmed = 0;
        AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
        AlertDialogManager.descriptionText = "Not Enough Coins";
        AlertDialogManager alert = Screen<AlertDialogManager>("SubMenus/AlertDialog");
        Run(0.1f);
        Assert.Equal("Not Enough Coins", alert.descriptionLabel.text);
        // closeButton converts to false until enableCloseButton is set before the next alert
        // opens.
        Assert.False(alert.closeButton);
        alert.okButtonClicked();
        AlertDialogManager.enableCloseButton = true;
        alert = Screen<AlertDialogManager>("SubMenus/AlertDialog");
        Run(0.1f);
        Assert.True(alert.closeButton);
        alert.closeButtonClicked();
        Screen<AlertDialogManager>("SubMenus/AlertDialog").okButtonClicked();
        Run(0.1f);
        Assert.Equal(1, confirmed);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<AlertDialogManager>());

        KnockoutSummaryManager.descriptionText = "WINNER !!!";
        KnockoutSummaryManager summary = Screen<KnockoutSummaryManager>("SubMenus/KnockoutEndSummary");
        Assert.Equal("WINNER !!!", summary.descriptionLabel.text);
        summary.closeButtonClicked();
        InAppLoadingMenu loading = Open<InAppLoadingMenu>();
        loading.destroyMe();
        CoinsAlertDialog.requiredCoins = 500;
        CoinsAlertDialog coins = Open<CoinsAlertDialog>();
        Run(0.1f);
        Assert.Equal("500", coins.requiredCoinsLabel.text);
        coins.exitButton();
        Run(0.1f);
        Assert.False(summary || loading || coins);
    }

    /// <summary>Both coin dialogs' video buttons close the dialog and ask for a rewarded ad (100 coins);
    /// the coins-video dialog first runs its confirm subscribers and keeps the prefab's text when none is given.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void VideoButtons_CloseTheDialogAndAskForARewardedAd(bool coinsVideo)
    {
        Run(0.1f);
        int confirmed = 0;
        CoinsVideoDialogManager.CoinsVideoDialogConfirmButtonClicked += () => confirmed++;
        MonoBehaviour dialog = coinsVideo
            ? Open<CoinsVideoDialogManager>(d => d.descriptionLabel.text = "Watch a video")
            : Open<CoinsAlertDialog>();
        if (coinsVideo)
            Assert.Equal("Watch a video", ((CoinsVideoDialogManager)dialog).descriptionLabel.text);
        dialog.SendMessage("WatchVideoAdsClicked");
        Run(0.1f);
        Assert.False(dialog);
        Assert.Equal("0/0/rewardedVideo/100", Shown());
        // Only the coins-video dialog raises its confirm event; the coins alert closes without it.
        Assert.Equal(coinsVideo ? 1 : 0, confirmed);
    }
}
