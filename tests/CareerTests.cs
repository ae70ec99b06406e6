/*
 * Walks the career screens (world map, level map and combo selection) and checks what each handler
 * leaves behind. Each test seeds saved progress through PlayerPrefs and GameConstants, opens the
 * screen's prefab and calls its handlers. It then checks saved values, which objects are active
 * and which screen clone is live afterwards. The helpers open a screen and run 0.1 s before
 * returning it, and Alert reads the text of whatever alert dialog exists. Continent progress is
 * stored per continent under "UnlockedItems" plus the enum name, with index 0 as WORLDMAP_LEVEL1
 * through index 4. Locks, stars and combo cells are reached by walking transforms, so the checks
 * rely on the prefabs' child names and order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Continent = GameConstants.WorldLevelGameMode;

/// <summary>Career: world map, continents, knockout unlock, level map, combo selection (J8–J17).</summary>
public class CareerTests : GameTest
{
    /// <summary>
    /// Null when no alert dialog is open, which is how tests assert that nothing was refused.
    /// </summary>
    static string Alert() => UnityEngine.Object.FindObjectOfType<AlertDialogManager>()?.descriptionLabel.text;

    /// <summary>
    /// Casting the index to the enum builds the key from its name, so 1 writes the WORLDMAP_LEVEL2
    /// count.
    /// </summary>
    static void Unlocked(int continent, int levels) => PlayerPrefs.SetInt("UnlockedItems" + (Continent)continent, levels);

    static WorldMapListener Map()
    {
        WorldMapListener map = Screen<WorldMapListener>("Menus/WorldMapMenu");
        Run(0.1f);
        return map;
    }

    /// <summary>
    /// Same order as the continent indexes 0 to 4, so Congrats(m)[i] belongs to the continent
    /// Unlocked(i, …) sets.
    /// </summary>
    static GameObject[] Congrats(WorldMapListener m) =>
        new[] { m.CongratsNorthAmerica, m.CongratsEurope, m.CongratsAsia, m.CongratsAustralia, m.CongratsSouthAmerica };

    static LevelsMenuListener Levels()
    {
        LevelsMenuListener levels = Screen<LevelsMenuListener>("Menus/LevelsMenuGeneric");
        Run(0.1f);
        return levels;
    }

    /// <summary>
    /// Levels are numbered from 1 but locks from 0, so level n's stars sit under the parent of
    /// locks[n-1].
    /// </summary>
    static int ActiveStars(LevelsMenuListener levels, int level) =>
        levels.locks[level - 1].transform.parent.GetComponentInChildren<Stars>().stars.Count(s => s.activeSelf);

    /// <summary>
    /// Only the name matters: handlers read the level or combo number from it, so Button("3") means
    /// item 3.
    /// </summary>
    static GameObject Button(string name) => new GameObject(name);

    static ComboSelectionMenuListener Combos()
    {
        ComboSelectionMenuListener combos = Screen<ComboSelectionMenuListener>("Menus/ComboSelectionMenu");
        Run(0.1f);
        return combos;
    }

    /// <summary>
    /// Single throws unless the cell has exactly one child named "Lock", so this also checks the
    /// prefab layout.
    /// </summary>
    static bool Locked(ComboSelectionMenuListener combos, int combo) => combos.SelectCells[combo - 1].transform.Cast<Transform>().Single(t => t.name == "Lock").gameObject.activeSelf;

    // ---- J8–J10: world map ----

    [Fact]
    public void J8_WorldMapProgression()
    {
        // Seven levels in continent 0 complete it, which shows its congratulation, unlocks Europe
        // and leaves Asia locked.
        Unlocked(0, 7);
        WorldMapListener map = Map();
        Assert.Equal(new[] { true, false, false, false, false }, Congrats(map).Select(c => c.activeSelf));
        Assert.False(map.LockEurope.activeSelf);
        Assert.True(map.LockAsia.activeSelf);
        Assert.True(map.CompletedNorthAmerica.enabled && map.NewImageEurope.enabled);
        Assert.False(map.NewImageNorthAmerica.enabled || map.CompletedEurope.enabled);
        map.CloseCongrats();
        Assert.False(map.CongratsNorthAmerica.activeSelf);
        UnityEngine.Object.Destroy(map.gameObject);
        // A second map opened on the same progress shows no congratulation, so CloseCongrats
        // recorded that it was seen.
        Assert.DoesNotContain(Congrats(Map()), c => c.activeSelf);
        // The map's static Share instance is destroyed too, so the next Map call builds a fresh
        // screen.
        UnityEngine.Object.Destroy(WorldMapListener.Share.gameObject);
        Unlocked(1, 7);
        map = Map();
        Assert.Equal(new[] { false, true, false, false, false }, Congrats(map).Select(c => c.activeSelf));
        Assert.False(map.LockAsia.activeSelf);
        Assert.True(map.CompletedEurope.enabled && map.NewImageAsia.enabled && !map.NewImageEurope.enabled);
    }

    /// <summary>Each continent's congratulation checks its own count, so it still
    /// shows once the previous continents' last levels are won (their counts past 7).</summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void Congratulation_ChecksItsOwnContinentCount(int continent)
    {
        // Earlier continents hold 8, past the 7 that triggers their own congratulation. So only
        // the tested continent, at exactly 7, may show one.
        for (int c = 0; c < continent; c++)
            Unlocked(c, 8);
        Unlocked(continent, 7);
        GameConstants.saveCurrentItem("ContinentLevel", continent);
        WorldMapListener map = Map();
        Assert.Equal(Enumerable.Range(0, 5).Select(c => c == continent), Congrats(map).Select(c => c.activeSelf));
        // Seeing the congratulation moves the saved ContinentLevel one on; for continent 2 it goes
        // from 2 to 3.
        Assert.Equal(continent + 1, GameConstants.getCurrentItem("ContinentLevel"));
    }

    [Fact]
    public void J9_EnterAContinent()
    {
        // Asia, index 2, at 7 opens Australia: the click sets the nested mode to WORLDMAP_LEVEL4,
        // replaces the map with the level menu and raises no alert.
        Unlocked(2, 7);
        WorldMapListener map = Map();
        map.onClickAustralia();
        Run(0.1f);
        Assert.Equal(Continent.WORLDMAP_LEVEL4, GameConstants.NestedgameMode);
        Assert.NotNull(Live("LevelsMenuGeneric(Clone)"));
        Assert.False(map);
        Assert.Null(Alert());
    }

    /// <summary>Each continent needs 7 levels in the one before it; every other continent is complete here.</summary>
    [Theory]
    [InlineData("onClickEurope", 0, "Complete Mountains first")]
    [InlineData("onClickAsia", 1, "Complete Lost City first")]
    [InlineData("onClickAustralia", 2, "Complete Barbarians first")]
    [InlineData("onClickSouthAmerica", 3, "Complete Vocanbes first")]
    public void LockedContinent_SaysCompleteFirst(string handler, int previous, string text)
    {
        // Only the continent before the clicked one falls short at 6, so the alert names that
        // continent. For example, onClickAsia checks index 1 and answers "Complete Lost City
        // first".
        for (int c = 0; c < 5; c++)
            Unlocked(c, c == previous ? 6 : 7);
        WorldMapListener map = Map();
        map.SendMessage(handler);
        Run(0.1f);
        Assert.Equal(text, Alert());
        Assert.True(map);
        Assert.Null(Live("LevelsMenuGeneric(Clone)"));
    }

    /// <summary>The world map's and the game modes' knockout buttons: 500 coins unlock, then the knockout screen.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void J10_KnockoutUnlock(bool gameModes)
    {
        // Exactly the 500-coin price, so the unlock leaves 0 and the header label follows at once.
        GameConstants.updateCoins(500);
        MonoBehaviour screen = gameModes ? Screen<GameModeListener>("Menus/GameModesMenu") : Map();
        Run(0.1f);
        screen.SendMessage("knockoutButtonClicked");
        Run(0.1f);
        Assert.Equal(0, GameConstants.getCoins());
        Assert.Equal("0", HeaderMenuListener.Share.coinsLabel.text);
        Assert.Equal("500 deducted. Mode Unlocked!", Alert());
        Assert.True(GameConstants.isItemUnlocked("knockoutunlock"));
        if (gameModes)
            Assert.False(((GameModeListener)screen).KnockoutDiasableImg.activeSelf);
        // The second click, now unlocked, charges nothing and opens the knockout tournament at
        // match 1, with player 2 as the CPU and player 1 not.
        screen.SendMessage("knockoutButtonClicked");
        Run(0.1f);
        Run(0.1f);
        Assert.Equal("Match 1: Fighter 1", Live("SuddenDeathTournament(Clone)").GetComponent<SuddenDeathTournamentListener>().matchLabel.text);
        Assert.Equal(GameMode.KnockoutMode, UFE.gameMode);
        Assert.True(UFE.player2CPU && !UFE.player1CPU);
        Assert.False(screen);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Knockout_FewerThan500Coins_Alerts(bool gameModes)
    {
        // One coin short: the alert gives the price, coins stay 499 and the tournament never
        // opens.
        GameConstants.updateCoins(499);
        MonoBehaviour screen = gameModes ? Screen<GameModeListener>("Menus/GameModesMenu") : Map();
        Run(0.1f);
        screen.SendMessage("knockoutButtonClicked");
        Run(0.1f);
        Assert.Equal("Not Enough Coins. You need 500 coins to unlock this mode.", Alert());
        Assert.Equal(499, GameConstants.getCoins());
        Assert.False(GameConstants.isItemUnlocked("knockoutunlock"));
        Assert.Null(Live("SuddenDeathTournament(Clone)"));
    }

    // ---- J11–J13: level map ----

    [Fact]
    public void J11_LevelMap()
    {
        // This test sets FirstPlay to 1 before the tutorial image and arrow are checked as
        // enabled.
        PlayerPrefs.SetInt("FirstPlay", 1);
        Unlocked(0, 3);
        // Level 2 of WORLDMAP_LEVEL1 gets 2 stars. The 3 stars set for WORLDMAP_LEVEL2 must not
        // show on this continent, so the expected counts for levels 1 to 3 are 0, 2, 0.
        GameConstants.SetStarsCount("Stars" + Continent.WORLDMAP_LEVEL1, 2, 2);
        GameConstants.SetStarsCount("Stars" + Continent.WORLDMAP_LEVEL2, 3, 3);
        LevelsMenuListener levels = Levels();
        // Thirty level locks: with 3 unlocked, indexes 0 to 2 are open and 3 to 29 locked.
        Assert.Equal(Enumerable.Range(0, 30).Select(i => i >= 3), levels.locks.Select(l => l.activeSelf));
        // The video image sits on the first locked level, level 4.
        Assert.Equal(levels.locks[3].transform.position, levels.videoImage.transform.position);
        // The current marker and the green tint go to the last unlocked level, level 3.
        Transform current = levels.locks[2].transform.parent;
        Assert.Same(current, levels.currentImage.transform.parent);
        Assert.Equal(Color.green, current.GetComponent<Image>().color);
        Assert.Equal(new[] { 0, 2, 0 }, new[] { 1, 2, 3 }.Select(l => ActiveStars(levels, l)));
        Assert.True(levels.TutorialImage.enabled && levels.PointArrow.enabled);
        Assert.Same(levels.TutorialImage.transform, levels.LevelNo1.transform.parent);
        Assert.Equal(GameMode.MapMode, UFE.gameMode);
        // CurrentPointer moves the marker one level on, into level 4's cell.
        levels.CurrentPointer();
        Assert.Same(levels.locks[3].transform.parent, levels.currentImage.transform.parent);
    }

    [Fact]
    public void J12_PickALevel()
    {
        Unlocked(0, 3);
        LevelsMenuListener levels = Levels();
        // Picking level 3 saves it as the current enemy and map level, sets Normal AI and opens
        // combo selection in place of the level menu.
        levels.ItemButtonClicked(Button("3"));
        Run(0.1f);
        Assert.Equal(3, GameConstants.getCurrentEnemy());
        Assert.Equal(3, GameConstants.MapLevelNo);
        Assert.Equal(AIDifficultyLevel.Normal, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Equal(1, GameConstants.getinitialMaximumLevelPlayed());
        Assert.NotNull(Live("ComboSelectionMenu(Clone)"));
        Assert.False(levels);
        levels = Levels();
        // UnlockItem unlocks the level stored in CurrentbuttonClicked, raising the count from 3 to
        // 4 and hiding locks[3].
        levels.CurrentbuttonClicked = 4;
        levels.UnlockItem();
        Assert.Equal(4, GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1));
        Assert.False(levels.locks[3].activeSelf);
        levels.nextMatchButtonClicked();
        Run(0.1f);
        // The next match goes straight to the battle with character 27 as player 1.
        Assert.Equal(("Battle", UFE.config.characters[27]), (UFE.currentScreen, UFE.config.player1Character));
        Assert.False(levels);
        levels = Levels();
        levels.Back();
        Run(0.1f);
        Assert.NotNull(Live("WorldMapMenu(Clone)"));
        Assert.False(levels);
    }

    /// <summary>A level above the continent's own unlocked count is refused, whatever other continents hold.</summary>
    [Fact]
    public void LockedLevel_Alerts()
    {
        // Continent 1 has 10 unlocked, but the nested mode points at continent 2 with 2, and only
        // that count decides. Level 3 is refused and the current enemy stays 1.
        Unlocked(0, 10);
        GameConstants.NestedgameMode = Continent.WORLDMAP_LEVEL2;
        Unlocked(1, 2);
        LevelsMenuListener levels = Levels();
        levels.ItemButtonClicked(Button("3"));
        Run(0.1f);
        Assert.Equal("You can't unlock this item yet", Alert());
        Assert.Null(Live("ComboSelectionMenu(Clone)"));
        Assert.True(levels);
        Assert.Equal(1, GameConstants.getCurrentEnemy());
    }

    /// <summary>AI difficulty by level; levels above 25 beyond the best played also raise the saved best and send LevelNumber.
    /// Level 30, the last button, opens its combo selection.</summary>
    [Theory]
    [InlineData(4, AIDifficultyLevel.Normal, false)]
    [InlineData(5, AIDifficultyLevel.Hard, false)]
    [InlineData(10, AIDifficultyLevel.Hard, false)]
    [InlineData(11, AIDifficultyLevel.Hardcore, false)]
    [InlineData(15, AIDifficultyLevel.Hardcore, false)]
    [InlineData(16, AIDifficultyLevel.VeryHardcore, false)]
    [InlineData(20, AIDifficultyLevel.VeryHardcore, false)]
    [InlineData(21, AIDifficultyLevel.VeryVeryHardcore, false)]
    [InlineData(25, AIDifficultyLevel.VeryVeryHardcore, false)]
    [InlineData(26, AIDifficultyLevel.Unreal, true)]
    [InlineData(30, AIDifficultyLevel.Unreal, true)]
    public void PickedLevel_SetsDifficultyAndOpponent(int level, AIDifficultyLevel difficulty, bool best)
    {
        // Difficulty bands from the rows: up to 4 Normal, 5–10 Hard, 11–15 Hardcore, 16–20
        // VeryHardcore, 21–25 VeryVeryHardcore, and 26 or more Unreal.
        Unlocked(0, level);
        Levels().ItemButtonClicked(Button(level.ToString()));
        Run(0.1f);
        Assert.NotNull(Live("ComboSelectionMenu(Clone)"));
        Assert.Equal(difficulty, UFE.config.aiOptions.selectedDifficultyLevel);
        Assert.Equal(level, GameConstants.getCurrentEnemy());
        Assert.Equal(best ? 1 : 0, GameConstants.getMaximumLevelPlayed());
        // The analytics event is expected exactly in the rows marked best, that is levels 26 and
        // 30.
        Assert.Equal(best, UnityEngine.Analytics.Analytics.Events.Contains("LevelNumber {levelHigh=" + level + "}"));
    }

    /// <summary>Also the VideoButtonClick fix: the reward is the level, not the 100-coin default.</summary>
    [Fact]
    public void J13_UnlockNextLevelByVideo()
    {
        Unlocked(0, 3);
        LevelsMenuListener levels = Levels();
        // The video button asks for a level unlock. The coins-video dialog it opens then pays
        // level 4 instead of 100 coins and clears LevelUnlockButton.
        levels.VideoButtonClick();
        Run(0.1f);
        CoinsVideoDialogManager.Share.WatchVideoAdsClicked();
        // A full second is run here, longer than the 0.1 s used elsewhere, before the unlocked
        // count, the lock and the video image are read.
        Run(1f);
        Assert.Equal(4, GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1));
        Assert.False(levels.locks[3].activeSelf);
        // After the unlock the video image moves on to the next locked level, level 5 at locks[4].
        Assert.Equal(levels.locks[4].transform.position, levels.videoImage.transform.position);
        Assert.Equal(0, GameConstants.getCoins());
        Assert.False(GameConstants.LevelUnlockButton);
    }

    /// <summary>An unlock dialog closed or left by OK asks for no
    /// level; the next free-coins video pays 100.</summary>
    [Theory]
    [InlineData("closeButtonClicked")]
    [InlineData("okButtonClicked")]
    public void ClosedUnlockDialog_LeavesTheNextVideoPayingCoins(string button)
    {
        Unlocked(0, 3);
        Levels().VideoButtonClick();
        Run(0.1f);
        // Closing the unlock dialog by either button leaves the next video, here the header's,
        // paying 100 coins with levels still at 3.
        CoinsVideoDialogManager.Share.SendMessage(button);
        Run(0.1f);
        HeaderMenuListener.Share.WatchVideoAdsClicked();
        Assert.Equal((100, 3), (GameConstants.getCoins(), GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1)));
    }

    // ---- J14–J17: combo selection ----

    [Fact]
    public void J14_ComboSelectionOpens()
    {
        PlayerPrefs.SetInt("FirstPlay", 1);
        // Combo3 is unlocked and placed in slot 0, and slot 1 holds combo 1. The final cells
        // therefore show children "3" and "1", while slot 2 has only its background.
        GameConstants.unlockItem("Combo3");
        GameConstants.unlockComboSelect(0, 3);
        GameConstants.unlockComboSelect(1, 1);
        ComboSelectionMenuListener combos = Combos();
        Assert.Equal(new[] { "3", "1", "Background" }, combos.finalCells.Select(s => s.transform.GetChild(0).name));
        Assert.Equal(1, combos.finalCells[2].transform.childCount);
        Assert.False(Locked(combos, 3));
        Assert.True(combos.SelectCells[2].GetComponent<DragAndDropCell>().enabled);
        Assert.True(Locked(combos, 4));
        // Combo 1 is never unlocked by this test, yet it counts as unlocked once the screen is
        // open.
        Assert.True(GameConstants.isItemUnlocked("Combo1"));
        Assert.True(combos.DoneButton.activeSelf);
        Assert.True(combos.TutorialImage.enabled && combos.PointArrow.activeSelf);
        Assert.False(combos.SelectCells[1].activeSelf || combos.finalCells[1].activeSelf || combos.BackButton.activeSelf);
    }

    [Fact]
    public void J15_UnlockACombo()
    {
        GameConstants.updateCoins(100);
        ComboSelectionMenuListener combos = Combos();
        // Combo 4 costs 50 of the 100 coins and its cell becomes drag-only.
        combos.unlockCombo(Button("4"));
        Assert.Equal(50, GameConstants.getCoins());
        Assert.True(GameConstants.isItemUnlocked("Combo4"));
        Assert.False(Locked(combos, 4));
        Assert.Equal(DragAndDropCell.CellType.DragOnly, combos.SelectCells[3].GetComponent<DragAndDropCell>().cellType);

        // Opening combo 5 hides the selection screen, shows the 50 price and plays MoveAction.
        // Buying spends the last 50, and after 1.1 s the show screen is gone and selection is
        // back.
        combos.ComboButtonClicked(Button("5"));
        Run(0.1f);
        ComboShowListener show = UnityEngine.Object.FindObjectOfType<ComboShowListener>();
        Assert.False(combos.gameObject.activeInHierarchy);
        Assert.Equal("50", show.PriceText.text);
        Assert.True(show.buyButton.activeSelf);
        Assert.True(show.PlayerPostion.GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MoveAction"));
        show.unlockCombo();
        Assert.Equal(0, GameConstants.getCoins());
        Assert.Equal("0", HeaderMenuListener.Share.coinsLabel.text);
        Assert.True(GameConstants.isItemUnlocked("Combo5"));
        Assert.False(Locked(combos, 5));
        Assert.False(show.buyButton.activeSelf);
        Run(1.1f);
        Assert.True(combos.gameObject.activeInHierarchy);
        Assert.False(show);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Combo_ShortOfCoins_SaysNotEnoughCoins(bool fromShow)
    {
        // 49 is one below the 50 price, so either buy path alerts and leaves coins and lock
        // unchanged.
        GameConstants.updateCoins(49);
        ComboSelectionMenuListener combos = Combos();
        if (fromShow)
        {
            combos.ComboButtonClicked(Button("3"));
            Run(0.1f);
            UnityEngine.Object.FindObjectOfType<ComboShowListener>().unlockCombo();
        }
        else
            combos.unlockCombo(Button("3"));
        Run(0.1f);
        Assert.Equal("Not Enough Coins.", Alert());
        Assert.Equal(49, GameConstants.getCoins());
        Assert.False(GameConstants.isItemUnlocked("Combo3"));
        Assert.True(Locked(combos, 3));
    }

    /// <summary>Infinite battle: choices saved, the fighter's last three attacks replaced, the fight started.</summary>
    [Fact]
    public void J16_DoneWithCombos()
    {
        UFE.gameMode = GameMode.MultiEnimies;
        for (int i = 0; i < 3; i++)
            GameConstants.unlockComboSelect(i, i + 2);
        ComboSelectionMenuListener combos = Combos();
        // Slot 1 is changed to 0 after the screen opened, yet Done saves 2, 3, 4, so the screen
        // saves the choices it read on opening.
        GameConstants.unlockComboSelect(1, 0);
        combos.DoneButtonClicked();
        Run(0.1f);
        Assert.Equal(new[] { 2, 3, 4 }, Enumerable.Range(0, 3).Select(GameConstants.getunlockComboSelect));
        MoveInfo[] attacks = UFE.config.characters[27].moves[0].attackMoves;
        // From attack index 5 on, the slots appear reversed: slot 2's Combo4 first, slot 0's
        // Combo2 last.
        Assert.Equal(new[] { "Combo4", "Combo3", "Combo2" }, attacks.Skip(5).Select(m => m.name));
        Assert.Same(UFE.config.characters[2], UFE.config.player2Character);
        Assert.StartsWith("Combo", UFE.config.characters[2].moves[0].attackMoves[4].name);
        Assert.Equal("Battle", UFE.currentScreen);
        Assert.NotNull(Live("MiniWarmUpMenu(Clone)"));
        Assert.Equal(1, HeaderMenuListener.Share.stages.Count(s => s.activeSelf));
        Assert.False(HeaderMenuListener.Share.gameObject.activeSelf);
        Assert.Equal(1, GameConstants.getMaximumInfinteLevelPlayed());
        Assert.False(combos);
    }

    [Theory]
    [InlineData(GameMode.MapMode, "VersusMenu(Clone)")]
    [InlineData(GameMode.MultiPlayerMode, "MultiplayerMenu(Clone)")]
    public void Done_OpensTheModesNextScreen(GameMode mode, string next)
    {
        // Both rows run with Online set, so the multiplayer row is not sent home by the connection
        // check; Done leaves every slot at 0.
        Online();
        UFE.gameMode = mode;
        ComboSelectionMenuListener combos = Combos();
        combos.DoneButtonClicked();
        Run(0.1f);
        Assert.NotNull(Live(next));
        Assert.False(combos);
        Assert.Equal(new[] { 0, 0, 0 }, Enumerable.Range(0, 3).Select(GameConstants.getunlockComboSelect));
    }

    [Fact]
    public void J17_ComboBackAndScroll()
    {
        UFE.gameMode = GameMode.MapMode;
        ComboSelectionMenuListener combos = Combos();
        combos.scrolRect.horizontalNormalizedPosition = 0.9f;
        combos.RightScrollClicked();
        combos.HandleLeftRightButtons();
        Assert.False(combos.rightArrow.activeSelf);
        Assert.True(combos.leftArrow.activeSelf);
        combos.scrolRect.horizontalNormalizedPosition = 0.1f;
        combos.LeftScrollClicked();
        combos.HandleLeftRightButtons();
        Assert.True(combos.rightArrow.activeSelf);
        Assert.False(combos.leftArrow.activeSelf);
        // In MapMode, back returns to the level menu.
        combos.back();
        Run(0.1f);
        Assert.NotNull(Live("LevelsMenuGeneric(Clone)"));
        Assert.False(combos);
    }

    [Theory]
    [InlineData(GameMode.VersusMode, "MainMenu(Clone)")]
    [InlineData(GameMode.KnockoutMode, "SuddenDeathTournament(Clone)")]
    [InlineData(GameMode.MultiEnimies, "GameModesMenu(Clone)")]
    [InlineData(GameMode.RankMode, "RankLevelMenu(Clone)")]
    [InlineData(GameMode.StoryMode, "MainMenu(Clone)")]
    public void ComboBack_OpensTheModesScreen(GameMode mode, string screen)
    {
        UFE.gameMode = mode;
        ComboSelectionMenuListener combos = Combos();
        combos.back();
        Run(0.1f);
        Assert.NotNull(Live(screen));
        Assert.False(combos);
    }

    /// <summary>Multiplayer checks the connection every 2 s: lost, an alert and the main menu.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Multiplayer_LostConnection_AlertsAndGoesHome(bool online)
    {
        if (online) Online(); else Offline();
        UFE.gameMode = GameMode.MultiPlayerMode;
        ComboSelectionMenuListener combos = Combos();
        // 2.5 s covers the first 2 s connection check. Offline gives the alert and the main menu
        // and destroys combo selection; online leaves the screen in place.
        Run(2.5f);
        Assert.Equal(online ? null : "Internet conection is Lost ", Alert());
        Assert.Equal(online, (bool)combos);
        Assert.Equal(!online, Live("MainMenu(Clone)") != null);
    }
}
