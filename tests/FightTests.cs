/*
 * These tests drive the game from the versus screen through the warm-up and the fight to the
 * result screen, and check the screen texts, the stored progress and coins, and the UFE
 * configuration. Each test sets the GameConstants and UFE statics it needs before opening a screen
 * from its Resources prefab, then advances simulated time with Run. The helpers chain together:
 * Career picks a map level and calls Versus, Versus sets the mode and opens the versus screen,
 * Fight presses its button and waits out the warm-up, and Result ends the fight and looks up the
 * result screen. Knockout reaches the versus screen through the tournament screen and the combo
 * selection's Done instead. Moves reads ComboSelectionMenuListener.Share, so it is only valid
 * after a combo selection screen has been opened.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Continent = GameConstants.WorldLevelGameMode;
using Object = UnityEngine.Object;

/// <summary>J18–J25: the versus screen, the warm-ups, the fight through UFE and the result screen.</summary>
public class FightTests : GameTest
{
    /// <summary>The combo selection's six moves.</summary>
    static MoveInfo[] Moves => ComboSelectionMenuListener.Share.PlayerMoves;

    /// <summary>
    /// Indexes UFE.config.characters directly, so the tests rely on indices such as 0, 2 and 27
    /// existing in the loaded config.
    /// </summary>
    static CharacterInfoEditor.CharacterInfo Fighter(int i) => UFE.config.characters[i];

    /// <summary>A screen that closed before the next frame (its Share stays, as in the game).</summary>
    static void Close(MonoBehaviour screen)
    {
        // Deactivating first hides the screen at once, because Unity's Object.Destroy only removes
        // the object at the end of the frame.
        screen.gameObject.SetActive(false);
        Object.Destroy(screen.gameObject);
    }

    /// <summary>The versus screen as the combo selection's Done opens it (the closed combo screen keeps its moves).</summary>
    static VersusMenuListener Versus(GameMode mode)
    {
        // The mode is set before any screen opens, so the versus screen is opened under the mode
        // the test asks for.
        UFE.gameMode = mode;
        // The combo selection is opened and closed here, so Moves has a Share to read from.
        Close(Screen<ComboSelectionMenuListener>("Menus/ComboSelectionMenu"));
        return Screen<VersusMenuListener>("SubMenus/VersusMenu");
    }

    /// <summary>A career level picked on the level map (which closed), then its versus screen.</summary>
    static VersusMenuListener Career(Continent continent, int level)
    {
        // The continent and the level go into GameConstants and into the level map's
        // CurrentbuttonClicked before the map is closed, so the versus screen opened in MapMode
        // finds the chosen level.
        GameConstants.NestedgameMode = continent;
        GameConstants.MapLevelNo = level;
        LevelsMenuListener levels = Screen<LevelsMenuListener>("Menus/LevelsMenuGeneric");
        levels.CurrentbuttonClicked = level;
        Close(levels);
        return Versus(GameMode.MapMode);
    }

    /// <summary>The Fight button: the warm-up (tunnel 8 s, fighters 7 s) starts the fight through UFEBridgeScript.fightMenuCalled.</summary>
    static void Fight(VersusMenuListener versus)
    {
        versus.nextMatchButtonClicked();
        // The 15.5 s covers the 8 s tunnel plus the 7 s fighter cutscene with half a second to
        // spare. J20 shows the boundary: at 14.5 s the screen is not yet Battle, and one second
        // later it is.
        Run(15.5f);
    }

    /// <summary>The fight ends (rounds won and life left, for a win) and UFE shows the result screen; 4 s pass.</summary>
    static DefaultVersusModeAfterBattleScreen Result(bool won, int bar = 2, float life = 1)
    {
        EndFight(won, bar, life);
        Run(4);
        // Returns null when UFE shows no result screen, as after the last knockout win; callers
        // that allow this use null-aware access.
        return Object.FindObjectOfType<DefaultVersusModeAfterBattleScreen>();
    }

    /// <summary>The knockout screen at that match, its fight button, then Done on the combo selection.</summary>
    static VersusMenuListener Knockout(int match)
    {
        // The match number is stored before the tournament screen opens; each 0.1 s run lets the
        // next screen appear before it is used, and the versus screen that Done opens is returned
        // through its Share.
        UFEGameConstants.setKnockoutMatchNumber(match);
        UFE.gameMode = GameMode.KnockoutMode;
        Screen<SuddenDeathTournamentListener>("Menus/SuddenDeathTournament").fightButtonClicked();
        Run(0.1f);
        ComboSelectionMenuListener.Share.DoneButtonClicked();
        Run(0.1f);
        return VersusMenuListener.Share;
    }

    [Fact]
    public void J18_VersusScreen()
    {
        // Continent 2, level 3 on the map; the assertion below expects the versus screen to show
        // level number 9 for this pick.
        VersusMenuListener versus = Career(Continent.WORLDMAP_LEVEL2, 3);
        Run(6);
        Assert.Equal(9, versus.levelNumber);
        Assert.Equal("You", versus.player1Name.text);
        Assert.Equal("Fighter 2", versus.player2Name.text);
        Assert.Equal("Fighter2(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        Assert.Equal("Player1(Clone)", GameObject.FindGameObjectWithTag("Player1").name);
        // Order of the labels: player health, player power, opponent health, opponent power.
        Assert.Equal(new[] { "20%", "50%", "12%", "8%" }, new[] { versus.PlayerHealthPercentage, versus.PlayerPercentage, versus.OpponentHealthPercentage, versus.OpponentPercentage }.Select(t => t.text));
        // The chosen combo moves are written into the fighters' attack lists: enemy Fighter 2 gets
        // Moves[1] at slot 4, which matches (2 + 5) % 6 = 1 from the formula in the opponent test,
        // and the player's Fighter 27 gets Moves[0] at slot 7.
        Assert.Same(Moves[1], Fighter(2).moves[0].attackMoves[4]);
        Assert.Same(Moves[0], Fighter(27).moves[0].attackMoves[7]);
        Assert.True(versus.TutorialImage.enabled);
        Assert.Equal("Why don't you upgrade your Health and power?", versus.TutorialMessage.text);
        versus.OnSkipLostTutorial();
        Assert.False(versus.TutorialImage.enabled || versus.SkipButton.activeSelf);
    }

    /// <summary>On level 2, whose fight power is 60, the bought 10 still goes on the stored 50.</summary>
    [Theory]
    [InlineData(0)]
    [InlineData(2)]
    public void J19_BuyHealthAndPower(int level)
    {
        // Levels 0 and 2 must give the same result, including the power of 60.
        GameConstants.MapLevelNo = level;
        // 250 coins pay for both 100-coin purchases, which leaves the 50 checked at the end.
        GameConstants.updateCoins(250);
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        versus.addHealth();
        Assert.Equal("Health Increased! 100 coins deducted.", Object.FindObjectOfType<AlertDialogManager>().descriptionLabel.text);
        versus.AddStamina();
        Assert.Equal("Power Increased! 100 coins deducted.", Object.FindObjectsOfType<AlertDialogManager>().Last().descriptionLabel.text);
        // The bought health appears both in the stored value for fighter 27 and in
        // player1Character.lifePoints.
        Assert.Equal((1150, 1150f, 60f), (GameConstants.getHealth(27), UFE.config.player1Character.lifePoints, GameConstants.getStamina(27)));
        Assert.Equal(("23%", "60%"), (versus.PlayerHealthPercentage.text, versus.PlayerPercentage.text));
        Assert.Equal(50, GameConstants.getCoins());
        Assert.Equal("50", HeaderMenuListener.Share.coinsLabel.text);
    }

    /// <summary>
    /// Cases: health already at 5000, or power at 100, with plenty of coins; or 99 coins, one short
    /// of the 100 a purchase costs.
    /// </summary>
    [Theory]
    [InlineData("addHealth", 5000, 50, 500)]
    [InlineData("addHealth", 1000, 50, 99)]
    [InlineData("AddStamina", 1000, 100, 500)]
    [InlineData("AddStamina", 1000, 50, 99)]
    public void NothingIsBoughtWhenFullOrShortOfCoins(string buy, int health, float power, int coins)
    {
        GameConstants.setHealth(27, health);
        GameConstants.setStamina(27, power);
        GameConstants.updateCoins(coins);
        // SendMessage calls by method name, so each InlineData string must match the method's
        // exact spelling.
        Versus(GameMode.VersusMode).SendMessage(buy);
        Run();
        Assert.Equal((health, power, coins), (GameConstants.getHealth(27), GameConstants.getStamina(27), GameConstants.getCoins()));
        Assert.Null(Live("AlertDialog(Clone)"));
    }

    /// <summary>The warm-up's tunnel and fighter cutscene plays before the fight.</summary>
    [Fact]
    public void J20_ToTheFight()
    {
        // The banner is shown first so the test can check that the fight hides it.
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        // The loop checks that the name is not Fighter 38 before either Down click and is Fighter
        // 38 before the Up click. Two Downs therefore reach 38, and the Up then gives Fighter 0,
        // so the enemy index wraps at both ends.
        foreach (string click in new[] { "changeEnemyIndexDown", "changeEnemyIndexDown", "changeEnemyIndexUp" })
        {
            Assert.Equal(click == "changeEnemyIndexUp", versus.player2Name.text == "Fighter 38");
            versus.SendMessage(click);
            Run(0.1f);
        }
        Assert.Equal("Fighter 0", versus.player2Name.text);
        Assert.Equal("Fighter0(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        versus.nextMatchButtonClicked();
        Run(14.5f);
        Assert.NotEqual("Battle", UFE.currentScreen);
        // At 14.5 s the opponent is still in the warm-up's Situps animation.
        Assert.True(GameObject.FindGameObjectWithTag("Player2").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Situps"));
        Run();
        Assert.Equal("Battle", UFE.currentScreen);
        Assert.Equal((Fighter(27), Fighter(0)), (UFE.config.player1Character, UFE.config.player2Character));
        // After this first fight, FirstPlay must be stored as 2.
        Assert.Equal(2, PlayerPrefs.GetInt("FirstPlay"));
        Assert.False(BannerView.live.Last().isVisible);
        Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
        // Each ?? moves on only when the lookup before it is null, so the assertion passes only
        // when both fighter tags, the warm-up and the versus screen are all gone.
        Assert.Null(GameObject.FindGameObjectWithTag("Player1") ?? GameObject.FindGameObjectWithTag("Player2") ?? Live("WarmUpPlayersMenu(Clone)") ?? Live("VersusMenuListener"));
    }

    /// <summary>
    /// StoryMode opens StoryModeOpening and keeps the banner; RankMode with shouldBannerShowInMatch
    /// 1 goes to Battle and hides it.
    /// </summary>
    [Theory]
    [InlineData(GameMode.StoryMode, 0, "StoryModeOpening", true)]
    [InlineData(GameMode.RankMode, 1, "Battle", false)]
    public void WarmUpOpensTheStoryOrTheFightAndHidesTheBannerWhenConfigured(GameMode mode, int bannerInMatch, string screen, bool bannerShown)
    {
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        AdConstants.shouldBannerShowInMatch = bannerInMatch;
        Fight(Versus(mode));
        Assert.Equal(screen, UFE.currentScreen);
        Assert.Equal(bannerShown, BannerView.live.Last().isVisible);
    }

    /// <summary>
    /// Back returns to the combo selection and removes the fighter models; Update opens the update
    /// menu and keeps Player2.
    /// </summary>
    [Theory]
    [InlineData("backButtonClicked", "ComboSelectionMenu(Clone)", false)]
    [InlineData("UpdateBtn", "UpdateMenu(Clone)", true)]
    public void VersusBackToCombosOrToUpdates(string click, string opens, bool fightersKept)
    {
        Versus(GameMode.VersusMode).SendMessage(click);
        Run();
        Assert.NotNull(Live(opens));
        Assert.Null(Live("VersusMenuListener"));
        Assert.Equal(fightersKept, GameObject.FindGameObjectWithTag("Player2") != null);
    }

    /// <summary>The opponent combo is the enemy slot folded into 1..6, slot 0 (rank level 22) too.</summary>
    [Theory]
    [InlineData(GameMode.MapMode, 0, 7, 27, 5, 780, 240)]
    [InlineData(GameMode.MapMode, 0, 2, 27, 1, 580, 140)]
    [InlineData(GameMode.MapMode, 0, 2, 28, 2, 580, 140)]
    [InlineData(GameMode.MapMode, 4, 4, 27, 5, 660, 180)]
    [InlineData(GameMode.RankMode, 0, 25, 27, 3, 1000, 100)]
    [InlineData(GameMode.RankMode, 0, 22, 27, 0, 1000, 100)]
    [InlineData(GameMode.KnockoutMode, 0, 2, 27, 8, 800, 100)]
    [InlineData(GameMode.VersusMode, 0, 9, 27, 1, 1000, 100)]
    public void OpponentAndItsLifeAndGaugeByModeAndLevel(GameMode mode, int continent, int level, int player, int enemy, int life, int gauge)
    {
        // The player, the rank level, the knockout match and a fixed enemyIndex of 8 are all set,
        // so each mode's case picks its opponent from its own source.
        GameConstants.saveCurrentPlayer(player);
        GameConstants.RankMapLevelNo = level;
        UFEGameConstants.setKnockoutMatchNumber(level);
        UFEBridgeScript.instance.enemyIndex = 8;
        VersusMenuListener versus = mode == GameMode.MapMode ? Career((Continent)continent, level) : Versus(mode);
        Assert.Equal("Fighter " + enemy, versus.player2Name.text);
        Assert.Equal((life, gauge), ((int)Fighter(enemy).lifePoints, (int)Fighter(enemy).maxGaugePoints));
        // Fill amounts are life / 5000 and gauge / 2000; for example, 780 life gives 0.156 and 240
        // gauge gives 0.12.
        Assert.Equal((life / 5000f, gauge / 2000f), (versus.enemyHealth.fillAmount, versus.enemyGauge.fillAmount));
        // (enemy + 5) % 6 folds the slot into the six moves: enemy 5 gets Moves[4], enemy 0 gets
        // Moves[5], enemy 8 gets 13 % 6 = Moves[1].
        Assert.Same(Moves[(enemy + 5) % 6], Fighter(enemy).moves[0].attackMoves[4]);
    }

    [Theory]
    [InlineData(2, false)]
    [InlineData(3, true)]
    public void LossHintEveryThirdCount(int count, bool shown)
    {
        // A count of 3 shows the hint and 2 does not; without the hint, the message label holds a
        // single space.
        GameConstants.LostMatchTutorial = count;
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        Run(2);
        Assert.Equal(shown, versus.TutorialImage.enabled && versus.SkipButton.activeSelf);
        Assert.Equal(shown ? "Opponent giving tough time?" : " ", versus.TutorialMessage.text);
    }

    /// <summary>A won round of the infinite battle brings the next enemy and its
    /// mini warm-up, with an ad break every third win; a loss ends the run on the result screen.
    /// After the last enemy slot (26) fighter 27 meets the first enemy (2) again.
    /// A round without an ad break shows the HUD widgets 18 and 19 again.</summary>
    [Theory]
    [InlineData(2, true, 2, 3)]
    [InlineData(0, false, 26, 2)]
    public void J21_InfiniteBattleRound(int winsBefore, bool adBreak, int enemyBefore, int next)
    {
        UFE.gameMode = GameMode.MultiEnimies;
        // In MultiEnimies mode, Done starts the run; after 4 s the mini warm-up is resumed to
        // enter the first fight.
        Screen<ComboSelectionMenuListener>("Menus/ComboSelectionMenu").DoneButtonClicked();
        Run(4);
        Object.FindObjectOfType<MiniWarmUpMenuListener>().ResumePlay();
        Run();
        (GameConstants.ComboNoinMultiEnimies, GameConstants.Totalwins, InterstitialAd.shownCount, GameConstants.enemyIndexUpdate) = (3, winsBefore, 0, enemyBefore);
        // A GameController-tagged object lets the test see the round hide the controls and bring
        // them back.
        GameObject controls = new GameObject("Controls") { tag = "GameController" };
        EndFight(true);
        Run(1);
        MiniWarmUpMenuListener round = Object.FindObjectOfType<MiniWarmUpMenuListener>();
        DefaultBattleGUI hud = DefaultBattleGUI.Share;
        // Enemy 2 advances to 3, and enemy 26 wraps round to 2.
        Assert.Equal((next, Fighter(next), "Battle"), (UFEBridgeScript.instance.enemyIndex, UFE.config.player2Character, UFE.currentScreen));
        Assert.False(controls.activeSelf || hud.victories.activeSelf || round.ResumeButton.activeSelf);
        Assert.True(round.Player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Entry"));
        Assert.Same(Moves[2], Fighter(next).moves[0].attackMoves[4]);
        Run(3.5f);
        // With 2 wins before, this win is the third, so the ad break pauses time at scale 0 and
        // shows Resume; with 0 wins before, neither happens.
        Assert.Equal(adBreak, round != null && round.ResumeButton.activeSelf && Time.timeScale == 0);
        Assert.Equal(adBreak ? 1 : 0, InterstitialAd.shownCount);
        if (adBreak)
            round.ResumePlay();
        Run();
        Assert.Equal(1, Time.timeScale);
        Assert.True(controls.activeSelf && hud.victories.activeSelf && hud.transform.GetChild(18).gameObject.activeSelf && hud.transform.GetChild(19).gameObject.activeSelf);
        Assert.Null(Live("MiniWarmUpMenu(Clone)") ?? Live("Fighter" + next + "(Clone)"));
        // A loss in the same run ends it on the result screen.
        Assert.Equal("Better luck next time", Result(false).instruction.text);
    }

    /// <summary>A career run typed into the start, from the main menu to the result screen.</summary>
    [Fact]
    public void J22_CareerResult()
    {
        Screen<MainMenuListener>("Menus/MainMenu");
        // Each line goes through Program.Type as typed input; the last one wins with 2 rounds and
        // 0.8 life.
        foreach (string line in new[] { "quickStartButtonClicked", "onClickNorthAmerica", "ItemButtonClicked 1",
            "drag SelectCells0 finalCells0", "DoneButtonClicked", "nextMatchButtonClicked", "win 2 0.8" })
            Program.Type(line);
        DefaultVersusModeAfterBattleScreen result = Object.FindObjectOfType<DefaultVersusModeAfterBattleScreen>();
        Assert.Equal("Level 1 cleared", result.instruction.text);
        // Clearing level 1 raises North America's unlocked count to 2 and unlocks combo 1.
        Assert.Equal((2, 1), (GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1), GameConstants.getunlockComboSelect(0)));
        Assert.True(result.star3.activeSelf && result.nextBattleButton.activeSelf && result.WatchWonDialogue.activeSelf);
        Assert.Equal(3, GameConstants.getStarsCount("StarsWORLDMAP_LEVEL1", 1));
        // 150 coins for 3 stars, the same 50 per star as in the stars test.
        Assert.Equal(("150", 150), (result.coinLabel.text, GameConstants.getCoins()));
        Assert.Equal("Cash earned", result.Congrats.text);
    }

    /// <summary>
    /// Traces: 1 round with 0.9 life gives 1 star; 2 rounds with 0.4 life give 2; 2 rounds with 0.5
    /// give 3; on level 2, 1 round with 0.1 life still gives 3.
    /// </summary>
    [Theory]
    [InlineData(4, 1, 0.9f, 1)]
    [InlineData(4, 2, 0.4f, 2)]
    [InlineData(4, 2, 0.5f, 3)]
    [InlineData(2, 1, 0.1f, 3)]
    public void StarsByRoundsAndLifeAndCoinsByStars(int level, int rounds, float life, int stars)
    {
        Fight(Career(Continent.WORLDMAP_LEVEL1, level));
        DefaultVersusModeAfterBattleScreen result = Result(true, rounds, life);
        Assert.Equal(new[] { true, stars > 1, stars > 2 }, new[] { result.star1, result.star2, result.star3 }.Select(star => star.activeSelf));
        Assert.Equal(stars, GameConstants.getStarsCount("StarsWORLDMAP_LEVEL1", level));
        Assert.Equal(50 * stars, GameConstants.getCoins());
        // CoinsImage is indexed by stars - 1; in the matching image, the first child shows and the
        // second is hidden.
        GameObject coins = result.CoinsImage[stars - 1];
        Assert.True(coins.transform.GetChild(0).gameObject.activeSelf && !coins.transform.GetChild(1).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(Continent.WORLDMAP_LEVEL1, 7, 7, "Congratulations! You have completed the North America.")]
    [InlineData(Continent.WORLDMAP_LEVEL2, 3, 8, "Cash earned")]
    [InlineData(Continent.WORLDMAP_LEVEL3, 7, 8, "Congratulations! You have completed the Asia.")]
    public void ContinentCongratulationOnlyForTheContinentPlayed(Continent continent, int level, int northAmericaUnlocked, string text)
    {
        // North America's stored unlock count is set separately from the continent played, so only
        // the played continent should trigger its congratulation.
        PlayerPrefs.SetInt("UnlockedItemsWORLDMAP_LEVEL1", northAmericaUnlocked);
        VersusMenuListener versus = Career(continent, level);
        // Stores the played level as unlocked after the level map has been closed.
        GameConstants.setUnlockedItems(level);
        Fight(versus);
        Assert.Equal(text, Result(true).Congrats.text);
    }

    [Theory]
    [InlineData(GameMode.MapMode, "Level 4 failed", 1)]
    [InlineData(GameMode.RankMode, "Level 9 failed", 0)]
    public void LossShowsFailedAndRetry(GameMode mode, string text, int lostCount)
    {
        // Rank level 9 is for the RankMode case; the map case plays level 4.
        GameConstants.RankMapLevelNo = 9;
        Fight(mode == GameMode.MapMode ? Career(Continent.WORLDMAP_LEVEL1, 4) : Versus(mode));
        DefaultVersusModeAfterBattleScreen result = Result(false);
        Assert.Equal((text, "0", 0), (result.instruction.text, result.coinLabel.text, GameConstants.getCoins()));
        Assert.True(result.repeatBattleButton.activeSelf && !result.nextBattleButton.activeSelf && !result.star1.activeSelf);
        // A loss unlocks nothing, and the lost-match counter rises only in MapMode.
        Assert.Equal((1, 1, lostCount), (GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1), GameConstants.getUnlockedRankLevel(), GameConstants.LostMatchTutorial));
    }

    [Fact]
    public void J23_RankResult()
    {
        (GameConstants.MapLevelNo, GameConstants.RankMapLevelNo) = (4, 9);
        GameConstants.setUnlockedRankLevel(9);
        Fight(Versus(GameMode.RankMode));
        // Two rounds with 0.3 life give 2 stars, 100 coins and the unlock of rank level 10.
        DefaultVersusModeAfterBattleScreen result = Result(true, 2, 0.3f);
        Assert.Equal("Level 9 cleared", result.instruction.text);
        Assert.Equal((10, 2, 100), (GameConstants.getUnlockedRankLevel(), GameConstants.getStarsCount("RankStars", 9), GameConstants.getCoins()));
        Assert.True(result.star2.activeSelf && !result.star3.activeSelf && result.WatchWonDialogue.activeSelf);
    }

    /// <summary>The knockout screen's match 3 is against enemy 3.</summary>
    [Fact]
    public void J24_KnockoutResult()
    {
        // Match number 2 is the third match, against Fighter 3; a win pays 20 coins and advances
        // the match number to 3.
        Fight(Knockout(2));
        DefaultVersusModeAfterBattleScreen result = Result(true);
        Assert.Equal("You kick out Fighter 3", result.instruction.text);
        Assert.Equal(("20", 20, 3), (result.coinLabel.text, GameConstants.getCoins(), UFEGameConstants.getKnockoutMatchNumber()));
        Assert.True(result.nextBattleButton.activeSelf && !result.star1.transform.parent.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, "WINNER !!!", 100)]
    [InlineData(false, "KNOCKED OUT !!!", 0)]
    public void KnockoutEndsAtTheLastEnemyOrOnALoss(bool won, string summary, int coins)
    {
        // Match 7 is the last one. A win pays 100 coins and shows only the summary, with no result
        // screen. A loss keeps the result screen without a next button. Either way, the match
        // number is reset to 0.
        Fight(Knockout(7));
        DefaultVersusModeAfterBattleScreen result = Result(won);
        Assert.Equal(summary, Live("KnockoutEndSummary(Clone)").GetComponent<KnockoutSummaryManager>().descriptionLabel.text);
        Assert.Equal((coins, 0), (GameConstants.getCoins(), UFEGameConstants.getKnockoutMatchNumber()));
        Assert.Equal(won, result == null);
        Assert.False(result?.nextBattleButton.activeSelf ?? false);
    }

    [Fact]
    public void J25_OtherResultsAndButtons()
    {
        // A MultiPlayerMode win pays 150 coins, shows 3 stars and offers the main menu button.
        Fight(Versus(GameMode.MultiPlayerMode));
        DefaultVersusModeAfterBattleScreen result = Result(true);
        Assert.Equal(150, GameConstants.getCoins());
        Assert.True(result.star3.activeSelf && result.WatchWonDialogue.activeSelf && result.mainMenuButton.activeSelf);
        result.OnCollectButtonClicked();
        Assert.Equal("150", HeaderMenuListener.Share.coinsLabel.text);
        Run(3);
        Assert.False(result.WatchWonDialogue.activeSelf);
        // The video reward adds 100 to the 150 already collected.
        result.WatchVideoAdsClicked();
        Assert.Equal(("250", 250), (HeaderMenuListener.Share.coinsLabel.text, GameConstants.getCoins()));
        result.moreGames();
        result.RateUsButtonClicked();
        // Opening a URL only writes an "OpenURL:" line to the console, which the base class
        // captures in output.
        Assert.Contains("OpenURL: " + AdConstants.developerAccountLink + "\n", output.ToString());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + AdConstants.packageName, output.ToString());
    }

    [Theory]
    [InlineData(GameMode.MultiPlayerMode, false, "You Lose")]
    [InlineData(GameMode.VersusMode, true, "WeldoneFighter 1")]
    [InlineData(GameMode.VersusMode, false, "Better luck next time")]
    public void OtherModesResultTexts(GameMode mode, bool won, string text)
    {
        // The header is refreshed before the fight; in these modes, neither a win nor a loss pays
        // any coins.
        HeaderMenuListener.Share.updateCoins();
        Fight(Versus(mode));
        DefaultVersusModeAfterBattleScreen result = Result(won);
        Assert.Equal((text, 0), (result.instruction.text, GameConstants.getCoins()));
        Assert.False(result.nextBattleButton.activeSelf || result.star1.activeSelf);
    }
}
