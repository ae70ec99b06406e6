/*
 * Runs a simulated matchmaking screen. Start picks a whole-second delay of 4 to 11, and the
 * opponent avatar cycles through images 1 to 6 every 0.3 s while Update adds up elapsed time. Once
 * the delay has passed, AssignOpponent keeps the avatar on screen as the enemy, stops cycling and
 * starts a connectivity request. A successful request deducts 50 coins, shows the loading bar and
 * schedules FightStart five seconds later; a failed one shows an alert and returns to the main
 * menu. FightStart writes combo moves into both characters' move tables, shows a random stage and
 * destroys this menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Analytics;
using System.Collections.Generic;
using UnityEngine.UI;

public class MultiPlayerMenuListner : MonoBehaviour
{
    public Image plyerAvatar;
    public Image opponentAvatar;
    int Timer;
    /// <summary>
    /// Seconds since this menu started, compared against Timer in AssignOpponent.
    /// </summary>
    float elapsedTime;
    public GameObject PlayButton;

    public GameObject playerCoins;
    public GameObject opponentsCoins;
    public GameObject backButton;
    public GameObject loadingBar;
    public GameObject coinsDeduction;

    /// <summary>
    /// Avatar number currently shown for the opponent; it wraps from 7 back to 1.
    /// </summary>
    int opponentIndex = 1;
    // Use this for initialization
    void Start() {
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
        // The avatar file name is the player id minus 26, e.g. player 27 loads CharacterAvatar/1.
        int index = GameConstants.getCurrentPlayer() - 26;
        PlayButton.SetActive(false);
        plyerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + index);




        // Cycling starts at once and repeats until AssignOpponent cancels it.
        InvokeRepeating("AssignOpponent", 0, 0.3f);
        // With the int overload the upper bound is exclusive, so the delay is 4 to 11.
        Timer = Random.Range(4, 12);
        Debug.Log(elapsedTime + "...Timer ." + Timer);

        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
        }

        loadingBar.SetActive(false);
        coinsDeduction.SetActive(false);
    }

    void AssignOpponent() {
        // The increment comes after this check, so the index reaches 7 and is reset on the next
        // tick, giving the sequence 1 to 6 repeated.
        if (opponentIndex > 6) {
            opponentIndex = 1;
        }
        opponentAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" +opponentIndex);


        // elapsedTime grows in Update; the first tick after Timer seconds keeps the avatar now
        // shown, e.g. Timer 5 stops on the tick near 5.1 s.
        if (elapsedTime > (Timer)) {
            Debug.Log(elapsedTime + "...Timer ." + opponentIndex);
            // The avatar shown on this tick becomes the enemy; opponentIndex is still incremented
            // below but is not used for the enemy again.
            GameConstants.enemyIndexUpdate = opponentIndex;
            PlayButton.SetActive(true);
            StartCoroutine(InternetCheck());
            // Cancels every pending invoke on this component, so this branch runs only once.
            CancelInvoke();
        }
        opponentIndex++;
    }
    // Update is called once per frame
    void Update() {
        elapsedTime += Time.deltaTime;
    }

    public void FightButtonStart()
    {
    }

    /// <summary>
    /// Runs five seconds after the connection check succeeds.
    /// </summary>
    public void FightStart() {
        Analytics.CustomEvent("MultiplayerFightStart");
        loadingBar.SetActive(false);
        coinsDeduction.SetActive(false);




        GameConstants.PlayerStamina = GameConstants.getStamina(GameConstants.getCurrentPlayer());
        if (AdConstants.shouldBannerShowInMatch == 1)
        {

            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
        }

        GameConstants.Totalwins = 0;
        GameConstants.PlayFirstTime = true;
        // Player 1 is human-controlled and player 2 is CPU-controlled.
        UFE.SetCPU(PlayerNum.Player1, false);
        UFE.SetCPU(PlayerNum.Player2, true);
        Debug.Log(elapsedTime + "...Fight Start " + opponentIndex);
        UFEBridgeScript.instance.enemyIndex = GameConstants.enemyIndexUpdate;
        UFEBridgeScript.instance.selectMyPlayer();
        UFEBridgeScript.instance.selectEnemy();
        UFEBridgeScript.instance.fightMenuCalled();
        UFEBridgeScript.instance.HeaderMenu.SetActive(false);

        // Copies the three chosen combos into the last three attack slots of the player's first
        // move set in reverse. With ten slots, ComboNumber[0] goes to slot 9, [1] to 8 and [2] to
        // 7; ComboNumber values are 1-based, hence the minus one.
        for (int i = 0; i < 3; i++)
        {
            Debug.Log(".....Length :"+GameConstants.ComboNumber[i]);
            UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves[UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves.Length - i - 1] = ComboSelectionMenuListener.Share.PlayerMoves[GameConstants.ComboNumber[i] - 1];

        }

        // Gives 1 to 5, so the enemy gets one of the first five player moves in its
        // fourth-from-last slot.
        int moveIndex = Random.Range(1, 6);
        UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves[UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves.Length - 4] = ComboSelectionMenuListener.Share.PlayerMoves[moveIndex - 1];


        int index = Random.Range(0, HeaderMenuListener.Share.stages.Length);
        HeaderMenuListener.Share.stages[index].SetActive(true);

        int stageIndex = Random.Range(1, 5);
        // Removes the object tagged Player1 and this menu's whole root hierarchy.
        Destroy(GameObject.FindGameObjectWithTag("Player1"));
        Destroy(transform.root.gameObject);
    }

    public void BackButtonClicked() {
        Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
        Destroy(transform.root.gameObject);
    }



    /// <summary>
    /// Requests a fixed URL and reports through the callback whether it finished without an error.
    /// On failure the callback runs before the flag is set; on success it runs after.
    /// </summary>
    IEnumerator checkInternetFile(System.Action<bool> action)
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
    }



    bool waitForInternet;
    bool isInternetConnected;
    /// <summary>
    /// Starts the request and returns at once; the fight setup happens in the callback once the
    /// request completes.
    /// </summary>
    IEnumerator InternetCheck()
    {
        waitForInternet = true;
        StartCoroutine(checkInternetFile((bool isConnected) => {
            if (isConnected)
            {
                if (waitForInternet == true)
                {
                    Debug.Log("CONNECTED... ");
                    playerCoins.GetComponent<CoinCollectFx>().EffectShow();
                    opponentsCoins.GetComponent<CoinCollectFx>().EffectShow();
                    backButton.SetActive(false);
                    // The 50-coin entry fee is taken here, after the connection is confirmed.
                    GameConstants.updateCoins(GameConstants.getCoins() - 50);
                    if (GameObject.FindGameObjectWithTag("Header") != null)
                    {
                        GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();

                    }

                    loadingBar.SetActive(true);
                    coinsDeduction.SetActive(true);

                    // The loading bar and coin effect stay visible during the five seconds before
                    // FightStart.
                    Invoke("FightStart", 5);
                 

                }
            }
            else
            {
                Debug.Log("Not CONNECTED... ");
                // Sets the alert text before the dialog is created, then replaces this menu with
                // the main menu.
                AlertDialogManager.descriptionText = "Internet conection is Lost ";
                Instantiate(Resources.Load("SubMenus/AlertDialog"));
                Instantiate(Resources.Load("Menus/MainMenu"));
                Destroy(transform.root.gameObject);
            }
            

        }));
        yield return new WaitForSeconds(0);
    }
}
