/*
 * Runs the world map menu. On Start it sets UFE and menu state, then reads the unlocked-level
 * count of each of five world map modes to lock or unlock the next continent, switch completed and
 * new badges, and show a congrats panel. Each continent opens once the one before reaches 7
 * unlocked levels. A saved "ContinentLevel" step keeps each panel from showing again and makes
 * them appear in order. Click handlers apply the same threshold, set GameConstants.NestedgameMode
 * and replace this menu's root with the levels menu prefab. Knockout mode costs 500 coins until it
 * is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using MiniJSON;

public class WorldMapListener : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the most recently awoken instance.
    /// </summary>
    public static WorldMapListener Share;
    public Image TutorialImage;
    public GameObject Canvas;
    public Image PointArrow;
    public GameObject LockEurope;
    public GameObject UnlockEurope;
    public GameObject LockAsia;
    public GameObject UnlockAsia;
    public GameObject LockAustralia;
    public GameObject UnlockAustralia;
    public GameObject LockSouthAmerica;
    public GameObject UnlockSouthAmerica;

    public GameObject NorthAmerica;
    public GameObject MainButtons;
    /// <summary>
    /// Shown by Start on reaching a continent's threshold and hidden together by CloseCongrats.
    /// </summary>
    public GameObject CongratsEurope, CongratsAsia, CongratsAustralia, CongratsSouthAmerica, CongratsNorthAmerica;
    public Image CompletedNorthAmerica, CompletedEurope, CompletedAsia, CompletedAustralia, CompletedSouthAmerica;
    public Image NewImageNorthAmerica, NewImageEurope, NewImageAsia, NewImageAustralia, NewImageSouthAmerica;

    void Awake()
    {
        Share = this;
    }
    // Use this for initialization
    void Start()
    {
        // FirstPlay 2 or 3 puts North America back under MainButtons and hides the tutorial
        // pointer. FirstPlay 1 is handled at the end of Start.
        if (PlayerPrefs.GetInt("FirstPlay") == 2 || PlayerPrefs.GetInt("FirstPlay") == 3)
        {
            NorthAmerica.transform.SetParent(MainButtons.transform); PointArrow.enabled = false; TutorialImage.enabled = false;
        }
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.WorldMapMode;
        // Player slot 0 takes the stored temporary player name.
        UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();
        UFE.EnableCanvasScaler();
        MenuManager.state = MenuManager.MenuState.WORLDMAP_MENU;
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);

        // Seven or fewer shows North America as new. At exactly 7 the next block runs too and
        // switches it to completed.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) <= 7)
        {
            CompletedNorthAmerica.enabled = false;
            NewImageNorthAmerica.enabled = true;
        }

        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) >= 7)
        {
            // Shows the panel only at exactly 7 while ContinentLevel is still 0. Saving 1 stops it
            // from showing again and is the value Europe's check below expects.
            if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) == 7 && GameConstants.getCurrentItem("ContinentLevel") == 0)
            {
                CongratsNorthAmerica.SetActive(true); GameConstants.saveCurrentItem("ContinentLevel", 1);
            }
            else
                CongratsNorthAmerica.SetActive(false);


            // Europe is playable once LEVEL1 has at least 7 unlocked. Europe's badge then switches
            // to new.
            LockEurope.SetActive(false);
            NewImageNorthAmerica.enabled = false;
            CompletedNorthAmerica.enabled = true;
            CompletedEurope.enabled = false;
            NewImageEurope.enabled = true;
            Debug.Log("europe is unlocked");
        }
        else
        {
            LockEurope.SetActive(true);
            // While locked, child index 1 of the unlock object is hidden.
            UnlockEurope.transform.GetChild(1).gameObject.SetActive(false);
            Debug.Log("europe is locked" + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
        }
        // Same pattern one step later. LEVEL2 at 7 opens Asia and needs ContinentLevel 1 before
        // moving it to 2.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2) >= 7)
        {
            if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2) == 7 && GameConstants.getCurrentItem("ContinentLevel") == 1)
            {
                CongratsEurope.SetActive(true); GameConstants.saveCurrentItem("ContinentLevel", 2);
            }
            else
                CongratsEurope.SetActive(false);

            LockAsia.SetActive(false);
            CompletedEurope.enabled = true;
            NewImageAsia.enabled = true;
            CompletedAsia.enabled = false;
            NewImageEurope.enabled = false;
        }
        else
        {
            LockAsia.SetActive(true);
            UnlockAsia.transform.GetChild(1).gameObject.SetActive(false);
        }
        // LEVEL3 opens Australia. Its congrats panel needs ContinentLevel 2.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3) >= 7)
        {
            if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3) == 7 && GameConstants.getCurrentItem("ContinentLevel") == 2)
            {
                CongratsAsia.SetActive(true); GameConstants.saveCurrentItem("ContinentLevel", 3);
            }
            else
                CongratsAsia.SetActive(false);

            LockAustralia.SetActive(false);
            CompletedAsia.enabled = true;
            NewImageAustralia.enabled = true;
            CompletedAustralia.enabled = false;
            NewImageAsia.enabled = false;
        }
        else
        {
            LockAustralia.SetActive(true);
            UnlockAustralia.transform.GetChild(1).gameObject.SetActive(false);
        }
        // LEVEL4 opens South America. Its congrats panel needs ContinentLevel 3.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4) >= 7)
        {

            if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4) == 7 && GameConstants.getCurrentItem("ContinentLevel") == 3)
            {
                CongratsAustralia.SetActive(true); GameConstants.saveCurrentItem("ContinentLevel", 4);
            }
            else
                CongratsAustralia.SetActive(false);

            LockSouthAmerica.SetActive(false);
            CompletedAustralia.enabled = true;
            NewImageSouthAmerica.enabled = true;
            CompletedSouthAmerica.enabled = false;
            NewImageAustralia.enabled = false;
        }
        else
        {
            LockSouthAmerica.SetActive(true);
            UnlockSouthAmerica.transform.GetChild(1).gameObject.SetActive(false);
        }
        // South America is the last continent, so nothing unlocks here. Only a count of exactly 7
        // marks it completed, and its panel needs ContinentLevel 4.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5) == 7)
        {
            CompletedSouthAmerica.enabled = true;
            NewImageSouthAmerica.enabled = false;
            if (GameConstants.getCurrentItem("ContinentLevel") == 4)
            {
                CongratsSouthAmerica.SetActive(true); GameConstants.saveCurrentItem("ContinentLevel", 5);
            }
        }
        // prevCoins is set to the current balance before the header refreshes its coin display.
        HeaderMenuListener.Share.prevCoins = GameConstants.getCoins();
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        // The clip is switched to BMSound before play, so the map always starts the menu music.
        BackgroundMusicController.instance.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();
        // Hides every stage object the header holds.
        for (int i = 0; i < HeaderMenuListener.Share.stages.Length; i++)
        {
            HeaderMenuListener.Share.stages[i].SetActive(false);
        }
        // A first-time player gets the tutorial image and arrow. North America moves under the
        // tutorial image, the reverse of the reparenting at the top of Start.
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true; PointArrow.enabled = true;
            NorthAmerica.transform.SetParent(TutorialImage.transform);
        }
    }


    /// <summary>
    /// Hides all five panels at once, whichever one is showing.
    /// </summary>
    public void CloseCongrats()
    {
        CongratsNorthAmerica.SetActive(false);
        CongratsEurope.SetActive(false);
        CongratsAsia.SetActive(false);
        CongratsAustralia.SetActive(false);
        CongratsSouthAmerica.SetActive(false);

    }

    /// <summary>
    /// Logs the rewarded-video request. The state is set to OnRewarded before ChangeState, and both
    /// happen only when a "UI"-tagged object exists.
    /// </summary>
    public void WatchVideoAdsClicked()
    {
        AnalyticsManager.Instance.rewarded_watch(AnalyticsManager.rewardedstate.FREE_COINS, -1, -1);
        GameObject objAdController = GameObject.FindGameObjectWithTag("UI");
        if (objAdController != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }


    /// <summary>
    /// Puts the camera back at its initial position each time this component is enabled.
    /// </summary>
    void OnEnable()
    {
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

        }
    }

    /// <summary>
    /// Sets player 1 as human and player 2 as CPU, switches to knockout mode, then loads the
    /// tournament menu and destroys this menu's whole root object.
    /// </summary>
    public void GoToCareerModeScreen()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
        Destroy(transform.root.gameObject);
    }
    public void knockoutButtonClicked()
    {
        // Once "knockoutunlock" is saved, the mode opens with no further charge.
        if (GameConstants.isItemUnlocked("knockoutunlock"))
        {
            GoToCareerModeScreen();
        }
        else
        {
            // Charges 500 coins once. For example, 650 coins leaves 150, saves the unlock and
            // refreshes the header.
            if (GameConstants.getCoins() >= 500)
            {
                GameConstants.updateCoins(GameConstants.getCoins() - 500);
                GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                GameConstants.unlockItem("knockoutunlock");
                // The alert text is a static field, assigned before the dialog prefab is created.
                AlertDialogManager.descriptionText = "500 deducted. Mode Unlocked!";
                Instantiate(Resources.Load("SubMenus/AlertDialog"));
            }
            else
            {
                AlertDialogManager.descriptionText = "Not Enough Coins. You need 500 coins to unlock this mode.";
                Instantiate(Resources.Load("SubMenus/AlertDialog"));
            }
        }
    }

    /// <summary>
    /// North America has no requirement and always opens its levels.
    /// </summary>
    public void onClickNorthAmerica()
    {
        GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1;
        Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
        Destroy(transform.root.gameObject);

    }
    public void onClickEurope()
    {
        // Same threshold Start uses to unlock Europe: LEVEL1 needs at least 7.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) >= 7)
        {
            GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2;
            Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete Mountains first";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }
    public void onClickAsia()
    {
        // Asia needs LEVEL2 at 7 or more. Otherwise an alert names the area to finish first.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2) >= 7)
        {
            GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3;
            Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete Lost City first";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }
    public void onClickAustralia()
    {
        // Australia needs LEVEL3 at 7 or more.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3) >= 7)
        {
            GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4;
            Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete Barbarians first";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }
    public void onClickSouthAmerica()
    {
        // South America needs LEVEL4 at 7 or more.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4) >= 7)
        {
            GameConstants.NestedgameMode = GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5;
            Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "Complete Vocanbes first";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }
    /// <summary>
    /// Resets the bridge state to MAIN_MENU, loads the main menu and removes this menu's root.
    /// </summary>
    public void backButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    /// <summary>
    /// Plays whatever clip the calling button passes in.
    /// </summary>
    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }
}
