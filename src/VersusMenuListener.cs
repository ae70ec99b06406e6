/*
 * Builds the pre-fight versus screen. Awake picks the enemy index from the game mode and map
 * level, spawns both fighters through UFEBridgeScript, fills health and power bars with percent
 * labels, and patches combo moves into both fighters' attack lists. Tutorial overlays are chosen
 * from the FirstPlay preference and a lost-match counter by reparenting widgets under the tutorial
 * image. Upgrade buttons spend 100 coins on stored health or power; the fight button moves on to
 * the warm-up menu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class VersusMenuListener : MonoBehaviour {

	public Text player1Name;
	public Text player2Name;
	public int levelNumber;

	public GameObject instruction;
	public Text instructionText;
    public CharacterInfoEditor.CharacterInfo myInfo;

    public Image ownhealth;
    public Image enemyHealth;

    public Image ownGauge;
    public Image enemyGauge;

    public Image TutorialImage;
    public Image VersusImage;
    public Image PointArrow;
    public Image PointArrow1;
    public GameObject FightButton;

    public GameObject SkipButton;
    public GameObject Player;
    public GameObject Opponent;

    public GameObject Canvas;
    public GameObject PlayerBars;
    public Text TutorialMessage;
    public Text PlayerPercentage;
    public Text PlayerHealthPercentage;
    public Text OpponentPercentage;
    public Text OpponentHealthPercentage;

    public float Strength;
    public float Strength1;
    public float Health;
    public float Health2;

    public static VersusMenuListener Share;

    // Use this for initialization
    void Awake()
    {
        Share = this;
        // FirstPlay 2 is written when the fight button is pressed; for 2 or 3 these widgets move
        // back under the canvas, out of the tutorial image, and the overlay and arrow are hidden.
        if (PlayerPrefs.GetInt("FirstPlay") == 2 || PlayerPrefs.GetInt("FirstPlay") == 3)
        {
            FightButton.transform.SetParent(Canvas.transform);
            Player.transform.SetParent(Canvas.transform);
            Opponent.transform.SetParent(Canvas.transform);
            VersusImage.transform.SetParent(Canvas.transform);
            TutorialImage.enabled = false;
            PointArrow.enabled = false;
        }
        
        // The lost-match hint shows when the counter is a multiple of three, 0 included; each skip
        // raises it by one.
        if(GameConstants.LostMatchTutorial%3 == 0)
        {
            TutorialImage.enabled = true;
            SkipButton.SetActive(true);
            SkipButton.transform.SetParent(TutorialImage.transform);
            PlayerBars.transform.SetParent(TutorialImage.transform);
            PointArrow1.enabled = true;
            StartCoroutine("WaitForSometime");

        }
        // Undoes the hint layout as OnSkipLostTutorial does, but leaves the counter unchanged.
        if (GameConstants.LostMatchTutorial % 3 != 0)
        {
            PointArrow1.enabled = false;
            SkipButton.transform.SetParent(Canvas.transform);
            PlayerBars.transform.SetParent(Canvas.transform);
            TutorialMessage.text = " ";
            TutorialMessage.enabled = false;
            SkipButton.SetActive(false);
            TutorialImage.enabled = false;
        }
        
        player1Name.text = GameConstants.getPlayerName();
		
		UFEBridgeScript.instance.setCameraToInitialPosition ();
		UFEBridgeScript.state = UFEBridgeScript.MenuState.VERSUS_MENU;
        // levelNumber stays 0 outside map mode; in map mode it becomes the level counted across
        // worlds and is sent to analytics.
        levelNumber = 0;
        if (UFE.gameMode == GameMode.KnockoutMode)
        {
            // Knockout keeps the enemy that its screen chose.

        }
        else if (UFE.gameMode == GameMode.MapMode)
        {

            // World N uses MapLevelNo + 6*(N-1) as the overall level and that value modulo 7 as
            // the enemy slot: world 3, level 4 gives level 16 and enemy 16 % 7 = 2.
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) {

                UFEBridgeScript.instance.enemyIndex = (GameConstants.MapLevelNo % 7);
                levelNumber = GameConstants.MapLevelNo;
            }
            else if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2) {

                UFEBridgeScript.instance.enemyIndex = ((GameConstants.MapLevelNo + 6) % 7);
                levelNumber = GameConstants.MapLevelNo + 6;
            }
            else if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3) {

                UFEBridgeScript.instance.enemyIndex = ((GameConstants.MapLevelNo + 12) % 7);
                levelNumber = GameConstants.MapLevelNo + 12;
            }
            else if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4) {

                UFEBridgeScript.instance.enemyIndex = ((GameConstants.MapLevelNo + 18) % 7);
                levelNumber = GameConstants.MapLevelNo + 18;
            }
            else if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5) {

                UFEBridgeScript.instance.enemyIndex = ((GameConstants.MapLevelNo + 24) % 7);
                levelNumber = GameConstants.MapLevelNo + 24;
            }

            // If no world matched, levelNumber is still 0 and is reported as LEVEL_STARTED.
            if(levelNumber > 20) {
                GenericSingletonClass<AnalyticsManager>.Instance.LevelStatus(AnalyticsManager.levelState.HIGH_LEVEL_STARTED, levelNumber);
            }
            else {

                GenericSingletonClass<AnalyticsManager>.Instance.LevelStatus(AnalyticsManager.levelState.LEVEL_STARTED, levelNumber);
            }
            // A modulo result of 0, such as world 1 level 7, is moved to slot 5.
            if (UFEBridgeScript.instance.enemyIndex == 0)
            {
                UFEBridgeScript.instance.enemyIndex = 5;
            }
            if (GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
            {
                // On world 1 levels 1 to 3, current player index 27 always faces enemy 1; the
                // warm-up menu uses the same test to skip its cutscene.
                if (GameConstants.getCurrentPlayer() - 26 == 1 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
                {
                    UFEBridgeScript.instance.enemyIndex = 1;
                }
                   
            }
            Debug.Log("Enemy Index:" + UFEBridgeScript.instance.enemyIndex);
            
        }
        else if (UFE.gameMode == GameMode.RankMode)
        {
            // Rank mode cycles over 22 slots, so rank level 22 maps back to slot 0.
            UFEBridgeScript.instance.enemyIndex = GameConstants.RankMapLevelNo % 22;
            Debug.Log("RankMode  Enemy Index:  " + GameConstants.RankMapLevelNo);
        }
        else
        {
            UFEBridgeScript.instance.enemyIndex = 1;
        }


        // The code after the next two calls reads player1Character and enemyName, so those calls
        // must run before it.
        UFE.config.player1Character = null;
        UFE.config.player2Character = null;
        UFEBridgeScript.instance.selectMyPlayer ();
		UFEBridgeScript.instance.InstantiateEnemy ();
		player2Name.text = UFEBridgeScript.instance.enemyName;

        // Saved before the fold near the end, which rewrites OppnentCombo into 1 to 6.
        GameConstants.OppnentCombo = UFEBridgeScript.instance.enemyIndex;

        UFE.config.player1Character.lifePoints = GameConstants.getHealth(GameConstants.getCurrentPlayer());
        GameConstants.PlayerStamina = GameConstants.getStamina(GameConstants.getCurrentPlayer());
        myInfo = UFE.config.player1Character;
        UFE.config.player1Character = myInfo;

        // Player bars scale health against 5000 and stamina against 100, so health 3000 fills 0.6;
        // fillAmount clamps to 0..1.
        ownhealth.fillAmount = (GameConstants.getHealth(GameConstants.getCurrentPlayer()) / 5000f);
        // When MapLevelNo is 2 or 3 the fight power is set to 60, while the gauge below still
        // shows stored stamina.
        if (GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
        {
            GameConstants.PlayerStamina = 60f;
        }
        ownGauge.fillAmount = (GameConstants.getStamina(GameConstants.getCurrentPlayer()) /100f);

        // Enemy Health
        if (UFE.gameMode == GameMode.MapMode)
        {
             // Map enemies scale with MapLevelNo alone, not the world: level 5 gives 700 life and
             // 200 gauge points.
             UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 500 + 40 * (GameConstants.MapLevelNo);
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints =  100 + 20 * (GameConstants.MapLevelNo);
            
        }
        else if(UFE.gameMode == GameMode.KnockoutMode)
        {
            // Knockout match number 2 gives 500 + 100 * 3 = 800 life.
            UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints = 500 + 100 * (UFEGameConstants.getKnockoutMatchNumber() + 1);
        }

        // The enemy gauge scales against 2000, so 200 gauge points fill 0.1 of the bar.
        enemyHealth.fillAmount = (UFE.config.characters[UFEBridgeScript.instance.enemyIndex].lifePoints/ 5000f);
        enemyGauge.fillAmount = (UFE.config.characters[UFEBridgeScript.instance.enemyIndex].maxGaugePoints / 2000f);
        BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();

        // Percentage Level

        Strength = ownGauge.fillAmount;
        // Labels read back the clamped fill amounts and truncate, so 0.666 shows as 66% and
        // anything over the scale as 100%.
        PlayerPercentage.text = (int)(Strength * 100) + "%";

        Health = ownhealth.fillAmount;
        PlayerHealthPercentage.text = (int)(Health * 100) + "%";

        Strength1 = enemyGauge.fillAmount;
        OpponentPercentage.text = (int)(Strength1 * 100) + "%";

        Health2 = enemyHealth.fillAmount;
        OpponentHealthPercentage.text = (int)(Health2 * 100) + "%";

        // With FirstPlay 1 the versus widgets move under the tutorial image and show with its
        // pointer arrow.
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true;
            PointArrow.enabled = true;
            Player.transform.SetParent(TutorialImage.transform);
            Opponent.transform.SetParent(TutorialImage.transform);
            VersusImage.transform.SetParent(TutorialImage.transform);
            FightButton.transform.SetParent(TutorialImage.transform);
        }
        
        GameConstants.SetVersus(true);
       
            // Combo i goes into attack slot Length - 1 - i of the current player's first move set;
            // ComboNumber holds 1-based indexes into PlayerMoves, and
            // ComboSelectionMenuListener.Share must exist.
            for (int i = 0; i < 3; i++)
            {
                Debug.Log(".....Length :" + GameConstants.ComboNumber[i]);
                UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves[UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves.Length - i - 1] = ComboSelectionMenuListener.Share.PlayerMoves[GameConstants.ComboNumber[i] - 1];

            }


        
        // Folds the opponent combo into the range 1 to 6. For example, 13 becomes (18 % 6) + 1 =
        // 1, and enemy slot 0 becomes 6.
        if(GameConstants.OppnentCombo > 6 || GameConstants.OppnentCombo == 0)
        {
            GameConstants.OppnentCombo = (GameConstants.OppnentCombo + 5) % 6 + 1;
        }
		// The folded combo, 1 to 6, fills the enemy's fourth-from-last attack slot with the
		// matching PlayerMoves entry.
		UFE.config.characters [UFEBridgeScript.instance.enemyIndex].moves [0].attackMoves [UFE.config.characters [UFEBridgeScript.instance.enemyIndex].moves [0].attackMoves.Length - 4] = ComboSelectionMenuListener.Share.PlayerMoves [GameConstants.OppnentCombo - 1];


    }

    /// <summary>
    /// Hides the lost-match hint and moves its widgets back to the canvas; raising the counter
    /// takes it off the multiple of three that shows the hint.
    /// </summary>
    public void OnSkipLostTutorial()
    {
        PointArrow1.enabled = false;
        SkipButton.transform.SetParent(Canvas.transform);
        PlayerBars.transform.SetParent(Canvas.transform);
        TutorialMessage.text = " ";
        TutorialMessage.enabled = false;
        TutorialImage.enabled = false;
        SkipButton.SetActive(false);
        GameConstants.LostMatchTutorial++;
    }
    /// <summary>
    /// Shows the first hint after one second and the second after five.
    /// </summary>
    public IEnumerator WaitForSometime()
    {
        yield return new WaitForSeconds(1);
        TutorialMessage.text = "Opponent giving tough time?";
        yield return new WaitForSeconds(4);
        TutorialMessage.text = "Why don't you upgrade your Health and power?";
    }

	
	/// <summary>
	/// Removes this menu and both fighters, found by their Player1 and Player2 tags, then reloads
	/// the combo selection menu.
	/// </summary>
	public void backButtonClicked()
	{
        Destroy(this.transform.root.gameObject);
        Destroy(GameObject.FindGameObjectWithTag("Player1"));
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        UnityEngine.Object.Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
    }

	public void nextMatchButtonClicked()
	{
        // Only while isfirstTime is set is OnBecomeActive sent to the ad controller; the flag is
        // then cleared.
        if (GameConstants.isfirstTime)
        {
            AdConstants.currentState = AdConstants.States.OnBecomeActive;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
            GameConstants.isfirstTime = false;
        }
        // Writes 2 to mark the first-fight tutorial as passed, but keeps an existing 3.
        if (PlayerPrefs.GetInt("FirstPlay") != 3)
        {
            PlayerPrefs.SetInt("FirstPlay", 2);
            PlayerPrefs.Save();
        }
        // The fighters are left alive for the warm-up menu, which finds them by tag.
        UnityEngine.Object.Instantiate(Resources.Load("SubMenus/WarmUpPlayersMenu"));
        Destroy(this.transform.root.gameObject);
    }
	public void changeEnemyIndexUp()
	{
		UFEBridgeScript.instance.enemyChangeIndexUp ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	
	
	public void changeEnemyIndexDown()
	{
		UFEBridgeScript.instance.enemyChangeIndexDown ();
		player2Name.text = UFEBridgeScript.instance.enemyName;
	}
	private void randomEnemyCountry()
	{
		int enemyCountryIndex = UnityEngine.Random.Range (1, ControllerScript.getArrayOfTeams ().Length);
	}
    public void addHealth()
    {
        
        
        
            // A purchase needs a bar below full, at least 100 coins and life under 5000, or
            // nothing happens; each one adds 150 life, saves it as stored health, takes 100 coins
            // and refreshes the header.
            if (ownhealth.fillAmount >= 1)
            {

            }
            else if (GameConstants.getCoins() >= 100)
            {
                if (UFE.config.player1Character.lifePoints >= 5000)
                {
                }
                else
                {
                    UFE.config.player1Character.lifePoints += 150;
                    GameConstants.setHealth(GameConstants.getCurrentPlayer(), UFE.config.player1Character.lifePoints);
                    GameConstants.updateCoins(GameConstants.getCoins() - 100);

                    GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                    // The alert reads descriptionText in its Awake, so it must be set before the
                    // prefab is instantiated.
                    AlertDialogManager.descriptionText = "Health Increased! 100 coins deducted.";
                    UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
                    // Life 4900 + 150 = 5050 is saved as is and shows as a full bar.
                    ownhealth.fillAmount = GameConstants.getHealth(GameConstants.getCurrentPlayer()) / 5000f;

                    Health = ownhealth.fillAmount;
                    PlayerHealthPercentage.text = (int)(Health * 100) + "%";


                }
            }
            else
            {

            }
      
    }

    public void UpdateBtn()
    {

       // The menu is only deactivated, so this object and its fields remain in the scene.
       this.transform.root.gameObject.SetActive(false);
        UnityEngine.Object.Instantiate(Resources.Load("Menus/UpdateMenu"));
    }

    public void AddStamina()
    {

      
        
        
            // A purchase needs a bar below full, at least 100 coins and PlayerStamina under 100.
            // The new value is stored stamina plus 10, so stored 50 becomes 60 even where
            // PlayerStamina had been set to 60.
            if (ownGauge.fillAmount >= 1)
            {

            }
            else if (GameConstants.getCoins() >= 100)
            {
                if (GameConstants.PlayerStamina >= 100)
                {
                }
                else
                {
                    GameConstants.PlayerStamina = GameConstants.getStamina(GameConstants.getCurrentPlayer()) + 10f;
                    Debug.Log("/////////////////////maxGaugePoints   " + GameConstants.PlayerStamina);


                    GameConstants.setStamina(GameConstants.getCurrentPlayer(), GameConstants.PlayerStamina);
                    GameConstants.updateCoins(GameConstants.getCoins() - 100);


                    GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
                    // The bought 10 goes on the stored power that the bar shows, also on levels 2 and 3.
                    ownGauge.fillAmount = GameConstants.PlayerStamina / 100f;
                    AlertDialogManager.descriptionText = "Power Increased! 100 coins deducted.";
                    UnityEngine.Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));

                    Strength = ownGauge.fillAmount;
                    PlayerPercentage.text = (int)(Strength * 100) + "%";

                    Debug.Log(",,,,,,tttt,,,,,,,,,,,,"+Strength);

                   


                }
            }
            else
            {

            }
      
    }
    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }
}
