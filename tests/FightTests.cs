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
    static readonly MoveInfo[] Moves = Enumerable.Range(1, 6).Select(i => new MoveInfo { name = "Combo" + i }).ToArray();

    static CharacterInfoEditor.CharacterInfo Fighter(int i) => UFE.config.characters[i];

    /// <summary>A screen that closed before the next frame (its Share stays, as in the game).</summary>
    static void Close(MonoBehaviour screen)
    {
        screen.gameObject.SetActive(false);
        Object.Destroy(screen.gameObject);
    }

    /// <summary>The versus screen as the combo selection's Done opens it (the closed combo screen keeps its moves).</summary>
    static VersusMenuListener Versus(GameMode mode)
    {
        UFE.gameMode = mode;
        Close(Open<ComboSelectionMenuListener>(c => c.PlayerMoves = Moves));
        return Open<VersusMenuListener>();
    }

    /// <summary>A career level picked on the level map (which closed), then its versus screen.</summary>
    static VersusMenuListener Career(Continent continent, int level)
    {
        GameConstants.NestedgameMode = continent;
        GameConstants.MapLevelNo = level;
        Close(Open<LevelsMenuListener>(l => l.CurrentbuttonClicked = level));
        return Versus(GameMode.MapMode);
    }

    /// <summary>The Fight button: the warm-up starts the fight through UFEBridgeScript.fightMenuCalled.</summary>
    static void Fight(VersusMenuListener versus)
    {
        Prefab<WarmUpPlayersMenuListener>("SubMenus/WarmUpPlayersMenu");
        versus.nextMatchButtonClicked();
        Run();
    }

    /// <summary>The fight's HUD: won rounds (bar), player 1's life bar, the victories and 20 widgets.</summary>
    static DefaultBattleGUI Hud(int bar = 2, float life = 1)
    {
        return Open<DefaultBattleGUI>(g =>
        {
            g.tag = "HUD";
            for (int i = 0; i < 20; i++) new GameObject("Widget" + i).transform.SetParent(g.transform);
            g.bar = bar;
            g.player1GUI.lifeBar = new GameObject("Life").AddComponent<Image>();
            g.player1GUI.lifeBar.fillAmount = life;
        });
    }

    /// <summary>UFE ends the fight, then shows the result screen as its prefab would; 4 s pass.</summary>
    static DefaultVersusModeAfterBattleScreen Result(bool won, int bar = 2, float life = 1)
    {
        Hud(bar, life);
        CharacterInfoEditor.CharacterInfo me = UFE.config.player1Character, enemy = UFE.config.player2Character;
        UFE.EndGame(won ? me : enemy, won ? enemy : me);
        DefaultVersusModeAfterBattleScreen screen = Open<DefaultVersusModeAfterBattleScreen>(s =>
        {
            GameObject title = new GameObject("Title"), stars = new GameObject("Stars");
            title.transform.SetParent(s.transform);
            stars.transform.SetParent(s.transform);
            new GameObject("Badge").transform.SetParent(title.transform);
            s.instruction.transform.SetParent(title.transform);
            foreach (GameObject star in new[] { s.star1, s.star2, s.star3 }) star.transform.SetParent(stars.transform);
            foreach (GameObject coins in s.CoinsImage)
                foreach (string part in new[] { "Shown", "Hidden" }) new GameObject(part).transform.SetParent(coins.transform);
        }, 3);
        Run(4);
        return screen;
    }

    [Fact]
    public void J18_VersusScreen()
    {
        VersusMenuListener versus = Career(Continent.WORLDMAP_LEVEL2, 3);
        Run(6);
        Assert.Equal(9, versus.levelNumber);
        Assert.Equal("You", versus.player1Name.text);
        Assert.Equal("Fighter 2", versus.player2Name.text);
        Assert.Equal("Fighter2(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        Assert.Equal("Player1(Clone)", GameObject.FindGameObjectWithTag("Player1").name);
        Assert.Equal(new[] { "20%", "50%", "12%", "8%" }, new[] { versus.PlayerHealthPercentage, versus.PlayerPercentage, versus.OpponentHealthPercentage, versus.OpponentPercentage }.Select(t => t.text));
        Assert.Same(Moves[1], Fighter(2).moves[0].attackMoves[4]);
        Assert.Same(Moves[0], Fighter(27).moves[0].attackMoves[7]);
        Assert.True(versus.TutorialImage.enabled);
        Assert.Equal("Why don't you upgrade your Health and power?", versus.TutorialMessage.text);
        versus.OnSkipLostTutorial();
        Assert.False(versus.TutorialImage.enabled || versus.SkipButton.activeSelf);
    }

    [Fact]
    public void J19_BuyHealthAndPower()
    {
        GameConstants.updateCoins(250);
        Prefab<AlertDialogManager>("SubMenus/AlertDialog");
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        versus.addHealth();
        Assert.Equal("Health Increased! 100 coins deducted.", Object.FindObjectOfType<AlertDialogManager>().descriptionLabel.text);
        versus.AddStamina();
        Assert.Equal("Power Increased! 100 coins deducted.", Object.FindObjectsOfType<AlertDialogManager>().Last().descriptionLabel.text);
        Assert.Equal((1150, 1150f, 60f), (GameConstants.getHealth(27), UFE.config.player1Character.lifePoints, GameConstants.getStamina(27)));
        Assert.Equal(("23%", "60%"), (versus.PlayerHealthPercentage.text, versus.PlayerPercentage.text));
        Assert.Equal(50, GameConstants.getCoins());
        Assert.Equal("50", HeaderMenuListener.Share.coinsLabel.text);
    }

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
        Versus(GameMode.VersusMode).SendMessage(buy);
        Run();
        Assert.Equal((health, power, coins), (GameConstants.getHealth(27), GameConstants.getStamina(27), GameConstants.getCoins()));
        Assert.Null(Live("AlertDialog(Clone)"));
    }

    [Fact]
    public void J20_ToTheFight()
    {
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        foreach (string click in new[] { "changeEnemyIndexDown", "changeEnemyIndexDown", "changeEnemyIndexUp" })
        {
            Assert.Equal(click == "changeEnemyIndexUp", versus.player2Name.text == "Fighter 38");
            versus.SendMessage(click);
            Run(0.1f);
        }
        Assert.Equal("Fighter 0", versus.player2Name.text);
        Assert.Equal("Fighter0(Clone)", GameObject.FindGameObjectWithTag("Player2").name);
        Fight(versus);
        Assert.Equal("Battle", UFE.currentScreen);
        Assert.Equal((Fighter(27), Fighter(0)), (UFE.config.player1Character, UFE.config.player2Character));
        Assert.Equal(2, PlayerPrefs.GetInt("FirstPlay"));
        Assert.False(BannerView.live.Last().isVisible);
        Assert.False(UFEBridgeScript.instance.HeaderMenu.activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Player1") ?? GameObject.FindGameObjectWithTag("Player2") ?? Live("WarmUpPlayersMenu(Clone)") ?? Live("VersusMenuListener"));
    }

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

    [Theory]
    [InlineData(GameMode.MapMode, 0, 7, 27, 5, 780, 240)]
    [InlineData(GameMode.MapMode, 0, 2, 27, 1, 580, 140)]
    [InlineData(GameMode.MapMode, 0, 2, 28, 2, 580, 140)]
    [InlineData(GameMode.MapMode, 4, 4, 27, 5, 660, 180)]
    [InlineData(GameMode.RankMode, 0, 25, 27, 3, 1000, 100)]
    [InlineData(GameMode.KnockoutMode, 0, 2, 27, 8, 800, 100)]
    [InlineData(GameMode.VersusMode, 0, 9, 27, 1, 1000, 100)]
    public void OpponentAndItsLifeAndGaugeByModeAndLevel(GameMode mode, int continent, int level, int player, int enemy, int life, int gauge)
    {
        GameConstants.saveCurrentPlayer(player);
        GameConstants.RankMapLevelNo = level;
        UFEGameConstants.setKnockoutMatchNumber(level);
        UFEBridgeScript.instance.enemyIndex = 8;
        VersusMenuListener versus = mode == GameMode.MapMode ? Career((Continent)continent, level) : Versus(mode);
        Assert.Equal("Fighter " + enemy, versus.player2Name.text);
        Assert.Equal((life, gauge), ((int)Fighter(enemy).lifePoints, (int)Fighter(enemy).maxGaugePoints));
        Assert.Equal((life / 5000f, gauge / 2000f), (versus.enemyHealth.fillAmount, versus.enemyGauge.fillAmount));
    }

    [Theory]
    [InlineData(2, false)]
    [InlineData(3, true)]
    public void LossHintEveryThirdCount(int count, bool shown)
    {
        GameConstants.LostMatchTutorial = count;
        VersusMenuListener versus = Versus(GameMode.VersusMode);
        Run(2);
        Assert.Equal(shown, versus.TutorialImage.enabled && versus.SkipButton.activeSelf);
        Assert.Equal(shown ? "Opponent giving tough time?" : " ", versus.TutorialMessage.text);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(0, false)]
    public void J21_InfiniteBattleRound(int winsBefore, bool adBreak)
    {
        UFE.gameMode = GameMode.MultiEnimies;
        Close(Open<ComboSelectionMenuListener>(c => c.PlayerMoves = Moves));
        (GameConstants.ComboNoinMultiEnimies, GameConstants.Totalwins, UFEBridgeScript.instance.enemyIndex) = (3, winsBefore, 2);
        (UFE.config.player1Character, UFE.config.player2Character) = (Fighter(27), Fighter(2));
        GameObject model = new GameObject("Fighter2"), controls = new GameObject("Controls") { tag = "GameController" };
        model.AddComponent<Animator>();
        StandIn.SetAsset("Players/Fighter2", model);
        Prefab<MiniWarmUpMenuListener>("SubMenus/MiniWarmUpMenu");
        DefaultBattleGUI hud = Hud();
        UFE.EndGame(Fighter(27), Fighter(2));
        UFEBridgeScript.instance.fightMenuCalled();
        Run(1);
        MiniWarmUpMenuListener round = Object.FindObjectOfType<MiniWarmUpMenuListener>();
        Assert.False(controls.activeSelf || hud.victories.activeSelf || round.ResumeButton.activeSelf);
        Assert.True(round.Player.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Entry"));
        Assert.Same(Moves[2], Fighter(2).moves[0].attackMoves[4]);
        Run(3.5f);
        Assert.Equal(adBreak, round != null && round.ResumeButton.activeSelf && Time.timeScale == 0);
        Assert.Equal(adBreak ? 1 : 0, InterstitialAd.shownCount);
        if (adBreak)
            round.ResumePlay();
        Run();
        Assert.Equal(1, Time.timeScale);
        Assert.True(controls.activeSelf && hud.victories.activeSelf);
        Assert.Null(Live("MiniWarmUpMenu(Clone)") ?? Live("Fighter2(Clone)"));
    }

    [Fact]
    public void J22_CareerResult()
    {
        VersusMenuListener versus = Career(Continent.WORLDMAP_LEVEL1, 4);
        GameConstants.setUnlockedItems(4);
        Fight(versus);
        DefaultVersusModeAfterBattleScreen result = Result(true);
        Assert.Equal("Level 4 cleared", result.instruction.text);
        Assert.Equal(5, GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1));
        Assert.True(result.star3.activeSelf && result.nextBattleButton.activeSelf && result.WatchWonDialogue.activeSelf);
        Assert.Equal(3, GameConstants.getStarsCount("StarsWORLDMAP_LEVEL1", 4));
        Assert.Equal(("150", 150), (result.coinLabel.text, GameConstants.getCoins()));
        Assert.Equal("Cash earned", result.Congrats.text);
    }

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
        GameObject coins = result.CoinsImage[stars - 1];
        Assert.True(coins.transform.GetChild(0).gameObject.activeSelf && !coins.transform.GetChild(1).gameObject.activeSelf);
    }

    [Theory]
    [InlineData(Continent.WORLDMAP_LEVEL1, 7, 7, "Congratulations! You have completed the North America.")]
    [InlineData(Continent.WORLDMAP_LEVEL2, 3, 8, "Cash earned")]
    [InlineData(Continent.WORLDMAP_LEVEL3, 7, 8, "Congratulations! You have completed the Asia.")]
    public void ContinentCongratulationOnlyForTheContinentPlayed(Continent continent, int level, int northAmericaUnlocked, string text)
    {
        PlayerPrefs.SetInt("UnlockedItemsWORLDMAP_LEVEL1", northAmericaUnlocked);
        VersusMenuListener versus = Career(continent, level);
        GameConstants.setUnlockedItems(level);
        Fight(versus);
        Assert.Equal(text, Result(true).Congrats.text);
    }

    [Theory]
    [InlineData(GameMode.MapMode, "Level 4 failed", 1)]
    [InlineData(GameMode.RankMode, "Level 9 failed", 0)]
    public void LossShowsFailedAndRetry(GameMode mode, string text, int lostCount)
    {
        GameConstants.RankMapLevelNo = 9;
        Fight(mode == GameMode.MapMode ? Career(Continent.WORLDMAP_LEVEL1, 4) : Versus(mode));
        DefaultVersusModeAfterBattleScreen result = Result(false);
        Assert.Equal((text, "0", 0), (result.instruction.text, result.coinLabel.text, GameConstants.getCoins()));
        Assert.True(result.repeatBattleButton.activeSelf && !result.nextBattleButton.activeSelf && !result.star1.activeSelf);
        Assert.Equal((1, 1, lostCount), (GameConstants.getUnlockedItems(Continent.WORLDMAP_LEVEL1), GameConstants.getUnlockedRankLevel(), GameConstants.LostMatchTutorial));
    }

    [Fact]
    public void J23_RankResult()
    {
        (GameConstants.MapLevelNo, GameConstants.RankMapLevelNo) = (4, 9);
        GameConstants.setUnlockedRankLevel(9);
        Fight(Versus(GameMode.RankMode));
        DefaultVersusModeAfterBattleScreen result = Result(true, 2, 0.3f);
        Assert.Equal("Level 9 cleared", result.instruction.text);
        Assert.Equal((10, 2, 100), (GameConstants.getUnlockedRankLevel(), GameConstants.getStarsCount("RankStars", 9), GameConstants.getCoins()));
        Assert.True(result.star2.activeSelf && !result.star3.activeSelf && result.WatchWonDialogue.activeSelf);
    }

    [Fact]
    public void J24_KnockoutResult()
    {
        UFEGameConstants.setKnockoutMatchNumber(2);
        UFEBridgeScript.instance.enemyIndex = 3;
        Fight(Versus(GameMode.KnockoutMode));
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
        UFEGameConstants.setKnockoutMatchNumber(7);
        UFEBridgeScript.instance.enemyIndex = 8;
        Prefab<KnockoutSummaryManager>("SubMenus/KnockoutEndSummary");
        Fight(Versus(GameMode.KnockoutMode));
        DefaultVersusModeAfterBattleScreen result = Result(won);
        Assert.Equal(summary, Live("KnockoutEndSummary(Clone)").GetComponent<KnockoutSummaryManager>().descriptionLabel.text);
        Assert.Equal((coins, 0), (GameConstants.getCoins(), UFEGameConstants.getKnockoutMatchNumber()));
        Assert.Equal(won, result == null);
        Assert.False(result?.nextBattleButton.activeSelf ?? false);
    }

    [Fact]
    public void J25_OtherResultsAndButtons()
    {
        Fight(Versus(GameMode.MultiPlayerMode));
        DefaultVersusModeAfterBattleScreen result = Result(true);
        Assert.Equal(150, GameConstants.getCoins());
        Assert.True(result.star3.activeSelf && result.WatchWonDialogue.activeSelf && result.mainMenuButton.activeSelf);
        result.OnCollectButtonClicked();
        Assert.Equal("150", HeaderMenuListener.Share.coinsLabel.text);
        Run(3);
        Assert.False(result.WatchWonDialogue.activeSelf);
        result.WatchVideoAdsClicked();
        Assert.Equal(("250", 250), (HeaderMenuListener.Share.coinsLabel.text, GameConstants.getCoins()));
        result.moreGames();
        result.RateUsButtonClicked();
        Assert.Contains("OpenURL: " + AdConstants.developerAccountLink + "\n", output.ToString());
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + AdConstants.packageName, output.ToString());
    }

    [Theory]
    [InlineData(GameMode.MultiPlayerMode, false, "You Lose")]
    [InlineData(GameMode.VersusMode, true, "WeldoneFighter 1")]
    [InlineData(GameMode.VersusMode, false, "Better luck next time")]
    public void OtherModesResultTexts(GameMode mode, bool won, string text)
    {
        HeaderMenuListener.Share.updateCoins();
        Fight(Versus(mode));
        DefaultVersusModeAfterBattleScreen result = Result(won);
        Assert.Equal((text, 0), (result.instruction.text, GameConstants.getCoins()));
        Assert.False(result.nextBattleButton.activeSelf || result.star1.activeSelf);
    }
}
