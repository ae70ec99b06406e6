/*
 * Runs the combo-selection menu. On start it picks a tutorial or full layout from the "FirstPlay"
 * preference, unlocks selection cells for combos already bought, and moves saved picks (read
 * through GameConstants.getunlockComboSelect) into the three final cells. DoneButtonClicked parses
 * each filled final cell's first child name as a combo number and saves it. It then sets up and
 * launches a CPU match with those combos written into the character's attack moves, or opens the
 * multiplayer or versus menu. The static Share field lets ComboShowListener read buttonNumber,
 * PlayerMoves and SelectCells. In multiplayer mode a coroutine sends a web request every two
 * seconds and returns to the main menu when one fails.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using System;
using UnityEngine.Analytics;

public class ComboSelectionMenuListener : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance; ComboShowListener
    /// reads this menu's state only through it.
    /// </summary>
    public static ComboSelectionMenuListener Share;

    /// <summary>
    /// Combo number parsed from the clicked button's name; ComboShowListener uses it minus one as a
    /// PlayerMoves index and as-is in the "Combo"+number unlock key.
    /// </summary>
    public int buttonNumber;
    /// <summary>
    /// The loops here use slots 0..2. A slot counts as filled when it has more than one child, and
    /// its first child's name is parsed as the combo number.
    /// </summary>
    public GameObject[] finalCells;
    /// <summary>
    /// Cell i belongs to "Combo"+(i+1); its child 1 is the overlay that is hidden when that combo
    /// is unlocked.
    /// </summary>
    public GameObject[] SelectCells;
    public GameObject DoneButton,BackButton;
    public Image TutorialImage;
    public GameObject PointArrow;
    public GameObject PointArrow2;
    public GameObject BgImage;
    public GameObject Content;
    public GameObject leftArrow, rightArrow;
    /// <summary>
    /// Indexed by combo number minus one; DoneButtonClicked copies entries into characters' attack
    /// move arrays.
    /// </summary>
    public MoveInfo[] PlayerMoves;
    public MoveInfo[] RunMoves;
    public ScrollRect scrolRect;
  

    /// <summary>
    /// Base step per arrow click on the 0..1 normalized scroll position, so 0.1 is roughly a tenth
    /// of the scrollable range.
    /// </summary>
    float ScrolValue = 0.1f;

    public Material CageSides;
    public Material GroundMat;


    bool waitForInternet;
    bool isInternetConnected;

    public GameObject leftButton;
    public GameObject rightButton;

    /// <summary>
    /// Hides every stage object listed by HeaderMenuListener so that DoneButtonClicked can later
    /// show one random stage; HeaderMenuListener.Share must already be set when this menu wakes.
    /// </summary>
    public void Awake()
    {
        Share = this;

        for (int i = 0; i<HeaderMenuListener.Share.stages.Length; i++)
        {
            HeaderMenuListener.Share.stages[i].SetActive(false);
        }
    }

    void Start()
    {
        
        PointArrow2.SetActive(false);
        // FirstPlay values 2 and 3 give the full layout: tutorial hints off, final cells 1-2 and
        // selection cells 1-5 shown. Index 0 of each array keeps its scene state.
        if (PlayerPrefs.GetInt("FirstPlay") == 2 || PlayerPrefs.GetInt("FirstPlay") == 3 )
        {
           PointArrow.SetActive(false);
           PointArrow2.SetActive(false);
           TutorialImage.enabled = false;

           for (int i = 1; i < 3; i++)
           {
             finalCells [i].SetActive (true);
           }

            for (int i = 1; i < 6; i++)
            {
             SelectCells [i].SetActive (true);
            }

        }
        // FirstPlay value 1 is the tutorial layout: only the first final and selection cells stay
        // visible, and back, scroll arrows and scrolling are turned off. Any other value leaves
        // the scene defaults.
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
           TutorialImage.enabled = true;
           PointArrow.SetActive(true);

           for (int i = 1; i < 3; i++)
           {
             finalCells [i].SetActive (false);
           }

            for (int i = 1; i < 6; i++)
            {
             SelectCells [i].SetActive (false);
            }
           leftArrow.SetActive(false);
           rightArrow.SetActive(false);

           BackButton.SetActive(false);

            scrolRect.GetComponent<ScrollRect>().enabled = false;

        }

        Debug.Log("combo 1 is " + GameConstants.isComboInSet("ComboSet1") + "combo 2 is " + GameConstants.isComboInSet("ComboSet2") + "combo 3 is " + GameConstants.isComboInSet("ComboSet3") + "combo 4 is " + GameConstants.isComboInSet("ComboSet4") + "combo 5 is " + GameConstants.isComboInSet("ComboSet5") + "combo 6 is " + GameConstants.isComboInSet("ComboSet6"));






        // For each combo recorded as unlocked, hides its overlay and enables dragging on its cell.
        for (int i = 0; i < SelectCells.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Combo" + (i + 1)))
            {  
                if (SelectCells [i].transform.GetChild (1).gameObject != null)
                {
                    SelectCells [i].transform.GetChild (1).gameObject.SetActive (false);
                    SelectCells [i].GetComponent<DragAndDropCell> ().enabled = true;
                }
            }

        }


        // A stored value n (1-based, 0 meaning empty) moves the item of selection cell n-1 into
        // final cell i, and previousCell[i] records that source cell. Example: a stored 4 for slot
        // 0 moves the item from SelectCells[3] into finalCells[0].
        for (int i = 0; i < 3; i++)
        {
            if (GameConstants.getunlockComboSelect(i) != 0)
            {
                finalCells [i].gameObject.transform.GetChild (0).gameObject.SetActive (true);
                DragAndDropItem.previousCell[i] = SelectCells [GameConstants.getunlockComboSelect (i) - 1].GetComponent<DragAndDropCell> ();
                SelectCells [i].GetComponent<DragAndDropCell> ().SwapItemsNew (SelectCells [GameConstants.getunlockComboSelect (i) - 1].GetComponent<DragAndDropCell> (), finalCells [i].GetComponent<DragAndDropCell> ());
                // Moves the current first child to position 1, so the child that was second
                // becomes first; DoneButtonClicked parses the first child's name.
                finalCells [i].gameObject.transform.GetChild (0).SetSiblingIndex (1);
            }
        }




        // Counts empty final cells (at most one child). Done is hidden only when all three are
        // empty (k reaches 3); one filled slot gives k = 2 and Done stays visible.
        int k = 0;
        for (int i = 0; i < 3; i++)
        {
            if (finalCells[i].transform.childCount > 1)
            {
                Debug.Log("finalCells" + i);
            }
            else
            {
                Debug.Log("finalCells J" + k);
                k++;

                if (k > 2)
                {
                    DoneButton.SetActive(false);
                }
                
            }     
        }

        // Runs after the unlock loop above, so it changes the cells only the next time Start runs.
        GameConstants.unlockItem("Combo1");



        if (UFE.gameMode == GameMode.MultiPlayerMode)
        {
           StartCoroutine("Checkinternet");
        }

    }

    void Update()
    {
    }

    public void RightScrollClicked()
    {
        // Each click moves by ScrolValue plus half the frame time. Example: at 60 fps, 0.1 +
        // 0.0167/2 ≈ 0.108.
        scrolRect.horizontalNormalizedPosition += ScrolValue + Time.deltaTime / 2;
    }

    public void LeftScrollClicked()
    {
        scrolRect.horizontalNormalizedPosition -= ScrolValue + Time.deltaTime / 2;
    }


    /// <summary>
    /// Hides the right arrow past 0.95 and the left arrow below 0.05. At 0.5 both show; at 0.97
    /// only the left one does.
    /// </summary>
    public void HandleLeftRightButtons()
    {
        if (scrolRect.horizontalNormalizedPosition > 0.95f)
        {
            rightArrow.SetActive(false);
            

        }
        else
        {
            rightArrow.SetActive(true);
            
        }
        if (scrolRect.horizontalNormalizedPosition < 0.05f)
        {
            
            leftArrow.SetActive(false);
        }
        else
        {
            leftArrow.SetActive(true);
            
        }
    }



    /// <summary>
    /// The button's name must be an integer string, because int.Parse throws otherwise. The root is
    /// only deactivated, not destroyed, so ComboShowListener.back can reactivate it.
    /// </summary>
    public void ComboButtonClicked(GameObject buttonClicked)
    {
        buttonNumber = int.Parse(buttonClicked.name);

        Instantiate(Resources.Load("Menus/ComboShow"));
        transform.root.gameObject.SetActive(false);
    }

    /// <summary>
    /// Charges a fixed 50 coins and unlocks the combo named by the button. It hides the overlay on
    /// cell number-1 and makes that cell drag-only. With fewer coins, only the alert is shown.
    /// </summary>
    public void unlockCombo(GameObject buttonClicked)
    {
        int tempComboNo = int.Parse(buttonClicked.name);


        if (GameConstants.getCoins() >= 50)
        {
            GameConstants.updateCoins(GameConstants.getCoins() - 50);
            GameConstants.unlockItem("Combo" + tempComboNo);
            SelectCells[tempComboNo -1].transform.GetChild(1).gameObject.SetActive(false);

            SelectCells[tempComboNo -1].GetComponent<DragAndDropCell>().cellType = DragAndDropCell.CellType.DragOnly;

            Analytics.CustomEvent("ComboNumberUnlock", new Dictionary<string, object>
            {
                { "combonumberunlock", tempComboNo }
            });
        }
        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins.";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    /// <summary>
    /// Saves each slot's combo number, or 0 for an empty slot. ComboNumber[i] is written only for
    /// filled slots and otherwise keeps its previous value.
    /// </summary>
    public void DoneButtonClicked()
    {
        for (int i = 0; i < 3; i++)
        {
            if (finalCells[i].transform.childCount > 1)
            {
                GameConstants.unlockComboSelect(i, int.Parse(finalCells[i].transform.GetChild(0).name));
                Debug.Log("DoneButtonClicked.........  "+int.Parse(finalCells[i].transform.GetChild(0).name));

                GameConstants.ComboNumber[i] = int.Parse(finalCells[i].transform.GetChild(0).name);

                Analytics.CustomEvent("CombDone", new Dictionary<string, object>
                {
                    { "combdone", int.Parse(finalCells[i].transform.GetChild(0).name) }
                });

            }
            else
            {
                GameConstants.unlockComboSelect(i, 0);
            }
        }

        // CPU-match path: player 1 is human and player 2 is CPU, the enemy index is chosen,
        // characters are reselected and the fight menu opens.
        if (UFE.gameMode == GameMode.MultiEnimies)
        {
            GameConstants.PlayerStamina =  GameConstants.getStamina (GameConstants.getCurrentPlayer ());
            if (AdConstants.shouldBannerShowInMatch == 1)
            {
                GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }

            GameConstants.Totalwins = 0;
            GameConstants.PlayFirstTime = true;
        
            UFE.SetCPU(1, false);
            UFE.SetCPU(2, true);

            // Current player 27 maps to enemy index 2, and any other value maps to 1.
            if(GameConstants.getCurrentPlayer() == 27 )
            {
                GameConstants.enemyIndexUpdate = 2;
                UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
                Debug.Log("if..."+"GameConstants.enemyIndexUpdate.." + GameConstants.enemyIndexUpdate);
            }
            else
            {
                Debug.Log("else..." + "GameConstants.enemyIndexUpdate.." + GameConstants.enemyIndexUpdate);
                GameConstants.enemyIndexUpdate = 1;
                UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
            }

            UFE.config.player1Character =null;
            UFE.config.player2Character = null;

            UFEBridgeScript.instance.selectMyPlayer();
        
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
            UFEBridgeScript.instance.HeaderMenu.SetActive(false);
            
            // Reads the stored count, adds one, reports it to analytics and stores it back.
            GameConstants.MaximumInfiniteLevelsPlayed = GameConstants.getMaximumInfinteLevelPlayed();
            GameConstants.MaximumInfiniteLevelsPlayed++;

            Analytics.CustomEvent("InfiniteEnemies", new Dictionary<string, object>
            {
                { "InfiniteEnemieslevel", GameConstants.MaximumInfiniteLevelsPlayed }
            });

            GameConstants.saveMaximumInfinteLevelPlayed(GameConstants.MaximumInfiniteLevelsPlayed);
            Debug.Log(GameConstants.MaximumInfiniteLevelsPlayed + "........................KKK");

            // Slot i overwrites attack move Length-1-i of the current character. Example: with 10
            // attack moves, slots 0, 1 and 2 go to indices 9, 8 and 7. ComboNumber[i] must be at
            // least 1 here, because it is used minus one as an index.
            for (int i = 0; i < 3; i++)
            {
                Debug.Log(".....Length :"+GameConstants.ComboNumber[i]);
                UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves[  UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves.Length-i-1] = Share.PlayerMoves[GameConstants.ComboNumber[i]-1];
            }

            // Unity's integer Random.Range excludes the maximum, so the enemy gets a combo from 1
            // to 5, written at index Length-4 of its attack moves.
            var ComboNumber = UnityEngine.Random.Range(1, 6);
            GameConstants.ComboNoinMultiEnimies = ComboNumber;
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves[UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves.Length - 4] = Share.PlayerMoves[ComboNumber-1];


            // Picks a stage index from 0 to Length-1 and shows only that stage, since Awake hid
            // them all.
            var stageNumber = UnityEngine.Random.Range(0, HeaderMenuListener.Share.stages.Length);

            HeaderMenuListener.Share.stages[stageNumber].SetActive(true);

     

            int number;
            number = UnityEngine.Random.Range(1, 5);


          


            // Removes the object tagged "Player1" and this whole menu before the match runs.
            Destroy(GameObject.FindGameObjectWithTag("Player1"));
            Destroy(transform.root.gameObject);
  

        }
        else if(UFE.gameMode == GameMode.MultiPlayerMode)
        {
            // Opens the multiplayer menu and destroys this menu; the saved picks above are already
            // stored.
            Instantiate(Resources.Load("Menus/MultiplayerMenu"));
            Destroy(this.transform.root.gameObject);
        
        }
       
        else
        {
            Instantiate(Resources.Load("SubMenus/VersusMenu"));
            Destroy(transform.root.gameObject);
        }
    }

    /// <summary>
    /// Opens the previous screen for the current game mode. The Destroy at the end runs on every
    /// path, including the ones that already destroyed the root.
    /// </summary>
    public void back()
    {
        Debug.Log("/////////////////////backButtonClicked");
    



        if (UFE.gameMode == GameMode.VersusMode)
        {
            UFEBridgeScript.instance.mainMenuCalled();
        }
        else if(UFE.gameMode == GameMode.KnockoutMode)
        {
            UFEBridgeScript.instance.GoToKnockoutModeScreen();
        }
        else if (UFE.gameMode == GameMode.MapMode)
        {
            
             // Each of the five world map levels opens the same generic levels menu; other nested
             // mode values open nothing before the root is destroyed.
             if(GameConstants.NestedgameMode ==  GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
             {
                  Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
             }
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2)
            {
                Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            }
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3)
            {
                Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            }
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4)
            {
                Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            }
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5)
            {
                Instantiate(Resources.Load("Menus/LevelsMenuGeneric"));
            }
        }

        else if (UFE.gameMode == GameMode.MultiEnimies)
        {
            Instantiate(Resources.Load("Menus/GameModesMenu"));
        }

        else if (UFE.gameMode == GameMode.RankMode)
        {
            Instantiate(Resources.Load("Menus/RankLevelMenu"));
             Destroy(transform.root.gameObject);

        }

        else
        {
            Instantiate(Resources.Load("Menus/MainMenu"));
            Destroy(transform.root.gameObject);
            
        }
        Destroy(transform.root.gameObject);
    }

    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }



    /// <summary>
    /// Loops until the object is destroyed or the coroutine is stopped, starting a new probe every
    /// 2 seconds. A probe that takes longer than that overlaps the next one.
    /// </summary>
    IEnumerator Checkinternet()
    {      
        while(true)
        {
            yield return new WaitForSeconds(2f);
            StartCoroutine(InternetCheck());
        }
    }

    /// <summary>
    /// Any request error counts as disconnected; the callback and isInternetConnected always
    /// receive the same result, and the request is disposed afterwards.
    /// </summary>
    IEnumerator checkInternetFile(Action<bool> action)
    {

        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {          
            action(false);
            isInternetConnected = false;    
        }
        else
        {
            isInternetConnected = true;
             action(true);
        }
        www.Dispose();
    }

    /// <summary>
    /// On failure the callback shows an alert, opens the main menu and destroys this root, which
    /// also stops the repeating checks started on it.
    /// </summary>
    IEnumerator InternetCheck()
    {
        waitForInternet = true;

        StartCoroutine(checkInternetFile((bool isConnected) => {
            if (isConnected)
            {
                if (waitForInternet)
                {
                    Debug.Log("CONNECTED... ");
                }
            }
            else
            {
                Debug.Log("Not CONNECTED... ");
                AlertDialogManager.descriptionText = "Internet conection is Lost ";
                Instantiate(Resources.Load("SubMenus/AlertDialog"));
           
                Instantiate(Resources.Load("Menus/MainMenu"));
                Destroy(transform.root.gameObject);
            }

        }));

        yield return new WaitForSeconds(0);
    }

    
}
