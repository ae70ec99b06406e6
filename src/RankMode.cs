/*
 * Drives the rank-mode level map. Awake registers the shared instance and reads how many rank
 * levels are unlocked. Start marks those level buttons, highlights the current one and computes a
 * scroll target. FixedUpdate then slides the scroll view toward that target until it gets close or
 * the user touches the screen. Choosing an unlocked level opens the combo selection menu and
 * records analytics.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla.Store;
using Assets.Scripts;
using UnityEngine.Analytics;

public class RankMode : MonoBehaviour {
    public int CurrentbuttonClicked;
    public GameObject[] LevelsButtons;
     public static RankMode Share;
    public int unlockItems = 1;
    public GameObject videoImage;
    public GameObject currentImage;
    public GameObject unlocked;
    public GameObject unlockedPrev;
    public ScrollRect scrolRect;
    public float ScrolValue;
    bool Scroll = true;
    /// <summary>
    /// Share and the game mode are set in Awake, before any Start method runs.
    /// </summary>
    void Awake() {
        Share = this;
        UFE.gameMode = GameMode.RankMode;
        unlockItems = GameConstants.getUnlockedRankLevel();
    }
    void Start() {
        // Levels before the current one, indices 0 to unlockItems-2, get child 0 shown; with 4
        // unlocked, that is buttons 0 to 2.
        for (int i = 0; i < unlockItems-1; i++)
        {
            LevelsButtons[i].transform.GetChild(0).gameObject.SetActive(true);
        }
        UFEBridgeScript.instance.HeaderMenu.SetActive(true);
        if (GameObject.FindGameObjectWithTag("Header") != null)
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
      

        HideButtonItems();
        
        LockedCheck();
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
        }
        

        Debug.Log((unlockItems - 1));
        // The current level's button, index unlockItems-1, gets children 4 and 5 shown only for
        // the first seven levels.
        if (unlockItems < 8)
        {
            LevelsButtons[unlockItems - 1].transform.GetChild(4).gameObject.SetActive(true);
            LevelsButtons[unlockItems - 1].transform.GetChild(5).gameObject.SetActive(true);
        }
        // The target grows by 0.2 for each level past the first, so 4 unlocked gives 0.6. Above 7
        // it is 29 × 0.2, which is 5.8.
        if (unlockItems <= 7)
        {
            for (int i = 1; i < unlockItems; i++)
            {
                ScrolValue = ScrolValue + .2f;
            }
        }
        else
        {
            for (int i = 1; i < 30; i++)
            {
                ScrolValue = ScrolValue + .2f;
            }
        }
        for (int i = 0; i < HeaderMenuListener.Share.stages.Length; i++)
        {
            HeaderMenuListener.Share.stages[i].SetActive(false);
        }
        GameConstants.MapLevelNo = 1;
    }
    
    void Update()
    {
   
    }
    void FixedUpdate()
    {
        if (unlockItems <= 12)
        {
            // Each step adds 0.001 plus half the frame time. Once the position is within 0.1 of
            // the target, Scroll becomes false and nothing sets it back.
            if (scrolRect.horizontalNormalizedPosition < ScrolValue - .1f && Scroll)
            {
                scrolRect.horizontalNormalizedPosition += .001f + Time.deltaTime / 2;
            }
            else
            {
                Scroll = false;

            }
        }
        // Any touch or held left mouse button stops the auto-scroll.
        if (Input.touchCount >= 1 || Input.GetMouseButton(0)) {
            Debug.Log("Touch");
            Scroll = false;
        }
    }
    public void LockedCheck()
    {
        // Child 1 is hidden on every unlocked button, from 0 to unlockItems-1.
        for (int i = 0; i < unlockItems; i++)
        {
            LevelsButtons[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void HideButtonItems()
    {
        for (int i = 0; i < LevelsButtons.Length; i++)
        {
        }
    }

    public void LevelSelection(GameObject CurrentLevel)
    {
        // Level buttons are named by their number; a name that is not a number makes int.Parse
        // throw.
        GameConstants.RankMapLevelNo = int.Parse(CurrentLevel.name);
        // A locked level opens nothing, but the analytics event below still fires for it.
        if (GameConstants.RankMapLevelNo <= GameConstants.getUnlockedRankLevel())
        {
            MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
            Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
            Destroy(transform.root.gameObject);

            GenericSingletonClass<AnalyticsManager>.Instance.LevelStatusOtherModes("RANKLEVEL mode", AnalyticsManager.levelState.LEVEL_STARTED, GameConstants.RankMapLevelNo);
        }

      

        string eventName = "RankLevelNumber";
         Dictionary<string, object> eventValues = new Dictionary<string, object>();
        eventValues.Add("ranklevelnumber", GameConstants.RankMapLevelNo);
        // Trigger the event
        Analytics.CustomEvent(eventName, eventValues);

    }
    public void Closed()
    {
        Instantiate(Resources.Load("Menus/GameModesMenu"));
		Destroy(transform.root.gameObject);
	}
}
