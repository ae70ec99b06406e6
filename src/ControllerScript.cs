using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sound, rating and scene helpers, and the teams of the tournament tools.
/// </summary>
public static class ControllerScript
{
    public static string team1;
    public static int team2;
    public static bool isTorunament;

    /// <summary>Reads the "sliderValue" that MainMenuListener saves; absent counts as on.</summary>
    public static bool isSoundOn()
    {
        return PlayerPrefs.GetString("sliderValue", "true") == "true";
    }

    public static void toggleSoundOnOff(bool on)
    {
        if (on)
            BackgroundMusicController.instance.play();
        else
            BackgroundMusicController.instance.stop();
    }

    public static bool hasUserRatedApp()
    {
        return PlayerPrefs.GetInt("UserRatedApp", 0) == 1;
    }

    public static void userHasRatedApp()
    {
        PlayerPrefs.SetInt("UserRatedApp", 1);
    }

    /// <summary>Reloads the active scene, which opens on its main menu.</summary>
    public static void LoadMainMenuScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>The names of the roster in UFE.config.characters.</summary>
    public static string[] getArrayOfTeams()
    {
        string[] teams = new string[UFE.config.characters.Length];
        for (int i = 0; i < teams.Length; i++)
            teams[i] = UFE.config.characters[i].characterName;
        return teams;
    }
}
