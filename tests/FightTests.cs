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
}
