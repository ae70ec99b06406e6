/*
 * Drives the game-mode selection menu. Awake publishes the instance through the static Share
 * field. Start resets global menu state to versus mode, shows the header, and removes lock
 * overlays based on saved progress before starting background music. Button handlers set
 * UFE.gameMode and the CPU flags, instantiate the next menu prefab from Resources, and destroy
 * this menu's root object. Knockout unlocks through a saved flag or 500 coins, infinite battle
 * unlocks after 7 first-world levels, and both locks are dropped when shouldDisplayUnlockMode
 * returns false.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeListener : MonoBehaviour
{

	public Material bg,ground;

    /// <summary>
    /// Static handle to the most recently awakened instance.
    /// </summary>
    public static GameModeListener Share;
    public GameObject Canvas;
    public Image TutorialImage;
    public Image PointArrow;




    /// <summary>
    /// Lock overlays drawn over the knockout and infinite-battle buttons.
    /// </summary>
    public GameObject KnockoutDiasableImg;
    public GameObject InfiniteDiasableImg;
    public GameObject RankModeButton;
    public GameObject unlockModesBtn;


    

    void Awake()
    {
        
        Share = this;

    }

    void Start()
    {

        // When the saved FirstPlay value is 3, the rank button is moved under Canvas and the
        // tutorial image and arrow are hidden.
        if (PlayerPrefs.GetInt("FirstPlay") == 3)
        {
                RankModeButton.transform.SetParent(Canvas.transform);
                
                TutorialImage.enabled = false;
			    PointArrow.enabled = false;
            
        }


        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        UFE.gameMode = GameMode.VersusMode;
        // Slot 0 takes the stored temporary player name before any mode is chosen.
        UFE.config.characters [0].characterName = GameConstants.getTempPlayerName();
        UFE.EnableCanvasScaler();
        MenuManager.state = MenuManager.MenuState.GAMEMODE_MENU;


        UFEBridgeScript.instance.HeaderMenu.SetActive (true);

        if (GameConstants.isItemUnlocked("knockoutunlock"))
        {
            KnockoutDiasableImg.SetActive(false);
        }

        // Infinite battle opens once at least 7 first-world levels are unlocked, the same test
        // multiEnemiesButtonClicked uses.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) >= 7)
        {
            InfiniteDiasableImg.SetActive(false);
        }



        

        if (GameObject.FindGameObjectWithTag ("Header") != null) {

            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }




        // When unlocks are not being offered, every mode is shown as open and the unlock button is
        // hidden.
        if (!GameConstants.shouldDisplayUnlockMode())
        {
            unlockModesBtn.SetActive(false);
            KnockoutDiasableImg.SetActive(false);
            InfiniteDiasableImg.SetActive(false);
            
            

        }


        // The clip is assigned before play so the menu track is the one that starts.
        BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();

    }

	public void WatchVideoAdsClicked (){
		GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.FREE_COINS ,-1,-1);
		GameObject UI = GameObject.FindGameObjectWithTag ("UI");
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
	}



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
    /// Makes player 1 human and player 2 the CPU, switches to knockout mode, opens the tournament
    /// menu, and destroys this menu's whole root hierarchy.
    /// </summary>
    public void GoToCareerModeScreen()
    {
        
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);
        UFE.gameMode = GameMode.KnockoutMode;


        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));

        Destroy(transform.root.gameObject);
    }



    /// <summary>
    /// Opens knockout if the saved flag is set. Otherwise it spends 500 coins to unlock it. For
    /// example, 650 coins become 150, the flag is saved and the overlay is hidden, but the mode is
    /// not entered on this tap. With fewer than 500 coins, only an alert is shown.
    /// </summary>
    public void knockoutButtonClicked()
    {
         if (GameConstants.isItemUnlocked("knockoutunlock"))
        {
            GoToCareerModeScreen();
        }
        else if (GameConstants.getCoins() >= 500)
        {
            GameConstants.updateCoins(GameConstants.getCoins() -500);
            GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
            GameConstants.unlockItem("knockoutunlock");
            AlertDialogManager.descriptionText = "500 deducted. Mode Unlocked!";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
            KnockoutDiasableImg.SetActive(false);
        }
        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins. You need 500 coins to unlock this mode."; ;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }


    public void multiEnemiesButtonClicked()
    {
        // Either 7 first-world levels or a hidden unlock offer allows entry.
        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)>=7 || !GameConstants.shouldDisplayUnlockMode())
        {
            UFE.gameMode = GameMode.MultiEnimies;
            Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
            Destroy(transform.root.gameObject);
        }
        else
        {
            AlertDialogManager.descriptionText = "you have to first complete 7 Fights to unlock infinitie battle"; ;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    public void backButtonClicked()
    {
        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
    }

    public void RankModeSelection()
    {
        UFE.SetCPU(1, false);
        UFE.SetCPU(2, true);

        Instantiate(Resources.Load("Menus/RankLevelMenu"));
        Destroy(transform.root.gameObject);
    }

    public void ButtonSound(AudioClip ButtonSound)
    {
    }

    

    /// <summary>
    /// Persists only the knockout flag. The infinite-battle overlay is hidden on this instance
    /// only, and Start re-derives it from world progress next time.
    /// </summary>
    public void UnlockAllModes()
    {
        unlockModesBtn.SetActive(false);
        GameConstants.unlockItem("knockoutunlock");
        KnockoutDiasableImg.SetActive(false);
        InfiniteDiasableImg.SetActive(false);
        AlertDialogManager.descriptionText = "You Unlocked All Modes";
        Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }



    /// <summary>
    /// IAP Implementations
    /// </summary>
    public void UnlockAllModes2()
    {
            IAPGameConstants.IAP_UnlockModes();
    }
}
