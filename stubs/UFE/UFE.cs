// Stands in for the Universal Fighting Engine (UFE) asset: the static UFE front, its global
// configuration and enums. It runs no fight; it records what it is told (screen, CPU flags,
// sound and music state), shows the battle GUI at StartGame, and the host ends a fight with
// EndGame, which then shows the after-battle screen.
using System;
using UnityEngine;
using CharacterInfo = CharacterInfoEditor.CharacterInfo;

public enum GameMode { VersusMode, StoryMode, KnockoutMode, MapMode, WorldMapMode, RankMode, MultiEnimies, MultiPlayerMode }

public enum PlayerNum { Player1 = 1, Player2 = 2 }

public enum AIDifficultyLevel { Normal, Hard, Hardcore, VeryHardcore, VeryVeryHardcore, Unreal }

public class AIOptions
{
    public AIDifficultyLevel selectedDifficultyLevel;
}

/// <summary>UFE's global configuration.</summary>
public class GlobalInfo
{
    public CharacterInfo player1Character;
    public CharacterInfo player2Character;
    public CharacterInfo[] characters = new CharacterInfo[0];
    public AIOptions aiOptions = new AIOptions();
    public int currentRound;
    public bool music = true;
    public bool soundfx = true;
}

public static class UFE
{
    public delegate void GameEndsHandler(CharacterInfo winner, CharacterInfo loser);
    public static event GameEndsHandler OnGameEnds;

    public static GameMode gameMode;
    public static GlobalInfo config = new GlobalInfo();

    /// <summary>The screen UFE was last told to show: "Options", "StoryModeOpening", "Battle", "VersusModeAfterBattle", "MainMenu".</summary>
    public static string currentScreen;
    public static bool player1CPU, player2CPU;
    public static bool canvasScalerEnabled = true;
    /// <summary>Stand-in only: the prefabs the host gives for the battle GUI and the after-battle screen.</summary>
    public static GameObject battleGUI, afterBattleScreen;
    static GameObject battle;
    static int battlesStarted;
    /// <summary>The music clip set by PlayMusic; it plays only while config.music is on.</summary>
    public static AudioClip currentMusic;
    public static bool isMusicPlaying;
    /// <summary>The last sound played (null after StopSounds or while sound effects are off).</summary>
    public static AudioClip lastSound;

    public static void SetCPU(int player, bool cpuToggle)
    {
        if (player == 1) player1CPU = cpuToggle;
        else if (player == 2) player2CPU = cpuToggle;
    }

    public static void SetCPU(PlayerNum player, bool cpuToggle)
    {
        SetCPU((int)player, cpuToggle);
    }

    public static void EnableCanvasScaler() { canvasScalerEnabled = true; }

    public static void DisableCanvasScaler() { canvasScalerEnabled = false; }

    /// <summary>Runs the action after that many seconds of engine time.</summary>
    public static void DelayLocalAction(Action action, float seconds)
    {
        StandIn.Schedule(seconds, action);
    }

    public static void PlayMusic(AudioClip music)
    {
        currentMusic = music;
        isMusicPlaying = config.music && music != null;
    }

    public static void PlaySound(AudioClip sound)
    {
        if (config.soundfx) lastSound = sound;
    }

    public static void StopSounds() { lastSound = null; }

    public static void SetMusic(bool on)
    {
        config.music = on;
        isMusicPlaying = on && currentMusic != null;
    }

    public static void SetSoundFX(bool on)
    {
        config.soundfx = on;
        if (!on) StopSounds();
    }

    public static void StartOptionsScreen() { currentScreen = "Options"; }

    public static void StartStoryModeOpeningScreen() { currentScreen = "StoryModeOpening"; }

    /// <summary>Starts a battle between config.player1Character and config.player2Character and
    /// shows a new battle GUI, unless the last one is still up.</summary>
    public static void StartGame()
    {
        currentScreen = "Battle";
        battlesStarted++;
        if (battle != null && battle.activeSelf) return;
        if (battle != null) UnityEngine.Object.Destroy(battle);
        if (battleGUI != null) battle = UnityEngine.Object.Instantiate(battleGUI);
    }

    /// <summary>Stand-in only: the host ends the running fight with this result. Unless a
    /// handler of OnGameEnds started another battle, the after-battle screen shows.</summary>
    public static void EndGame(CharacterInfo winner, CharacterInfo loser)
    {
        currentScreen = "VersusModeAfterBattle";
        int started = battlesStarted;
        if (OnGameEnds != null) OnGameEnds(winner, loser);
        if (battlesStarted == started && afterBattleScreen != null)
            UnityEngine.Object.Instantiate(afterBattleScreen).GetComponent<UFEScreen>().OnShow();
    }
}
