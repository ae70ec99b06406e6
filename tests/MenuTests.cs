/*
 * Drives the start scene's main menu and header through the instances they share, seeding
 * PlayerPrefs and GameConstants before the first Run. Handlers are called directly or through
 * SendMessage. Tests then check labels, panels, banners, analytics events, the OpenURL lines in
 * the captured output, and which screen clone is live. A destroyed Unity object compares as false,
 * so Assert.False(menu) shows that the old menu was torn down.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

/// <summary>J1–J7: the main menu and the header, from the start scene's own main menu.</summary>
public class MenuTests : GameTest
{
    public MenuTests() : base(true) { }

    /// <summary>
    /// These are properties, not fields, because homeButtonClicked reloads the scene and replaces
    /// these instances.
    /// </summary>
    static MainMenuListener Menu => MainMenuListener.Share;
    static HeaderMenuListener Header => HeaderMenuListener.Share;
    static AudioSource Music => BackgroundMusicController.instance.GetComponent<AudioSource>();

    [Fact]
    public void J1_OpenTheGame()
    {
        GameConstants.updateCoins(250);
        PlayerPrefs.SetString("playerName", "Bob");
        // Fighter 29 shows as Player3 with avatar sprite "3". Across these tests the menu numbers
        // fighters from 27 up, so 31 becomes 5 in J4 and 27 is the default after clear all.
        GameConstants.saveCurrentPlayer(29);
        Run();
        Assert.Equal("Player3(Clone)", Menu.PlayerPostion.transform.GetChild(0).name);
        Assert.True(Menu.Player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Menuidle"));
        Assert.Equal(("250", "Bob", "Bob", "3"), (Header.coinsLabel.text, Header.playerName.text, Header.mainInputField.text, Header.PlayerAvatar.sprite.name));
        Assert.True(BannerView.live.Single().isVisible);
        // With no sliderValue saved, the slider starts at 1, meaning sound is on.
        Assert.Equal(1f, Menu.slider.value);
        Assert.Equal(GameMode.VersusMode, UFE.gameMode);
        Assert.True(Music.isPlaying && Live("Header") && Menu.DisableAdButton.activeSelf);
        Assert.False(Menu.SettingPanel.activeSelf || Menu.loadingBar.activeSelf);
        Assert.True(Menu.TutorialImage.enabled && Menu.PointArrow.enabled);
        // On first play the play button is reparented under the tutorial image.
        Assert.Same(Menu.TutorialImage.transform, Menu.PlayButton.transform.parent);
    }

    [Fact]
    public void MainMenu_RestoresSoundOffAndHidesAdsOnceBought()
    {
        // Saved sound off and ads already bought must give a silent menu with no banner and no
        // remove-ads button.
        PlayerPrefs.SetString("sliderValue", "false");
        GameConstants.setDisplayAds(false);
        Run();
        Assert.Equal(0f, Menu.slider.value);
        Assert.False(Music.isPlaying);
        Assert.False(Menu.DisableAdButton.activeSelf);
        Assert.Empty(BannerView.live);
    }

    /// <summary>FirstPlay is set to 1 whenever it is absent (fresh install, after clear
    /// all), so the tutorial overlay shows; a later stage keeps it hidden.</summary>
    [Fact]
    public void FirstPlay_SetWhenAbsentSoTheTutorialShows()
    {
        // A FirstPlay value other than the first stage hides all tutorial pointers and leaves the
        // tournament button under MainButtons.
        PlayerPrefs.SetInt("FirstPlay", 3);
        Run();
        Assert.False(Menu.TutorialImage.enabled || Menu.PointArrow.enabled || Menu.PointArrow1.enabled);
        Assert.Same(Menu.MainButtons.transform, Menu.TournamentButton.transform.parent);
        Assert.Equal(3, PlayerPrefs.GetInt("FirstPlay"));
        // Clear all deletes FirstPlay. The home reload then sets it to 1 again, which brings the
        // tutorial back.
        Menu.clearAllClicked();
        Header.homeButtonClicked();
        Run();
        Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
        Assert.True(Menu.TutorialImage.enabled && Menu.PointArrow.enabled);
    }

    [Fact]
    public void J2_SoundOnOff()
    {
        Run();
        AudioClip click = new AudioClip { name = "Click" };
        // The slider is set before SoundOnOff, and the outcome follows the slider. At 0,
        // sliderValue becomes "false", soundfx and music turn off, and ButtonSound plays nothing.
        Menu.slider.value = 0;
        Menu.SoundOnOff(true);
        Menu.ButtonSound(click);
        Assert.Equal("false", PlayerPrefs.GetString("sliderValue"));
        Assert.False(UFE.config.soundfx || UFE.config.music || Music.isPlaying);
        Assert.Empty(Music.oneShots);
        Menu.slider.value = 1;
        Menu.SoundOnOff(false);
        Menu.ButtonSound(click);
        Assert.Equal("true", PlayerPrefs.GetString("sliderValue"));
        Assert.True(UFE.config.soundfx && UFE.config.music && Music.isPlaying);
        // With sound on, the click becomes the only one-shot on the music source.
        Assert.Equal(new[] { click }, Music.oneShots);
    }

    [Theory]
    [InlineData("quickStartButtonClicked", "WorldMapMenu(Clone)")]
    [InlineData("OnTournamentClicked", "GameModesMenu(Clone)")]
    [InlineData("RankModeSelection", "RankLevelMenu(Clone)")]
    [InlineData("editPlayerButtonClicked", "PlayerProfileMenu(Clone)")]
    [InlineData("PlayerCustomization", "PlayerCustomization(Clone)")]
    [InlineData("settingButtonClicked", null)]
    public void J3_MainMenuNavigation(string handler, string screen)
    {
        Run();
        MainMenuListener menu = Menu;
        // SendMessage invokes the handler by its name.
        menu.SendMessage(handler);
        Run(0.1f);
        // After 0.1 s every handler has destroyed the main menu.
        Assert.False(menu);
        // The settings handler opens no clone; it switches the UFE screen to "Options".
        if (screen != null)
            Assert.NotNull(Live(screen));
        else
            Assert.Equal("Options", UFE.currentScreen);
        // Quick start also selects world-map mode with player 2 under CPU control.
        if (handler == "quickStartButtonClicked")
            Assert.Equal((GameConstants.GameMode.WORLDMAP, GameMode.WorldMapMode, false, true), (GameConstants.mode, UFE.gameMode, UFE.player1CPU, UFE.player2CPU));
    }

    [Fact]
    public void SettingsPanelTakesTheHeadersPlaceAndExitQuits()
    {
        Run();
        // The settings panel replaces the header, and closing it brings the header back.
        Menu.onClickSettings();
        Assert.True(Menu.SettingPanel.activeSelf);
        Assert.Null(Live("Header"));
        Menu.onClickSettingsCross();
        Assert.False(Menu.SettingPanel.activeSelf);
        Assert.NotNull(Live("Header"));
        Menu.exitButton();
        // Quitting is observed through the line written to the captured output.
        Assert.Contains("Application.Quit", output.ToString());
    }

    [Fact]
    public void J4_Header()
    {
        Run();
        Header.mainInputField.text = "Bob";
        // LockInput commits the field text as the player name.
        Header.LockInput(Header.mainInputField);
        Header.addCoinsButtonClicked();
        Assert.Equal(("100", "Bob"), (Header.coinsLabel.text, Header.playerName.text));
        Assert.Equal(100, GameConstants.getCoins());
        Header.mainInputField.text = "";
        // An empty name falls back to "You", both in the field and in storage.
        Header.LockInput(Header.mainInputField);
        Assert.Equal(("You", "You"), (Header.mainInputField.text, GameConstants.getPlayerName()));
        GameConstants.saveCurrentPlayer(31);
        Header.ChangeAvatar();
        Assert.Equal("5", Header.PlayerAvatar.sprite.name);
        Header.settingsButtonClicked();
        Header.updateProfileButtonClicked();
        Assert.True(Live("SettingsMenu(Clone)") && Live("PlayerProfileMenu(Clone)"));
        MainMenuListener before = Menu;
        // Home reloads the menu, which destroys the old menu and any sub-menus opened from the
        // header. Coins survive, and the new menu shows fighter 31 as Player5.
        Header.homeButtonClicked();
        Run();
        Assert.False(before || Live("SettingsMenu(Clone)") || Live("PlayerProfileMenu(Clone)"));
        Assert.True(Menu && Live("MainMenu(Clone)"));
        Assert.Equal(("100", "Player5(Clone)"), (Header.coinsLabel.text, Menu.Player.name));
    }

    /// <summary>Home does nothing while sharing or after a custom outfit was confirmed.</summary>
    [Theory]
    [InlineData(MenuManager.MenuState.WORLDMAP_MENU, true)]
    [InlineData(MenuManager.MenuState.SHARE_MENU, false)]
    [InlineData(MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU, false)]
    public void Home_ReloadsTheSceneExceptWhileSharingOrCustomizing(MenuManager.MenuState state, bool reload)
    {
        Run();
        Menu.quickStartButtonClicked();
        Run(0.1f);
        // The state is forced after quick start, so only WORLDMAP_MENU lets home return to the
        // main menu; the other two states leave the world map open.
        MenuManager.state = state;
        Header.homeButtonClicked();
        Run(0.1f);
        Assert.Equal(reload, Live("MainMenu(Clone)") != null);
        Assert.Equal(!reload, Live("WorldMapMenu(Clone)") != null);
    }

    [Fact]
    public void J5_FreeCoinsByVideo()
    {
        Run();
        Menu.WatchVideoAdsClicked();
        // One rewarded video is shown; it grants 100 coins and logs an analytics event with level
        // and character -1.
        Assert.Equal(new[] { "rewardedVideo" }, Advertisement.shown);
        Assert.Equal(100, GameConstants.getCoins());
        Assert.Equal("100", Header.coinsLabel.text);
        Assert.Contains("rewarded_watch {state=FREE_COINS,level=-1,character=-1}", Analytics.Events);
    }

    [Fact]
    public void J6_RateAndLinks()
    {
        Run();
        Menu.RateUsButtonClicked();
        Menu.moreGames();
        Menu.YoutubeLink();
        Menu.FacebookLink();
        // Collects the OpenURL lines in the order the four buttons were pressed.
        string[] opened = output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).Select(l => l.Trim()).ToArray();
        Assert.Equal(new[] { "OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, "OpenURL: " + AdConstants.developerAccountLink,
            "OpenURL: https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", "OpenURL: https://www.facebook.com/examplestudio/" }, opened);
        // Only rate and more games send analytics events.
        Assert.Equal(new[] { "rateus {}", "moregames {}" }, Analytics.Events);
        MainMenuListener menu = Menu;
        // isRate records the rating and destroys the menu.
        menu.isRate();
        Run(0.1f);
        Assert.True(ControllerScript.hasUserRatedApp());
        Assert.False(menu);
    }

    /// <summary>The result screen asks for 5 stars 5 s after a won battle, until the player rated.</summary>
    [Theory]
    [InlineData(true, false, true)]
    [InlineData(true, true, false)]
    [InlineData(false, false, false)]
    public void FiveStarDialog_AfterAWonBattleOnlyWhileNotRated(bool won, bool rated, bool dialog)
    {
        Run();
        // Rating first is what must suppress the dialog.
        if (rated)
            Menu.isRate();
        UFE.gameMode = GameMode.VersusMode;
        // Fighter 27 is the player and fighter 3 the enemy; EndGame takes the winner first, then
        // the loser.
        CharacterInfoEditor.CharacterInfo me = UFE.config.player1Character = UFE.config.characters[27];
        CharacterInfoEditor.CharacterInfo enemy = UFE.config.player2Character = UFE.config.characters[3];
        UFE.EndGame(won ? me : enemy, won ? enemy : me);
        // Nothing appears by 4.9 s; by 5.1 s the dialog must exist exactly when the battle was won
        // and the app not rated.
        Run(4.9f);
        Assert.Null(Live("5StarRatingDialog(Clone)"));
        Run(0.2f);
        Assert.Equal(dialog, Live("5StarRatingDialog(Clone)") != null);
    }

    [Fact]
    public void J7_ClearAllProgress()
    {
        GameConstants.updateCoins(300);
        GameConstants.saveCurrentPlayer(30);
        PlayerPrefs.SetInt("UnlockedItemsWORLDMAP_LEVEL1", 5);
        Run();
        // SoundOnOff writes sliderValue, so clear all has that key to delete.
        Menu.SoundOnOff(true);
        Menu.clearAllClicked();
        foreach (string key in new[] { "Coins", "CurrentPlayer", "UnlockedItemsWORLDMAP_LEVEL1", "sliderValue", "FirstPlay" })
            Assert.False(PlayerPrefs.HasKey(key), key);
        // After clearing, coins read 0 and the current fighter falls back to 27.
        Assert.Equal((0, 27), (GameConstants.getCoins(), GameConstants.getCurrentPlayer()));
    }
}
