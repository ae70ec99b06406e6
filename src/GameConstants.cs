using UnityEngine;

/// <summary>
/// Saved progress and economy: static getters/setters over PlayerPrefs with a default, plus the
/// values kept for the session only.
/// </summary>
public static class GameConstants
{
    public enum GameMode { WORLDMAP }
    public enum WorldLevelGameMode { WORLDMAP_LEVEL1, WORLDMAP_LEVEL2, WORLDMAP_LEVEL3, WORLDMAP_LEVEL4, WORLDMAP_LEVEL5 }

    // Session values.
    public static GameMode mode;
    public static WorldLevelGameMode NestedgameMode;
    public static int MapLevelNo, RankMapLevelNo, MaximumLevelPlayed, initialMaximumLevelPlayed, MaximumInfiniteLevelsPlayed;
    public static int LostMatchTutorial, Totalwins, enemyIndexUpdate, ComboNoinMultiEnimies, OppnentCombo;
    /// <summary>The three chosen combos (1 to 6); Combo1, always unlocked, until the player picks.</summary>
    public static int[] ComboNumber = { 1, 1, 1 };
    public static float PlayerStamina, playerLife, playerStamina;
    public static bool isfirstTime = true, PlayFirstTime;
    public static bool LevelUnlockButton, CharacterUnlockButton, PinUpButtonClick, StaminaAddDialog, PowerAddDialog;
    /// <summary>No replay service in this build.</summary>
    public static bool isEveryPlayVideoSupported = false;
    public static GameObject CFButtons;
    static bool versus;
    public static void SetVersus(bool value) { versus = value; }
    public static bool GetVersus() { return versus; }

    /// <summary>Price per fighter, indexed by fighter number - 1; the first is free.</summary>
    public static int[] itemPrice = { 0, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500, 500 };
    /// <summary>Price per combo, indexed by combo number 1 to 6; combo 1 is free.</summary>
    public static int[] comboPrice = { 0, 0, 50, 50, 50, 50, 50 };

    public static int getCoins() { return PlayerPrefs.GetInt("Coins", 0); }
    public static void updateCoins(int coins) { PlayerPrefs.SetInt("Coins", coins); }

    /// <summary>Fighter ids start at 27 (the first fighter, "Players/1").</summary>
    public static int getCurrentPlayer() { return PlayerPrefs.GetInt("CurrentPlayer", 27); }
    public static void saveCurrentPlayer(int player) { PlayerPrefs.SetInt("CurrentPlayer", player); }

    /// <summary>"playerName" is written by HeaderMenuListener.LockInput.</summary>
    public static string getPlayerName() { return PlayerPrefs.GetString("playerName", "You"); }
    /// <summary>"tempPlayerName" is written by the profile's OK.</summary>
    public static string getTempPlayerName() { return PlayerPrefs.GetString("tempPlayerName", getPlayerName()); }

    /// <summary>Items, combos, fighters and modes share one store keyed as the callers name them.</summary>
    public static bool isItemUnlocked(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
    public static void unlockItem(string key) { PlayerPrefs.SetInt(key, 1); }
    public static void unlockCombo(string key) { unlockItem(key); }
    public static void unlockLimitedItems() { unlockItem("Player27"); }

    /// <summary>Ads watched towards a fighter; the second one unlocks it.</summary>
    public static int getAddNumber(string key) { return PlayerPrefs.GetInt(key, 0); }
    public static void unlockItemADD(string key, int count) { PlayerPrefs.SetInt(key, count); }
    public static void unlockItem2(string key, int count) { unlockItemADD(key, count); }
    public static bool isItemUnlockedADD(string key, int player) { return getAddNumber(key) >= 1; }

    /// <summary>Unlocked levels per continent, 1 at first.</summary>
    public static int getUnlockedItems(WorldLevelGameMode continent) { return PlayerPrefs.GetInt("UnlockedItems" + continent, 1); }
    public static void setUnlockedItems(int count) { PlayerPrefs.SetInt("UnlockedItems" + NestedgameMode, count); }

    public static int getUnlockedRankLevel() { return PlayerPrefs.GetInt("UnlockedRankLevel", 1); }
    public static void setUnlockedRankLevel(int level) { PlayerPrefs.SetInt("UnlockedRankLevel", level); }

    public static int getCurrentEnemy() { return PlayerPrefs.GetInt("CurrentEnemy", 1); }
    public static void setCurrentEnemy(int enemy) { PlayerPrefs.SetInt("CurrentEnemy", enemy); }

    public static int getStarsCount(string key, int level) { return PlayerPrefs.GetInt(key + "_" + level, 0); }
    public static void SetStarsCount(string key, int level, int stars) { PlayerPrefs.SetInt(key + "_" + level, stars); }

    /// <summary>Health per fighter; the bars take 5000 as full.</summary>
    public static int getHealth(int player) { return PlayerPrefs.GetInt("Health" + player, 1000); }
    public static void setHealth(int player, float life) { PlayerPrefs.SetInt("Health" + player, (int)life); }
    /// <summary>Stamina (power) per fighter; the bars take 100 as full.</summary>
    public static float getStamina(int player) { return PlayerPrefs.GetFloat("Stamina" + player, 50f); }
    public static void setStamina(int player, float stamina) { PlayerPrefs.SetFloat("Stamina" + player, stamina); }

    /// <summary>The combo (1 to 6) chosen for slot 0 to 2; 0 = empty.</summary>
    public static int getunlockComboSelect(int slot) { return PlayerPrefs.GetInt("ComboSelect" + slot, 0); }
    public static void unlockComboSelect(int slot, int combo) { PlayerPrefs.SetInt("ComboSelect" + slot, combo); }
    /// <summary>True when a slot holds the combo the key names, e.g. "ComboSet2" for combo 2.</summary>
    public static bool isComboInSet(string key)
    {
        for (int i = 0; i < 3; i++)
            if (key == "ComboSet" + getunlockComboSelect(i)) return true;
        return false;
    }

    public static int getMaximumLevelPlayed() { return PlayerPrefs.GetInt("MaximumLevelPlayed", 0); }
    public static void saveMaximumLevelPlayed(int level) { PlayerPrefs.SetInt("MaximumLevelPlayed", level); }
    public static int getinitialMaximumLevelPlayed() { return PlayerPrefs.GetInt("initialMaximumLevelPlayed", 0); }
    public static void saveinitialMaximumLevelPlayed(int level) { PlayerPrefs.SetInt("initialMaximumLevelPlayed", level); }
    public static int getMaximumInfinteLevelPlayed() { return PlayerPrefs.GetInt("MaximumInfiniteLevelPlayed", 0); }
    public static void saveMaximumInfinteLevelPlayed(int level) { PlayerPrefs.SetInt("MaximumInfiniteLevelPlayed", level); }

    public static int getCurrentItem(string key) { return PlayerPrefs.GetInt(key, 0); }
    public static void saveCurrentItem(string key, int item) { PlayerPrefs.SetInt(key, item); }

    /// <summary>Each is true until its purchase clears it.</summary>
    public static bool shoudDisplayAds() { return PlayerPrefs.GetInt("DisplayAds_KEY", 1) == 1; }
    public static void setDisplayAds(bool show) { PlayerPrefs.SetInt("DisplayAds_KEY", show ? 1 : 0); }
    public static bool shoudDisplayUnlockAllCharBtn() { return PlayerPrefs.GetInt("UnlockAllCharBtn_KEY", 1) == 1; }
    public static bool shouldDisplayUnlockMode() { return PlayerPrefs.GetInt("UnlockModeBtn_KEY", 1) == 1; }
    public static void setDisplayUnlockMode(bool show) { PlayerPrefs.SetInt("UnlockModeBtn_KEY", show ? 1 : 0); }

    public static int GetButtonNum() { return PlayerPrefs.GetInt("ButtonNum", 0); }
}
