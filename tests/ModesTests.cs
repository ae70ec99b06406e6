/*
 * Covers the game-mode menu, the rank map, multiplayer entry, fighter profiles, purchases, outfits
 * and the update menu. Each is opened as a screen prefab through Screen or Open and advanced with
 * Run. Helpers seed continent progress in PlayerPrefs, read the alert dialog text, and find
 * buttons and their parts by child index within the prefabs. Online and Offline set connectivity
 * before the multiplayer flows. Purchases are checked through the log lines the store layer writes
 * and the PlayerPrefs keys granted on completion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>J26–J34: game modes, rank map, multiplayer, fighters, purchases, outfits, update menu.</summary>
public class ModesTests : GameTest
{
    /// <summary>
    /// The null-conditional turns a missing alert dialog into null, so tests can assert that no
    /// alert appeared.
    /// </summary>
    static string Alert() => Live("AlertDialog(Clone)")?.GetComponent<AlertDialogManager>().descriptionLabel.text;

    static MainMenuListener MainMenu() => Screen<MainMenuListener>("Menus/MainMenu");

    /// <summary>
    /// The key is "UnlockedItems" followed by the continent name, for example
    /// UnlockedItemsWORLDMAP_LEVEL1.
    /// </summary>
    static void Unlocked(GameConstants.WorldLevelGameMode continent, int levels) => PlayerPrefs.SetInt("UnlockedItems" + continent, levels);

    static UserProfileData Profile() => Screen<UserProfileData>("Menus/PlayerProfileMenu");

    /// <summary>
    /// n is 1-based: the lock at index n - 1 sits under its item button, which is the lock's
    /// parent.
    /// </summary>
    static GameObject Button(UserProfileData p, int n) => p.locks[n - 1].transform.parent.gameObject;

    [Fact]
    public void J26_GameModesMenu()
    {
        Unlocked(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1, 7);
        // A fresh menu opens on each pass because every handler destroys the one before.
        foreach ((string handler, string next) in new[] { ("RankModeSelection", "RankLevelMenu(Clone)"),
            ("backButtonClicked", "MainMenu(Clone)"), ("multiEnemiesButtonClicked", "ComboSelectionMenu(Clone)") })
        {
            GameModeListener menu = Screen<GameModeListener>("Menus/GameModesMenu");
            Run();
            // Seven unlocked levels enable infinite battle while knockout stays disabled.
            Assert.True(menu.KnockoutDiasableImg.activeSelf);
            Assert.False(menu.InfiniteDiasableImg.activeSelf);
            menu.gameObject.SendMessage(handler);
            Run();
            Assert.NotNull(Live(next));
            Assert.Null(Live("GameModesMenu(Clone)"));
        }
        // The last handler leaves multi-enemy mode selected with player 2 under CPU control.
        Assert.Equal(GameMode.MultiEnimies, UFE.gameMode);
        Assert.True(UFE.player2CPU);
    }

    [Theory]
    [InlineData(6, 1, false)]
    [InlineData(1, 0, true)]
    public void InfiniteBattleNeedsSevenLevelsUnlessModesBought(int levels, int unlockModeButton, bool opens)
    {
        Unlocked(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1, levels);
        // Six levels with the flag at 1 keep infinite battle locked; one level with the flag at 0
        // opens it.
        PlayerPrefs.SetInt("UnlockModeBtn_KEY", unlockModeButton);
        GameModeListener menu = Screen<GameModeListener>("Menus/GameModesMenu");
        Run();
        Assert.Equal(!opens, menu.InfiniteDiasableImg.activeSelf);
        menu.multiEnemiesButtonClicked();
        Run();
        Assert.Equal(opens, Live("ComboSelectionMenu(Clone)") != null);
        Assert.Equal(opens ? null : "you have to first complete 7 Fights to unlock infinitie battle", Alert());
    }

    static RankMode RankMap(int unlocked)
    {
        PlayerPrefs.SetInt("UnlockedRankLevel", unlocked);
        return Screen<RankMode>("Menus/RankLevelMenu");
    }

    /// <summary>
    /// level is 1-based, and child picks one part of that level's button.
    /// </summary>
    static bool Shown(RankMode map, int level, int child) => map.LevelsButtons[level - 1].transform.GetChild(child).gameObject.activeSelf;

    [Fact]
    public void J27_RankMap()
    {
        RankMode map = RankMap(3);
        Run();
        // With three levels unlocked, levels 1 and 2 show child 0, and level 4 is the first to
        // show child 1.
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(l => Shown(map, l, 0)));
        Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(l => Shown(map, l, 1)));
        // Only level 3, the newest one, shows children 4 and 5.
        Assert.True(Shown(map, 3, 4) && Shown(map, 3, 5) && !Shown(map, 2, 4));
        // The scroll view starts at about 0.31, toward level 3.
        Assert.InRange(map.scrolRect.horizontalNormalizedPosition, 0.3f, 0.32f);
        // Index 2 is level 3, so RankMapLevelNo becomes 3 and the combo selection opens.
        map.LevelSelection(map.LevelsButtons[2]);
        Run();
        Assert.Equal(3, GameConstants.RankMapLevelNo);
        Assert.NotNull(Live("ComboSelectionMenu(Clone)"));
        Assert.Null(Live("RankLevelMenu(Clone)"));
    }

    /// <summary>Outside rank mode the stars are kept per continent; the rank map reads the rank key alone.</summary>
    [Fact]
    public void RankMapStarsReadTheRankKeyAlone()
    {
        GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2;
        GameConstants.SetStarsCount("RankStars", 4, 2);
        // The continent-suffixed key holds 3 stars, but level 4 on the rank map must show the 2
        // from "RankStars".
        GameConstants.SetStarsCount("RankStarsWORLDMAP_LEVEL2", 4, 3);
        RankMode map = RankMap(5);
        Run();
        Assert.Equal(2, map.LevelsButtons[3].GetComponentInChildren<Stars>().stars.Count(s => s.activeSelf));
    }

    [Fact]
    public void RankMapLockedLevelStaysAndTouchStopsScroll()
    {
        // With a touch active the scroll stays at the start, near 0.
        StandIn.SetTouches(1);
        RankMode map = RankMap(3);
        Run();
        Assert.InRange(map.scrolRect.horizontalNormalizedPosition, 0f, 0.02f);
        // Index 3 is level 4, above the three unlocked, so selecting it opens nothing.
        map.LevelSelection(map.LevelsButtons[3]);
        Run();
        Assert.Null(Live("ComboSelectionMenu(Clone)"));
        Assert.NotNull(Live("RankLevelMenu(Clone)"));
    }

    /// <summary>The combo selection that opened the next screen, hidden behind it, with its moves.</summary>
    static void Combos() => Screen<ComboSelectionMenuListener>("Menus/ComboSelectionMenu").gameObject.SetActive(false);

    static MultiPlayerMenuListner Multiplayer()
    {
        GameConstants.updateCoins(100);
        Combos();
        MultiPlayerMenuListner menu = Screen<MultiPlayerMenuListner>("Menus/MultiplayerMenu");
        // Steps 0.1 s at a time, at least twice and at most 130 times (13 s), until the play
        // button appears.
        for (int i = 0; i < 130 && (i < 2 || !menu.PlayButton.activeSelf); i++)
            Run(0.1f);
        return menu;
    }

    [Fact]
    public void J28_MultiplayerMatch()
    {
        Online();
        MultiPlayerMenuListner menu = Multiplayer();
        Assert.InRange(GameConstants.enemyIndexUpdate, 1, 6);
        // Entering multiplayer takes 50 of the 100 coins.
        Assert.Equal(50, GameConstants.getCoins());
        Assert.False(menu.backButton.activeSelf);
        Assert.True(menu.loadingBar.activeSelf);
        // Five more seconds start the battle against the fighter chosen by enemyIndexUpdate.
        Run(5);
        Assert.Equal("Battle", UFE.currentScreen);
        Assert.Same(UFE.config.characters[GameConstants.enemyIndexUpdate], UFE.config.player2Character);
        // Fighter 27's attack slot 7 carries Combo1 once the battle loads.
        Assert.Equal("Combo1", UFE.config.characters[27].moves[0].attackMoves[7].name);
        Assert.Null(Live("MultiplayerMenu(Clone)"));
    }

    [Fact]
    public void MultiplayerMatchOfflineAlertsAndReturnsToMainMenu()
    {
        Offline();
        Multiplayer();
        Assert.Equal("Internet conection is Lost ", Alert());
        Assert.NotNull(Live("MainMenu(Clone)"));
        Assert.Null(Live("MultiplayerMenu(Clone)"));
        // Going offline returns to the main menu without taking the 50-coin fee.
        Assert.Equal(100, GameConstants.getCoins());
    }

    [Theory]
    [InlineData(true, 1, 10, "Complete the First two levels of career mode ")]
    [InlineData(true, 2, 49, "You need 50 Coins ")]
    [InlineData(false, 2, 50, "Please connect to the internet ")]
    [InlineData(true, 2, 50, null)]
    public void MultiplayerEntryNeedsConnectionTwoLevelsAnd50Coins(bool online, int levels, int coins, string alert)
    {
        // Each failing row breaks one condition: only one level, 49 coins, or no connection. The
        // last row meets them all and opens the combo selection in multiplayer mode.
        if (online) Online(); else Offline();
        Unlocked(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1, levels);
        GameConstants.updateCoins(coins);
        MainMenuListener menu = MainMenu();
        Run();
        menu.MultiPlayerMenu();
        Run();
        Assert.Equal(alert, Alert());
        Assert.Equal(alert == null, Live("ComboSelectionMenu(Clone)") != null);
        Assert.Equal(alert == null, UFE.gameMode == GameMode.MultiPlayerMode);
    }

    [Fact]
    public void J29_PlayerProfile()
    {
        UserProfileData profile = Profile();
        Run();
        // The first fighter is unlocked and the second is locked.
        Assert.False(profile.locks[0].activeSelf);
        Assert.True(profile.locks[1].activeSelf);
        // A locked fighter shows a buy button with a cost of 500; an unlocked one shows OK.
        profile.ItemButtonClicked(Button(profile, 2));
        Assert.True(profile.buyButton.activeSelf && !profile.okButton.activeSelf);
        Assert.Equal("500", profile.itemCost.text);
        profile.ItemButtonClicked(Button(profile, 1));
        Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);
    }

    [Fact]
    public void ProfilePickBlendsAsStartForTheSameFighter()
    {
        GameConstants.saveCurrentPlayer(30);
        UserProfileData profile = Profile();
        Run();
        Assert.Equal(3f, profile.Player.GetComponent<Animator>().GetFloat("Blend"));
        // Button 4 is fighter 30, which is already current, so Blend stays at 3.
        profile.ItemButtonClicked(Button(profile, 4));
        Assert.Equal(3f, profile.Player.GetComponent<Animator>().GetFloat("Blend"));
    }

    [Fact]
    public void J30_BuyAFighter()
    {
        GameConstants.updateCoins(600);
        UserProfileData profile = Profile();
        Run();
        profile.ItemButtonClicked(Button(profile, 3));
        // 600 - 500 leaves 100 coins. Unity reports the destroyed lock as == null, and the
        // new-unlock screen appears.
        profile.unlockItem();
        Assert.Equal("bought successfully", profile.status.text);
        Run(0.1f);
        Assert.Equal(100, GameConstants.getCoins());
        Assert.True(GameConstants.isItemUnlocked("Player29"));
        Assert.True(profile.locks[2] == null && profile.NewUnlockScreen.activeSelf);
        profile.okBtnClicked();
        // OK makes fighter 29 current within 1.1 s, shows avatar "3" and returns to the main menu.
        Run(1.1f);
        Assert.Equal(29, GameConstants.getCurrentPlayer());
        Assert.Equal("3", HeaderMenuListener.Share.PlayerAvatar.sprite.name);
        Assert.NotNull(Live("MainMenu(Clone)"));
    }

    [Fact]
    public void FighterShortOfCoinsStaysLocked()
    {
        GameConstants.updateCoins(499);
        UserProfileData profile = Profile();
        Run();
        profile.ItemButtonClicked(Button(profile, 3));
        // 499 is one short of the 500 cost, so coins, the lock and the buy button all stay.
        profile.unlockItem();
        Assert.Equal("not enough Coins", profile.status.text);
        Run();
        Assert.Equal(499, GameConstants.getCoins());
        Assert.False(GameConstants.isItemUnlocked("Player29"));
        Assert.True(profile.locks[2].activeSelf && profile.buyButton.activeSelf);
    }

    [Fact]
    public void J31_UnlockAFighterByTwoAds()
    {
        UserProfileData profile = Profile();
        Run();
        profile.ItemButtonClicked(Button(profile, 4));
        profile.WatchAddAlertDialog(Button(profile, 4));
        Run();
        WatchAddAlertDialogEditePlayer dialog = WatchAddAlertDialogEditePlayer.Share;
        Assert.Equal("0/2", dialog.statusLabel.text);
        // Each ad advances the count. The fighter unlocks only at 2/2, the dialog closes, and no
        // coins change.
        dialog.WatchVideoAdsClicked();
        Run();
        Assert.Equal("1/2", dialog.statusLabel.text);
        Assert.False(GameConstants.isItemUnlocked("Player30"));
        dialog.WatchVideoAdsClicked();
        Run();
        Assert.True(GameConstants.isItemUnlocked("Player30"));
        Assert.True(profile.okButton.activeSelf && profile.NewUnlockScreen.activeSelf);
        Assert.Null(Live("UnlockCharacterDialog(Clone)"));
        Assert.Equal(0, GameConstants.getCoins());
    }

    [Fact]
    public void J32_InAppPurchases()
    {
        MainMenuListener menu = MainMenu();
        Run();
        menu.AdsBlock();
        menu.restorepurchases();
        // The button named "3" leads to the 1000-coin product, according to the log check below.
        Open<IAP_UiManager>().buyIAP_Coins(new GameObject("3"));
        Screen<GameModeListener>("Menus/GameModesMenu").UnlockAllModes2();
        Profile().UnlockAllCharacters();
        Run();
        string log = output.ToString();
        // Every purchase attempt fails in this store, so no coins, unlocks or ad changes follow.
        foreach (string id in new[] { IAPGameConstants.noAdsKey, "soccer2015.1000coins", IAPGameConstants.unlockAllModes, IAPGameConstants.unlockAllCharacters })
            Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + id + "'", log);
        Assert.Contains("RestorePurchases continuing: False", log);
        Assert.DoesNotContain("ProcessPurchase", log);
        Assert.Equal(0, GameConstants.getCoins());
        Assert.True(GameConstants.shoudDisplayAds() && GameConstants.shouldDisplayUnlockMode() && GameConstants.shoudDisplayUnlockAllCharBtn());
        Assert.False(GameConstants.isItemUnlocked("knockoutunlock") || GameConstants.isItemUnlocked("Player28"));
    }

    [Theory]
    [InlineData("soccer2015.500coins", "Coins", 500)]
    [InlineData("com.mini.sports.remove.ads.dragon", "DisplayAds_KEY", 0)]
    [InlineData("inapp.unlock.characters.dragon", "Player38", 1)]
    [InlineData("inapp.unlock.modes.dragon", "knockoutunlock", 1)]
    public void CompletedPurchaseGrantsItsItem(string product, string key, int value)
    {
        Run();
        // The key is absent beforehand, so the -1 default is returned.
        Assert.Equal(-1, PlayerPrefs.GetInt(key, -1));
        PurchaseEventArgs purchase = new PurchaseEventArgs(new Product(new ProductDefinition(product, ProductType.NonConsumable), true));
        // A completed purchase writes its grant, for example 500 coins, ads off as 0, or an unlock
        // flag of 1.
        Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.Instance.ProcessPurchase(purchase));
        Assert.Equal(value, PlayerPrefs.GetInt(key, -1));
    }

    static PlayerCustomization Outfits() => Screen<PlayerCustomization>("Menus/PlayerCustomization");

    /// <summary>
    /// In an outfit button, child 1 holds the preview mesh and child 2 the lock.
    /// </summary>
    static GameObject Part(GameObject button, int child) => button.transform.GetChild(child).gameObject;

    [Fact]
    public void J33_Outfits()
    {
        GameConstants.updateCoins(150);
        PlayerCustomization outfits = Outfits();
        Run();
        // The first gloves are free; the second are locked, and their preview starts black.
        Assert.False(Part(outfits.GlovesButton[0], 2).activeSelf);
        Assert.True(Part(outfits.GlovesButton[1], 2).activeSelf);
        Assert.Equal(Color.black, Part(outfits.GlovesButton[1], 1).GetComponent<MeshRenderer>().sharedMaterial.color);
        outfits.GlovesSelection(outfits.GlovesButton[1]);
        // Selecting a glove copies its preview texture onto fighter 27's gloves.
        Assert.Same(Part(outfits.GlovesButton[1], 1).GetComponent<MeshRenderer>().sharedMaterial.mainTexture, UFE.config.characters[27].Gloves.mainTexture);
        Assert.True(outfits.buyButton.activeSelf);
        Assert.Equal("100", outfits.itemCost.text);
        // 150 - 100 leaves 50 coins, unlocks Gloves2 and hides its lock.
        outfits.BuyButtonClicked();
        Assert.Equal(50, GameConstants.getCoins());
        Assert.True(GameConstants.isItemUnlocked("Gloves2") && outfits.okButton.activeSelf);
        Assert.False(Part(outfits.GlovesButton[1], 2).activeSelf);
        // Confirming saves index 1 under CurrentGloves27 and opens the profile.
        outfits.ConfermPlayerCustomization();
        Run();
        Assert.Equal(1, GameConstants.getCurrentItem("CurrentGloves27"));
        Assert.NotNull(Live("PlayerProfileMenu(Clone)"));
    }

    [Fact]
    public void OutfitShortOfCoinsAlertsAndCloseUndoesPreview()
    {
        GameConstants.updateCoins(99);
        Texture own = UFE.config.characters[27].Shorts.mainTexture;
        PlayerCustomization outfits = Outfits();
        Run();
        outfits.ShortsSelection(outfits.ShortsButton[2]);
        Assert.NotSame(own, UFE.config.characters[27].Shorts.mainTexture);
        // 99 is one short of 100, so the alert shows and nothing is unlocked or spent.
        outfits.BuyButtonClicked();
        Run();
        Assert.Equal("Not Enough Coins ", Alert());
        Assert.False(GameConstants.isItemUnlocked("Shorts3"));
        Assert.Equal(99, GameConstants.getCoins());
        // Closing restores the fighter's original shorts texture and returns to the main menu.
        outfits.ClosePlayerCustomization();
        Run();
        Assert.Same(own, UFE.config.characters[27].Shorts.mainTexture);
        Assert.NotNull(Live("MainMenu(Clone)"));
    }

    /// <summary>What the update menu sells also reaches the versus screen and player 1.</summary>
    [Fact]
    public void J34_UpdateMenu()
    {
        GameConstants.updateCoins(100);
        Combos();
        VersusMenuListener versus = Screen<VersusMenuListener>("SubMenus/VersusMenu");
        versus.UpdateBtn();
        Run();
        UpdateMenuScript menu = UpdateMenuScript.Share;
        // Health and stamina start at 20% and 50%.
        Assert.Equal(("20%", "50%"), (menu.HealthText.text, menu.StaminaText.text));
        menu.addStamina();
        Run();
        Assert.Equal(" STAMINA ", AddStaminaDialogListener.Share.titleLabel.text);
        // Confirming with coins spends all 100 and raises stamina to 60%.
        AddStaminaDialogListener.Share.okButtonClicked();
        Run();
        Assert.Equal(("60%", 0), (menu.StaminaText.text, GameConstants.getCoins()));
        menu.addPower();
        Run();
        // A video ad raises health to 23% without coins, stored as health 1150 and stamina 60.
        AddStaminaDialogListener.Share.WatchVideoAdsClicked();
        Run();
        Assert.Equal("23%", menu.HealthText.text);
        Assert.Equal((1150, 60f), (GameConstants.getHealth(27), GameConstants.getStamina(27)));
        // OK closes the update menu, and the versus screen, its labels and player 1's life points
        // reflect the new values.
        menu.okBtnClicked();
        Run();
        Assert.True(versus.gameObject.activeSelf);
        Assert.Null(Live("UpdateMenu(Clone)"));
        Assert.Equal(("60%", "23%", 1150f, 60f), (versus.PlayerPercentage.text, versus.PlayerHealthPercentage.text, UFE.config.player1Character.lifePoints, GameConstants.PlayerStamina));
    }
}
