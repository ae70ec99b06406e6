/*
 * Covers the crowd sprite-sheet animator, the death sound gated by the saved sliderValue
 * preference, the bridge between an InputRig and the fighting-game input calls, the sliding
 * more-games menu that pauses time, and static tournament bookkeeping. Each test builds its
 * objects with Open or new GameObject, advances simulated time with Run, and then checks
 * materials, audio one-shots, transforms, Time.timeScale or static fields.
 */
using System.Linq;
using ControlFreak2;
using UnityEngine;
using Xunit;

/// <summary>J38–J41: fight effects, the touch-controls bridge, helpers and tournament tools.</summary>
public class HelpersTests : GameTest
{
    [Fact]
    public void J38_CrowdSpriteSheetScrollsAndRestarts()
    {
        Material sheet = new Material();
        // A 4 by 2 grid gives each tile a scale of 1/4 by 1/2. At 10 frames per second, 0.56 s is
        // about five frames in, and the expected offset for that point is (0.25, 0).
        Open<UVScrollForCrowd>(c => { c.spriteSheetMaterial = sheet; c.spriteCount = 8; c.uvAnimationTileX = 4; c.uvAnimationTileY = 2; c.framesPerSecond = 10; });
        Run(0.56f);
        Assert.Equal((0.25f, 0f), (sheet.GetTextureOffset("_MainTex").x, sheet.GetTextureOffset("_MainTex").y));
        Assert.Equal((0.25f, 0.5f), (sheet.GetTextureScale("_MainTex").x, sheet.GetTextureScale("_MainTex").y));
        // Another 0.3 s brings the total to 0.86 s, past all eight frames. The cycle wraps, and
        // the expected offset returns to the first column at (0, 0.5).
        Run(0.3f);
        Assert.Equal((0f, 0.5f), (sheet.GetTextureOffset("_MainTex").x, sheet.GetTextureOffset("_MainTex").y));
    }

    [Theory]
    [InlineData("true", 1)]
    [InlineData("false", 0)]
    public void DeathSoundPlaysOneClipWhenSoundIsOn(string sound, int plays)
    {
        PlayerPrefs.SetString("sliderValue", sound);
        // The AudioSource is added in the setup callback, and the assertions read its recorded
        // one-shots.
        SoundEffectManager effects = Open<SoundEffectManager>(s => s.gameObject.AddComponent<AudioSource>(), 3);
        Run();
        effects.playPlayerDeathSound();
        AudioSource source = effects.GetComponent<AudioSource>();
        Assert.Equal(plays, source.oneShots.Count);
        // Any clip played must belong to the manager's deathSoundClip collection, so with sound
        // on, one of those clips plays once.
        Assert.All(source.oneShots, clip => Assert.Contains(clip, effects.deathSoundClip));
    }

    [Fact]
    public void J39_TouchControlsBridge()
    {
        GameObject controls = new GameObject("Controls");
        InputRig rig = new GameObject("Rig").AddComponent<InputRig>();
        rig.transform.SetParent(controls.transform);
        UFEBridge bridge = controls.AddComponent<UFEBridge>();
        bridge.Init();
        rig.SetAxis("Horizontal", -1f);
        rig.SetButton("Button1", true);
        // Values set on the rig come back through the bridge unchanged, for both the smoothed and
        // the raw axis.
        Assert.Equal((-1f, -1f, true), (bridge.GetAxis("Horizontal"), bridge.GetAxisRaw("Horizontal"), bridge.GetButton("Button1")));
        // After the call with (false, true), the rig must report its touch controls as hidden
        // manually.
        bridge.ShowBattleControls(false, true);
        Assert.True(rig.AreTouchControlsHiddenManually());
        // Clearing the active rig first shows that showing the controls again also makes this rig
        // CF2Input.activeRig.
        CF2Input.activeRig = null;
        bridge.ShowBattleControls(true, false);
        Assert.False(rig.AreTouchControlsHiddenManually());
        Assert.Same(rig, CF2Input.activeRig);
    }

    [Fact]
    public void J40_MoreGamesSlidingMenu()
    {
        MoreGamesSlidingMenuManager menu = Open<MoreGamesSlidingMenuManager>();
        Run();
        // While closed, the sliding background sits at local x -334.9.
        Assert.Equal(-334.9f, menu.slidingBackground.transform.localPosition.x);
        // Opening sets timeScale to 0 and shows the transparent backdrop at once. The buttons stay
        // hidden until a later Run finishes the slide at x 28.18.
        menu.knobArrowButtonClicked();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(menu.transparentBackgroudImage.activeSelf && !menu.facebookButton.activeSelf);
        Run();
        Assert.Equal(28.18f, menu.slidingBackground.transform.localPosition.x);
        Assert.True(menu.facebookButton.activeSelf && menu.rateUsButton.activeSelf);
        menu.rateusButtonClicked();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output.ToString());
        // A second click closes the menu, restores timeScale to 1 and hides the backdrop and both
        // buttons.
        menu.knobArrowButtonClicked();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(menu.transparentBackgroudImage.activeSelf || menu.facebookButton.activeSelf || menu.rateUsButton.activeSelf);
    }

    [Fact]
    public void J41_TournamentTools()
    {
        ControllerScript.team1 = "Fighter 4";
        GameModeManager.tournamentRandomTeamSelection();
        // The collection is non-generic, so Cast is needed before ToArray.
        string[] teams = GameModeManager.tornamentPlayingTeams.Cast<string>().ToArray();
        Assert.Equal(4, teams.Distinct().Count());
        // Substring(8) drops the "Fighter " prefix, leaving the fighter number, which must be 0 to
        // 8.
        Assert.All(teams, team => Assert.InRange(int.Parse(team.Substring(8)), 0, 8));
        Assert.DoesNotContain("Fighter 4", teams);
        // The last match index, tournamentTotalMatches - 1, is titled "Final".
        Assert.Equal("Final", GameModeManager.tournamentMatchTitle(GameModeManager.tournamentTotalMatches - 1));
        Assert.InRange(int.Parse(GameModeManager.tournamentTeamsSkillLevelPercentage(2).TrimEnd('%')), 80, 88);
        GameModeManager.tournamentMatchNumber = 2;
        // Reset empties the playing teams and sets the match number back to 0, whatever value was
        // set before.
        GameModeManager.tournamentQuitAndResetStaticVariables();
        Assert.Empty(GameModeManager.tornamentPlayingTeams);
        Assert.Equal(0, GameModeManager.tournamentMatchNumber);
        // With the tournament flag set, adding the manager picks an opponent in 0 to 8, never
        // fighter 4, which is the player's team.
        ControllerScript.isTorunament = true;
        new GameObject("Tournament").AddComponent<TorunametManagerScript>();
        Assert.InRange(ControllerScript.team2, 0, 8);
        Assert.NotEqual(4, ControllerScript.team2);
    }
}
