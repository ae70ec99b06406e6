/*
 * Drives the level map menu. On Start it reads progress from GameConstants, hides the lock overlay
 * of each unlocked level up to 30, and puts the video image over the next level. It also
 * highlights the latest unlocked level with the current image and sets the tutorial overlays from
 * the "FirstPlay" preference. A level button click parses the button's name as a level number. If
 * that level is unlocked, the click stores it as the current enemy, picks an AI difficulty from
 * it, opens combo selection and destroys this menu's root. Share holds the last awakened instance,
 * and other handlers go back, offer a video unlock or start the next match.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Assets.Plugins.SmartLevelsMap.Scripts;

public class LevelsMenuListener : MonoBehaviour {

	public int unlockItems = 1;
	int EnemyIndex;
	public int CurrentbuttonClicked;
	public GameObject[] locks;
	static IMapProgressManager _mapProgressManager  = new PlayerPrefsMapProgressManager();
	public static LevelsMenuListener Share;

	public ScrollRect scrolRect;
	/// <summary>
	/// Built up in Start by 0.04 for each unlocked level after the first, capped at 29 steps; for
	/// example, 5 unlocked levels add 0.16 to whatever value the field already holds.
	/// </summary>
	public float ScrolValue= 0;
	bool Scroll=true;
	public int NorthAmericaChecker;
    public GameObject videoImage;
    public GameObject currentImage;
    public GameObject unlocked;
    public GameObject unlockedPrev;
    public GameObject LevelNo1;
    public GameObject Content;
    public Image PointArrow;
    public Image TutorialImage;
    public Text TutorialLevelText1;
    public Text TutorialLevelText2;
    public Text TutorialLevelText3;

    void Awake()
	{
		Share=this;
	}

	// Use this for initialization
	void Start () {
        Debug.Log("sadasdsadsadsadasdsadasdsadasdaDA   "+GameConstants.MapLevelNo+" "+ GameConstants.getUnlockedItems(GameConstants.NestedgameMode) + " "+GameConstants.getMaximumLevelPlayed());
        GameConstants.MaximumLevelPlayed = GameConstants.getMaximumLevelPlayed();
		GameConstants.initialMaximumLevelPlayed = GameConstants.getinitialMaximumLevelPlayed();


        if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
        {

            // The same offset of 26 is subtracted by MainMenuListener to build the player prefab
            // path; the three texts show only when that result is 1.
            if(GameConstants.getCurrentPlayer() - 26 == 1)
            {
                TutorialLevelText1.enabled = true;
                TutorialLevelText2.enabled = true;
                TutorialLevelText3.enabled = true;
            }
            else
            {
                TutorialLevelText1.enabled = false;
                TutorialLevelText2.enabled = false;
                TutorialLevelText3.enabled = false;
            }
        }

        // At tutorial stages 2 and 3, when NorthAmericaChecker is 1, LevelNo1 is put back under
        // Content and the tutorial pointer and image are hidden.
        if(PlayerPrefs.GetInt ("FirstPlay") == 2 || PlayerPrefs.GetInt ("FirstPlay") == 3)
        {
            if (NorthAmericaChecker == 1)
            {
                LevelNo1.transform.SetParent(Content.transform);
                PointArrow.enabled = false;
                TutorialImage.enabled = false;
            }

        }

        UFEBridgeScript.state = UFEBridgeScript.MenuState.MAP_MENU;
		UFEBridgeScript.instance.HeaderMenu.SetActive(true);
		if(GameObject.FindGameObjectWithTag("Header") != null){
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
		}



		Debug.Log("Current Enemy =" + GameConstants.getCurrentEnemy());
		if(GameObject.FindGameObjectWithTag("GameController")!=null)
		{
			GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
		}
		UFE.gameMode = GameMode.MapMode;
		unlockItems = GameConstants.getUnlockedItems(GameConstants.NestedgameMode);
		Debug.Log("Unlocked Items= "+GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
		// The guard keeps locks[unlockItems] inside the first 30 entries. For example, with 3
		// unlocked the video image sits on locks[3] (level 4). The current image moves under the
		// parent of locks[2] (level 3), and that parent is tinted green.
		if(unlockItems<30)
		{
            videoImage.SetActive(true);
			videoImage.transform.position = locks[unlockItems].transform.position;
            currentImage.SetActive(true);
            currentImage.transform.parent = locks[unlockItems - 1].transform.parent;
            currentImage.transform.position = locks[unlockItems - 1].transform.parent.position;
            // Sibling index 0 makes it the first child, so the level's other children draw over
            // it.
            currentImage.transform.SetSiblingIndex(0);
            currentImage.transform.parent.gameObject.GetComponent<Image>().color = Color.green;
        }
        else
		{
			videoImage.SetActive(false);
			currentImage.SetActive(false);
		}


		// Hides min(unlockItems, 30) locks, the entries for levels 1 up to the last unlocked one.
		if(unlockItems <= 30)
		{	
			for (int i = 0; i < unlockItems; i++)
			{
				
				locks[i].SetActive(false);

			}
		}
		else
		{
			for (int i = 0; i < 30; i++)
			{
				
				locks[i].SetActive(false);
				
			}
		}

		if(unlockItems <= 30)
		{	
			for (int i = 1; i < unlockItems; i++)
			{
				ScrolValue += 0.04f;
			}
		}
		else
		{
			for (int i = 1; i < 30; i++)
			{
				ScrolValue += 0.04f;
			}
		}



		BackgroundMusicController.instance.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
		BackgroundMusicController.instance.play();
		// No stage object in the header stays visible on the map.
		for(int i = 0; i < HeaderMenuListener.Share.stages.Length; i ++)
		{
			HeaderMenuListener.Share.stages[i].SetActive(false);
		}

        // Tutorial stage 1 re-parents LevelNo1 under the tutorial image so that button sits inside
        // the overlay.
        if(PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true;
            PointArrow.enabled = true;
            LevelNo1.transform.SetParent(TutorialImage.transform);
                
        }


        // Outside the first world map the tutorial texts are always off, whatever their scene
        // state.
        if (GameConstants.NestedgameMode != GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
        {
            TutorialLevelText1.enabled = false;
            TutorialLevelText2.enabled = false;
            TutorialLevelText3.enabled = false;
        }
        GameConstants.RankMapLevelNo = 1;
    }

    /// <summary>
    /// Unlike Start, this places the current image on the next level's own lock position,
    /// locks[unlockItems], and does not change its sibling order. It uses the unlockItems value
    /// stored in the field.
    /// </summary>
    public void CurrentPointer()
    {
        if (unlockItems < 30)
        {
            videoImage.SetActive(true);
            videoImage.transform.position = locks[unlockItems].transform.position;
            currentImage.SetActive(true);
            currentImage.transform.parent = locks[unlockItems].transform.parent;
            currentImage.transform.position = locks[unlockItems].transform.position;
            currentImage.transform.parent.gameObject.GetComponent<Image>().color = Color.green;
        }
        else
        {
            videoImage.SetActive(false);
            currentImage.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update () {
	}

	void FixedUpdate()
	{
        
    }

	public void Back()
	{
		// The world map menu is created before this menu's whole hierarchy is destroyed.
		Instantiate(Resources.Load ("Menus/WorldMapMenu"));
		Destroy(transform.root.gameObject);
	}
	/// <summary>
	/// As in Start, locks[k - 1] is level k's lock. Every unlocked level's animator is turned off,
	/// then only the current enemy's is turned back on.
	/// </summary>
	public void UnlockItem()
	{
		// Uses the level number last stored in CurrentbuttonClicked. The loop bound is the
		// unlockItems field read in Start, not the value just saved.
		locks[CurrentbuttonClicked - 1].SetActive(false);
		GameConstants.setUnlockedItems(CurrentbuttonClicked);
		for (int i=1; i <= unlockItems; i++)
		{
			locks[i - 1].transform.parent.GetComponent<Animator>().enabled=false;
		}
		Debug.Log("unlock level.....................");
		locks[GameConstants.getCurrentEnemy() - 1].transform.parent.GetComponent<Animator>().enabled=true;
	}
	public void ItemButtonClicked (GameObject buttonClicked)
	{
		// Button names must be plain integers; int.Parse throws on anything else.
		CurrentbuttonClicked = int.Parse (buttonClicked.name);

		Debug.Log ("CurrentbuttonClicked = "+CurrentbuttonClicked);

		if (int.Parse (buttonClicked.name) <= (GameConstants.getUnlockedItems (GameConstants.NestedgameMode))) {
			Debug.Log("UnlockedItems="+GameConstants.getUnlockedItems (GameConstants.NestedgameMode));
			EnemyIndex = int.Parse (buttonClicked.name);
			GameConstants.MapLevelNo = EnemyIndex;
			GameConstants.setCurrentEnemy (EnemyIndex);
			Debug.Log("Enemy Index="+GameConstants.MapLevelNo);
			locks [GameConstants.getCurrentEnemy () - 1].transform.parent.GetComponent<Animator> ().enabled = true;

          
            GameModeManager.mode = GameModeManager.GameMode.WORLDMAP;
			// The ranges overlap, so later checks overwrite earlier ones: 1–4 Normal, 5–10 Hard,
			// 11–15 Hardcore, 16–20 VeryHardcore, 21–25 VeryVeryHardcore, 26 and up Unreal. For
			// example, level 20 passes only the >15 check and ends at VeryHardcore.
			if(GameConstants.MapLevelNo <5 )
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Normal;
			}
			if(GameConstants.MapLevelNo >=5 && GameConstants.MapLevelNo <= 10 )
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hard;
			}
			if(GameConstants.MapLevelNo >10 && GameConstants.MapLevelNo < 20 )
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Hardcore;
			}
			if(GameConstants.MapLevelNo >15)
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryHardcore;
			}
			if(GameConstants.MapLevelNo >20)
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.VeryVeryHardcore;
			}
			if(GameConstants.MapLevelNo >25)
			{
				UFE.config.aiOptions.selectedDifficultyLevel = AIDifficultyLevel.Unreal;
			}
			MenuManager.state = MenuManager.MenuState.COMBO_SELECTION_MENU;
			Instantiate(Resources.Load("Menus/ComboSelectionMenu"));

			// Only levels above 25 count here. The saved value is the old maximum plus one, while
			// the in-memory value becomes the clicked level. For example, maximum 26 and click 28
			// saves 27 and keeps 28 in memory. The analytics event records the clicked level.
			if(CurrentbuttonClicked > 25  && CurrentbuttonClicked > GameConstants.MaximumLevelPlayed)
			{
				GameConstants.MaximumLevelPlayed ++;
				GameConstants.saveMaximumLevelPlayed(GameConstants.MaximumLevelPlayed);
				GameConstants.MaximumLevelPlayed = GameConstants.MapLevelNo;
				var value=new Dictionary<string,object>();
				value.Add("levelHigh",CurrentbuttonClicked);
				UnityEngine.Analytics.Analytics.CustomEvent("LevelNumber",value);
			}
			// Same bookkeeping as above for the initial maximum, but for any level number.
			if(CurrentbuttonClicked > GameConstants.initialMaximumLevelPlayed)
			{
				GameConstants.initialMaximumLevelPlayed ++;
				GameConstants.saveinitialMaximumLevelPlayed(GameConstants.initialMaximumLevelPlayed);
				GameConstants.initialMaximumLevelPlayed = GameConstants.MapLevelNo;
			}
			Destroy(transform.root.gameObject);
        }
		else
        {    AlertDialogManager.descriptionText = "You can't unlock this item yet";
			Instantiate(Resources.Load("SubMenus/AlertDialog"));

		}

    }

	/// <summary>
	/// The level reward is asked for only when the dialog's watch button is pressed; its OK and
	/// close buttons clear the subscriber.
	/// </summary>
	public void VideoButtonClick(){
		Instantiate(Resources.Load("SubMenus/UnlockLevelDialog"));
		// Each call adds another subscriber to the static event.
		CoinsVideoDialogManager.CoinsVideoDialogConfirmButtonClicked += () => GameConstants.LevelUnlockButton = true;
	}

	public void ButtonSound(AudioClip ButtonSound) {
		BackgroundMusicController.instance.playButtonSound(ButtonSound);
	} 



	public void nextMatchButtonClicked()
	{
		Debug.Log("Enemy Index="+GameConstants.MapLevelNo);
		// The player and enemy are set up before the warm-up menu opens and this menu is
		// destroyed.
		UFEBridgeScript.instance.selectMyPlayer ();
		UFEBridgeScript.instance.InstantiateEnemy ();
		Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
		Destroy(transform.root.gameObject);
	} 
}
