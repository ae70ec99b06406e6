/*
 * Sets up the main menu. On Start it seeds the "FirstPlay" and "sliderValue" preferences, sets the
 * tutorial pointers for the current tutorial stage and sets menu and game mode state. It then
 * spawns the current player model in its menu idle animation, refreshes header coins and the
 * banner ad, and hides header stages. Most button handlers load a menu prefab from Resources and
 * destroy this menu's root, while others open web pages, purchases or rewarded ads. Multiplayer
 * entry first requests a web page in a coroutine. Only on success, with at least two levels of the
 * first world map unlocked and 50 coins, does it open combo selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {

	public GameObject Player;
	public GameObject PlayerPostion;

    public GameObject DisableAdButton;
    public GameObject RestorePurchases;
	public Toggle musicToggle;

    public Material bg;
    public Material ground;
    public static MainMenuListener Share;

    public GameObject SettingPanel;
    public GameObject loadingBar;


    public Image TutorialImage;
    public GameObject PlayButton;
    public GameObject TournamentButton;
    public GameObject Canvas;
    public Image PointArrow;
    public Image PointArrow1;

    public Slider slider;
    private bool siderValue = true;

    public  MainMenuListener()
    {

    }

	void Awake()
	{
		Share = this;
	}

	void Start () 
	{
        // A missing key means a first run, so the stage is set to 1 and the tutorial branch near
        // the end of Start runs. Stage 2 hides the pointer and image; stage 3 also moves the
        // tournament button back under MainButtons.
        if (!PlayerPrefs.HasKey("FirstPlay")) PlayerPrefs.SetInt("FirstPlay", 1);
        if(PlayerPrefs.GetInt("FirstPlay") == 2)
        {
            PointArrow.enabled = false;
            TutorialImage.enabled = false;
        }
        else if(PlayerPrefs.GetInt("FirstPlay") == 3)
        {
            TournamentButton.transform.SetParent(MainButtons.transform);
            PointArrow1.enabled = false;
            PointArrow.enabled = false;
            TutorialImage.enabled = false;
        }

        // Sound state is stored as the strings "true" or "false" and mapped to slider 1 or 0;
        // SoundOnOff writes the same strings.
        if (!PlayerPrefs.HasKey("sliderValue"))
        {
            PlayerPrefs.SetString("sliderValue", "true");
        }

        if (PlayerPrefs.GetString("sliderValue", "true") == "true")
        {
            slider.value = 1;
        }
        else
        {
            slider.value = 0;
        }

        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAIN_MENU;
		UFE.gameMode = GameMode.VersusMode;
		UFE.config.characters[0].characterName = GameConstants.getTempPlayerName();
		UFE.EnableCanvasScaler();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MenuManager.subState = MenuManager.SubMenuState.MAIN_MENU;
        SettingPanel.SetActive(false);
		UFEBridgeScript.instance.HeaderMenu.SetActive(true);
		if (musicToggle != null) {
			musicToggle.isOn = UFE.config.music;
		}

        GameObject uiController = GameObject.FindGameObjectWithTag("UI");
		if (uiController != null) {
			// On the first time the ad controller's state is left unchanged.
			if(GameConstants.isfirstTime){

			}
			else{
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
			}

		}

        HeaderMenuListener.Share.prevCoins = GameConstants.getCoins();
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }

        // The stored player value is offset by 26; for example, 27 loads the prefab "Players/1".
        int playerNumber = GameConstants.getCurrentPlayer() - 26;

        Player = Instantiate(Resources.Load("Players/" + playerNumber)) as GameObject;
        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0f, 0f, 0f);
        // The model gets a large fixed scale and a 180-degree turn about Y. It also gets the
        // shared Karatte controller so the "Menuidle" state exists to play.
        Player.transform.localScale = new Vector3(1800f, 1800f, 1800f);
        Animator animator = Player.GetComponent<Animator>();
        animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;

        Player.transform.localRotation = Quaternion.Euler(0, 180, 0);
        animator.Play("Menuidle");

        if (GameObject.FindGameObjectWithTag("UI"))
        {
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ShowBannerAd();
        }

        BackgroundMusicController.instance.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();

		// The button is hidden when GameConstants reports that ads should not be shown.
		if (!GameConstants.shoudDisplayAds()){
            DisableAdButton.SetActive(false);
        }

		for(int i = 0; i < HeaderMenuListener.Share.stages.Length; i ++)
		{
			HeaderMenuListener.Share.stages[i].SetActive(false);
		}


        // Tutorial stage 1 re-parents the play button under the tutorial image so it sits inside
        // the overlay.
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true;
            PointArrow.enabled = true;
            PointArrow1.enabled = false;
            PlayButton.transform.SetParent(TutorialImage.transform);
        }

        loadingBar.SetActive(false);
    }

    /// <summary>
    /// Runs on each enable, before Start on the first one.
    /// </summary>
    void OnEnable()
    {
        UFEBridgeScript.instance.setCameraToInitialPosition();
    }
    // Update is called once per frame
    void Update () 
	{
	
	}

	/// <summary>
	/// The passed value is ignored. Slider value 1 turns sound effects, music and controller sound
	/// on, and any other value turns them off. The choice is saved for Start to restore.
	/// </summary>
	public void SoundOnOff(bool Enalble)
	{
        if (slider.value == 1)
        {
            Enalble = true;
            PlayerPrefs.SetString("sliderValue", "true");
        }
        else
        {
            Enalble = false;
            PlayerPrefs.SetString("sliderValue", "false");
        }

		UFE.SetSoundFX(Enalble);
		UFE.SetMusic(Enalble);
		ControllerScript.toggleSoundOnOff(Enalble);
	}

    public void exitButton() {
		Application.Quit();
	}

	public void quickStartButtonClicked()
	{
        // The world map mode is set with player 1 human and player 2 CPU before the world map menu
        // replaces this one.
        StartCoroutine(delay ());
		UFEBridgeScript.state = UFEBridgeScript.MenuState.WORLDMAP_MENU;
		GameConstants.mode = GameConstants.GameMode.WORLDMAP;
	    UFE.gameMode = GameMode.WorldMapMode;
	    UFE.SetCPU(1, false);
		UFE.SetCPU(2, true);
		Debug.Log ("///////////////2");
		Instantiate(Resources.Load("Menus/WorldMapMenu"));
		Destroy(transform.root.gameObject);		
	}

	public void editPlayerButtonClicked()
	{
        // A prefab reference held by BackgroundMusicController is preferred; otherwise the prefab
        // is loaded from Resources.
        if (BackgroundMusicController.instance.PlayerProfileMenu != null)
        {
            Instantiate(BackgroundMusicController.instance.PlayerProfileMenu);
        }
        else
        {
            Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        }
		Destroy(transform.root.gameObject);
	}

	public void settingButtonClicked()
	{
		UFE.StartOptionsScreen();
		Destroy(transform.root.gameObject);
	}

	public void clearAllClicked()
	{
		// This wipes every preference, including "FirstPlay" and "sliderValue", so the next Start
		// seeds them again and the tutorial starts over.
		PlayerPrefs.DeleteAll ();
	}

    public void onClickSettings()
    {
        // The settings panel and the header are shown one at a time: opening the panel hides the
        // header, and the cross restores it.
        SettingPanel.SetActive(true);
        UFEBridgeScript.instance.HeaderMenu.SetActive(false);
    }

    public void onClickSettingsCross()
    {
        SettingPanel.SetActive(false);
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
    }

    public void RateUsButtonClicked()
	{
        // The analytics call comes first, then the store page is built from the package name in
        // AdConstants.
        GenericSingletonClass<AnalyticsManager>.Instance.rateus();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}

    public void moreGames()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.moregames();
        Application.OpenURL(AdConstants.developerAccountLink);
	}

	public void YoutubeLink(){
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}

	public void FacebookLink(){
		Application.OpenURL ("https://www.facebook.com/examplestudio/");
	}

	public void AdsBlock()
	{
        IAPGameConstants.IAP_NoAds();
	}

    public void restorepurchases()
    {
        IAPGameConstants.IAP_RestorePurchases();
    }

	public void WatchVideoAdsClicked(){
        // The rewarded-watch event is logged with -1 for both numeric fields. The ad state changes
        // only when a UI object is present.
        GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.FREE_COINS, -1, -1);

        GameObject uiController = GameObject.FindGameObjectWithTag("UI");
		if ( uiController != null ) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
		}
	}

        public void OnTournamentClicked()
        {

            Instantiate(Resources.Load("Menus/GameModesMenu"));
            Destroy(transform.root.gameObject);
        }
        public void PlayerCustomization()
        {
            Instantiate(Resources.Load("Menus/PlayerCustomization"));
            Destroy(transform.root.gameObject);
        }
    public void RankModeSelection()
        {
          Instantiate(Resources.Load("Menus/RankLevelMenu"));
          Destroy(transform.root.gameObject);
        }
        public GameObject MainButtons;
        public void MultiPlayerMenu(){
            // The loading bar stays visible until the internet check's callback hides it or leaves
            // the menu.
            loadingBar.SetActive(true);
            StartCoroutine(InternetCheck()); 
        }

	public void ButtonSound(AudioClip ButtonSound) {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
	} 

	private bool isInternetConnected;
	private WWW www;
	private bool waitForInternet;
	IEnumerator delay(){
		yield return new WaitForSeconds(2f);
	}

	/// <summary>
	/// Any request error counts as offline. The callback runs before the flag is set on failure and
	/// after it on success. The local www hides the field of the same name.
	/// </summary>
	IEnumerator checkInternetFile(System.Action<bool> action) { 
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null) { 
			action.Invoke(false); 
			isInternetConnected = false;
		} else { 
			isInternetConnected = true;
			action.Invoke(true);
		}       
		www.Dispose();
	}

	IEnumerator InternetCheck()
	{
		waitForInternet = true;
		// The callback checks the rules in order. Two or more unlocked levels with 50 coins enters
		// multiplayer; fewer than two levels shows the levels alert; otherwise the coins alert
		// shows. For example, 3 levels and 40 coins gives the coins message.
		StartCoroutine (checkInternetFile (isConnected => {
			if (isConnected) {if (waitForInternet)
				{
                        Debug.Log ("CONNECTED... ");
                        if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) >= 2 && GameConstants.getCoins() >= 50)
                        {
                            UnityEngine.Analytics.Analytics.CustomEvent("MultiplayerEntry");
                            UFE.gameMode = GameMode.MultiPlayerMode;
                            Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
                            loadingBar.SetActive(false);
                            Destroy(transform.root.gameObject); 
                        }
                        else if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) < 2) 
                        {
                            AlertDialogManager.descriptionText = "Complete the First two levels of career mode ";
                            Instantiate(Resources.Load("SubMenus/AlertDialog"));
                            loadingBar.SetActive(false);
                        }
                        else if (GameConstants.getCoins() < 50 )
                        {
                            AlertDialogManager.descriptionText = "You need 50 Coins ";
                            Instantiate(Resources.Load("SubMenus/AlertDialog"));
                            loadingBar.SetActive(false);
                        }
                    }
			} else {
				Debug.Log ("Not CONNECTED... ");
				AlertDialogManager.descriptionText = "Please connect to the internet ";
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
				loadingBar.SetActive(false);
			}
		}));
		// This coroutine finishes at once; the decision runs later, when checkInternetFile invokes
		// the callback.
		yield return new WaitForSeconds(0);
	}
        public void isRate()
        {
            // The rated flag is passed to ControllerScript before this menu is destroyed.
            ControllerScript.userHasRatedApp();
         Destroy(transform.root.gameObject);

    }

}
