/*
 * Runs the results screen shown after a fight, picking its text, buttons, rewards and saved
 * progress from UFE.gameMode and from whether UFEBridgeScript.instance.Category is "me". Awake
 * resets the buttons and hides the stars, then Start runs the branch for the current mode. Winning
 * branches start the StarShow coroutine, which waits three seconds and then reveals stars, saves
 * the star count and credits coins. Rank mode saves a provisional three-star count before StarShow
 * overwrites it. Show5starMenu runs for every mode and may open a rating dialog five seconds
 * later, while OnShow plays the delayed music and load sound.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;
using UnityEngine.UI;
using System;

/// <summary>
/// Inspector-wired UI objects drive everything here, so each referenced GameObject must be assigned
/// or the mode branches in Start will throw.
/// </summary>
public class DefaultVersusModeAfterBattleScreen : VersusModeAfterBattleScreen
{
    /// <summary>
    /// A sound to play when the screen is loaded.
    /// </summary>
    public AudioClip onLoadSound;

    /// <summary>
    /// The music that will play while this screen is active.
    /// </summary>
    public AudioClip music;

    /// <summary>
    /// The sound that will be played when the user confirms an action (Enter or Space by default).
    /// </summary>
    public AudioClip selectSound;

    /// <summary>
    /// The sound that will be played when the user cancels an action (Delete or Escape by default).
    /// </summary>
    public AudioClip cancelSound;

    /// <summary>
    /// The sound that will be played when the user navigates between options (Up and Down arrows, by default).
    /// </summary>
    public AudioClip moveCursorSound;

    /// <summary>
    /// Progress bar animated by INITSliders; it is hidden once it fills.
    /// </summary>
    public Slider SliderBar;

    /// <summary>
    /// Set only in map mode when the player wins; a third-round win gets 1 or 2, because integer
    /// Random.Range excludes its upper bound, and any other round gets 3.
    /// </summary>
    private int stars;

    /// <summary>
    /// Headline text, whose parent's first child is hidden on every losing path.
    /// </summary>
    public Text instruction;
    public Text coinLabel;
    public Text Congrats;

    public GameObject replayButton;
    public GameObject MainButtons;

    /// <summary>
    /// Stops all sound effects that are still being played when the screen is loaded.
    /// </summary>
    public bool stopPreviousSoundEffectsOnLoad;

    /// <summary>
    /// The delay before playing the on load sounds and musics.
    /// </summary>
    public float delayBeforePlayingMusic;
    /// <summary>
    /// Result buttons toggled per mode in Start; WatchWonDialogue is shown on wins and hidden again
    /// three seconds after Collect.
    /// </summary>
    public GameObject nextBattleButton,repeatBattleButton, mainMenuButton,WatchWonDialogue;

	/// <summary>
	/// The three star objects start hidden, and StarShow reveals one to three of them; in knockout
	/// mode their parents are hidden as well.
	/// </summary>
	public GameObject star1, star2, star3,StarEffects,moreGamesBtn;

    /// <summary>
    /// Coins credited by StarShow: 50, 100 or 150 by star count. Because it is public, its
    /// serialized value remains if no star rule matches.
    /// </summary>
    public int randomCoins;
    /// <summary>
    /// Indexed by star count minus one; StarShow activates child 0 and deactivates child 1 of the
    /// matching entry.
    /// </summary>
    public GameObject[] CoinsImage;

    /// <summary>
    /// Updates the screen logic in synchronization with the game logic.
    /// </summary>
    public override void DoFixedUpdate()
    {
        // Base update runs first, then keyboard/controller navigation plays the given clips and is
        // handed GoToMainMenu.
        base.DoFixedUpdate();
       

        this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
       
    }

    /// <summary>
    /// Resets the screen before Start picks a branch, so the stars stay hidden until StarShow turns
    /// them on.
    /// </summary>
    void Awake()
    {

        
        // The replay button is shown only when the recording flag reports support.
        if (GameConstants.isEveryPlayVideoSupported)
        {
			replayButton.SetActive (true);

        }

        else
        {
			replayButton.SetActive (false);

		}

        MainButtons.SetActive(true);

		WatchWonDialogue.SetActive(false);
        star1.SetActive(false);
		star2.SetActive(false);
		star3.SetActive(false);
    }

    /// <summary>
    /// Updates the screen's interface.
    /// </summary>
    public IEnumerator INITSliders()
    {
        

        

        // Yields once before the fill begins.
        yield return new WaitForSeconds(0f);
		
		
		float fill = 0;
		{
            while (fill <= 1.01f)
            {
                SliderBar.value = fill;
                yield return new WaitForSeconds(0.005f);
                if (SliderBar.value >= 1f)
                {
                    MainButtons.SetActive(true);
                    SliderBar.gameObject.SetActive(false);
                }
                fill += 0.01f;
            }
			
		}
		

    }

	/// <summary>
	/// Hides the battle objects and then branches on game mode to set the result text, buttons,
	/// analytics and progress. Wins in map, rank and multiplayer modes hand rewards to StarShow,
	/// and the final line always queues the rating prompt.
	/// </summary>
	void Start(){

		// The banner is requested only when an object tagged "UI" exists; FindGameObjectWithTag
		// returns only active objects.
		if (GameObject.FindGameObjectWithTag ("UI")) {
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ShowBannerAd ();
		}
        
	
		UFE.DisableCanvasScaler();
		
		
		UFEBridgeScript.instance.HeaderMenu.SetActive (true);
		// Deactivates the in-fight HUD and controller, looked up by tag, so they do not overlay
		// this screen.
		if (GameObject.FindGameObjectWithTag ("HUD") != null) {
			
			GameObject.FindGameObjectWithTag ("HUD").SetActive (false);

		}
		if (GameObject.FindGameObjectWithTag ("GameController") != null) {
			GameObject.FindGameObjectWithTag ("GameController").SetActive (false);

		}

		if (UFE.gameMode == GameMode.KnockoutMode) {

            GenericSingletonClass<AnalyticsManager>.Instance.LevelStatusOtherModes("KNOCKOUT mode", AnalyticsManager.levelState.LEVEL_ENDED, UFEGameConstants.getKnockoutMatchNumber()+1);

            // In knockout mode, a Category other than "me" ends the run: no coins, the summary
            // prefab opens, and the match counter resets to 0.
            if (UFEBridgeScript.instance.Category != "me")
            {
				instruction.text = "KNOCKED OUT";
				KnockoutSummaryManager.descriptionText = "KNOCKED OUT !!!";
                instruction.gameObject.transform.parent.GetChild(0).gameObject.SetActive(false);
                coinLabel.text = "0";
                Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                nextBattleButton.SetActive(false);
			    moreGamesBtn.SetActive(true);
			   StarEffects.SetActive(false);
                repeatBattleButton.SetActive(false);
                UFEGameConstants.setKnockoutMatchNumber(0);
            }
            else
            {
                // A knockout win pays 20 coins and advances the counter when enemyIndex is not 8.
                // When it is 8, the win pays 100, opens the winner summary and resets the counter.
                if (UFEBridgeScript.instance.enemyIndex != 8)
                {
                    instruction.text = GameConstants.getPlayerName() + " kick out " + UFEBridgeScript.instance.looserName;
                    GameConstants.updateCoins(GameConstants.getCoins() + 20);
                    coinLabel.text = string.Empty + 20;
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber()+1);
                    nextBattleButton.SetActive(true);
                }
                else
                {
                    GameConstants.updateCoins(GameConstants.getCoins() + 100);
                    instruction.text = "Congratulations";
                    KnockoutSummaryManager.descriptionText = "WINNER !!!";
                    Instantiate(Resources.Load("SubMenus/KnockoutEndSummary"));
                    UFEGameConstants.setKnockoutMatchNumber(UFEGameConstants.getKnockoutMatchNumber()+1);
                    UFEGameConstants.setKnockoutMatchNumber(0);
                    nextBattleButton.SetActive(false);
					moreGamesBtn.SetActive(true);
                    StarEffects.SetActive(false);
                    // Destroy is deferred to the end of the frame, so the star-hiding lines below
                    // still run in this call.
                    Destroy(this.gameObject);
                }
            }
            // Knockout mode never shows stars, in either outcome.
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
            StarEffects.SetActive(false);
			star1.transform.parent.gameObject.SetActive(false);
			star2.transform.parent.gameObject.SetActive(false);
			star3.transform.parent.gameObject.SetActive(false);
            

		} else if (UFE.gameMode == GameMode.MapMode) {
			nextBattleButton.SetActive (true);

            // Levels above 20 are reported under the HIGH_LEVEL_ENDED state and lower ones under
            // LEVEL_ENDED.
            if (VersusMenuListener.Share.levelNumber>20)
            {
                GenericSingletonClass<AnalyticsManager>.Instance.LevelStatus(AnalyticsManager.levelState.HIGH_LEVEL_ENDED, VersusMenuListener.Share.levelNumber);
            }
            else
            {
                GenericSingletonClass<AnalyticsManager>.Instance.LevelStatus(AnalyticsManager.levelState.LEVEL_ENDED, VersusMenuListener.Share.levelNumber);

            }
			Debug.Log ("detath check   "+UFEBridgeScript.instance.Category);
			if (UFEBridgeScript.instance.Category == "me") {
				// Unlocks the next map level only when the level played is the newest unlocked
				// one. For example, with 4 unlocked, winning level 4 makes it 5, while replaying
				// level 2 leaves it at 4. StarShow's completion message relies on this count.
				if ( LevelsMenuListener.Share.CurrentbuttonClicked == GameConstants.getUnlockedItems(GameConstants.NestedgameMode)) {
					GameConstants.setUnlockedItems(GameConstants.getUnlockedItems(GameConstants.NestedgameMode)+1);
				} 


			    if(UFE.config.currentRound==3)
				{
					stars = UnityEngine.Random.Range(1, 3);
				}
                else
				{
                            stars = 3;
				}

				instruction.text = "Level "+GameConstants.MapLevelNo+" cleared";
				nextBattleButton.SetActive (true);

				WatchWonDialogue.SetActive (true);
				// Started by name, so the string must match the coroutine method StarShow.
				StartCoroutine ("StarShow");

            }
            else {

				instruction.text = "Level "+GameConstants.MapLevelNo+" failed";
				Debug.Log ("level is failedddddddddddddd.....");
				instruction.gameObject.transform.parent.GetChild(0).gameObject.SetActive (false); 
                GameConstants.LostMatchTutorial++;
				nextBattleButton.SetActive (false);
				repeatBattleButton.SetActive (true);

				moreGamesBtn.SetActive (true);
				StarEffects.SetActive (false);
				// Reports the death with the level and the current player value minus 26.
				GenericSingletonClass<AnalyticsManager>.Instance.characterDeath(GameConstants.MapLevelNo, GameConstants.getCurrentPlayer() - 26);

                coinLabel.text = "0";


            }

		} else if (UFE.gameMode == GameMode.RankMode) {
			Debug.Log (GameConstants.RankMapLevelNo+"....Rank Mode............... "+GameConstants.getUnlockedRankLevel());
            GenericSingletonClass<AnalyticsManager>.Instance.LevelStatusOtherModes("RANKLEVEL mode", AnalyticsManager.levelState.LEVEL_ENDED, GameConstants.RankMapLevelNo);

            if (UFEBridgeScript.instance.Category == "me") {
				// Same newest-level rule as map mode, applied to the rank level counter.
				if (GameConstants.RankMapLevelNo == GameConstants.getUnlockedRankLevel()) {
					GameConstants.setUnlockedRankLevel(GameConstants.getUnlockedRankLevel()+1);

				} 
					
				instruction.text = "Level "+GameConstants.RankMapLevelNo+" cleared";

				WatchWonDialogue.SetActive (true);

				// Saves three stars right away; StarShow overwrites this three seconds later with
				// 1, 2 or 3 based on the fight result.
				GameConstants.SetStarsCount ("RankStars", GameConstants.RankMapLevelNo, 3);

				 
				StartCoroutine ("StarShow");

			} else {

				instruction.text = "Level "+GameConstants.RankMapLevelNo+" failed";
				Debug.Log ("level is failedddddddddddddd.....");
				instruction.gameObject.transform.parent.GetChild(0).gameObject.SetActive (false); 
				mainMenuButton.SetActive (true);
				nextBattleButton.SetActive (false);
				moreGamesBtn.SetActive (true);
				StarEffects.SetActive (false);
				repeatBattleButton.SetActive (true);
				GenericSingletonClass<AnalyticsManager>.Instance.characterDeath(GameConstants.RankMapLevelNo, GameConstants.getCurrentPlayer() - 26);
                coinLabel.text = "0";


			}

		}
        else if (UFE.gameMode == GameMode.MultiPlayerMode)
        {
            // In multiplayer, "me" gets the winner layout plus StarShow, which always awards three
            // stars and 150 coins; the other side gets no coins.
            if (UFEBridgeScript.instance.Category == "me")
            {
                instruction.text = "Guest Lose";
                WatchWonDialogue.SetActive(true);
                mainMenuButton.SetActive(true);
                nextBattleButton.SetActive(false);
                moreGamesBtn.SetActive(true);
                StarEffects.SetActive(false);
                repeatBattleButton.SetActive(false);
                StartCoroutine("StarShow");

            }
		else {

				instruction.text = "You Lose";
				Debug.Log ("level is failedddddddddddddd.....");
				instruction.gameObject.transform.parent.GetChild (0).gameObject.SetActive (false);
				mainMenuButton.SetActive (true);
				nextBattleButton.SetActive (false);
				moreGamesBtn.SetActive (true);
				StarEffects.SetActive (false);
				repeatBattleButton.SetActive (false);
                coinLabel.text = "0";
			}
        } else {
            Debug.Log("button is falseeeeeeee.....");
            // For other modes, the text depends only on whether the stored winner name equals the
            // local temporary player name.
            if (UFEBridgeScript.instance.winnerName == GameConstants.getTempPlayerName())
            {
				instruction.text = "Weldone" + UFEBridgeScript.instance.looserName;
			} else {

				instruction.text = "Better luck next time";
			}

			instruction.gameObject.transform.parent.GetChild (0).gameObject.SetActive (false); 
			nextBattleButton.SetActive (false);

		}

		// Runs for every mode; the coroutine itself checks rating status and Category.
		StartCoroutine ("Show5starMenu");

	}

	/// <summary>
	/// Waits five seconds and then opens the rating dialog prefab, but only if the user has not
	/// rated and Category is "me".
	/// </summary>
	public IEnumerator Show5starMenu (){

		Debug.Log ("GameConstants.RankMapLevelNo   " + GameConstants.RankMapLevelNo);
		yield return new WaitForSeconds (5f);
		if (!ControllerScript.hasUserRatedApp () && UFEBridgeScript.instance.Category == "me") {
			Instantiate (Resources.Load ("SubMenus/5StarRatingDialog"));
		}

	}

	/// <summary>
	/// Waits three seconds, then awards stars and coins by mode. Map and rank modes grade the win
	/// from DefaultBattleGUI.Share.bar and player 1's life bar. bar 1 gives one star and 50 coins.
	/// bar 2 with life below half gives two stars and 100. bar 2 with half or more gives three
	/// stars and 150. For example, bar 2 with fillAmount 0.4 shows two stars, saves 2 and credits
	/// 100.
	/// </summary>
	public IEnumerator StarShow()
	{
		yield return new WaitForSeconds (3f);
		StarEffects.SetActive (false);
		if (UFE.gameMode == GameMode.MapMode) {
                // The first two levels of the first world always give three stars and 150 coins,
                // whatever the fight result.
                if(GameConstants.MapLevelNo==1 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
                {
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                    CoinsImage[2].transform.GetChild(0).gameObject.SetActive(true);
                    CoinsImage[2].transform.GetChild(1).gameObject.SetActive(false);
                    randomCoins = 150;
                    GameConstants.SetStarsCount(("Stars" + GameConstants.NestedgameMode), LevelsMenuListener.Share.CurrentbuttonClicked, 3);
                }

                else if (GameConstants.MapLevelNo == 2 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
                {
                    star1.SetActive(true);
                    star2.SetActive(true);
                    star3.SetActive(true);
                    CoinsImage[2].transform.GetChild(0).gameObject.SetActive(true);
                    CoinsImage[2].transform.GetChild(1).gameObject.SetActive(false);
                    randomCoins = 150;
                    GameConstants.SetStarsCount(("Stars" + GameConstants.NestedgameMode), LevelsMenuListener.Share.CurrentbuttonClicked, 3);
                }
                else
                {
                    // These three checks are independent ifs whose conditions do not overlap. If
                    // bar is neither 1 nor 2, no star shows and randomCoins keeps its serialized
                    // value.
                    if (DefaultBattleGUI.Share.bar == 1)
                    {
                        star1.SetActive(true);
                        CoinsImage[0].transform.GetChild(0).gameObject.SetActive(true);
                        CoinsImage[0].transform.GetChild(1).gameObject.SetActive(false);
                        randomCoins = 50;
                        GameConstants.SetStarsCount(("Stars" + GameConstants.NestedgameMode), LevelsMenuListener.Share.CurrentbuttonClicked, 1);
                    }
                    if (DefaultBattleGUI.Share.bar == 2 && DefaultBattleGUI.Share.player1GUI.lifeBar.fillAmount < 0.5f)
                    {
                        star1.SetActive(true);
                        star2.SetActive(true);
                        CoinsImage[1].transform.GetChild(0).gameObject.SetActive(true);
                        CoinsImage[1].transform.GetChild(1).gameObject.SetActive(false);
                        randomCoins = 100;
                        GameConstants.SetStarsCount(("Stars" + GameConstants.NestedgameMode), LevelsMenuListener.Share.CurrentbuttonClicked, 2);
                    }
                    if (DefaultBattleGUI.Share.bar == 2 && DefaultBattleGUI.Share.player1GUI.lifeBar.fillAmount >= 0.5f)
                    {
                        star1.SetActive(true);
                        star2.SetActive(true);
                        star3.SetActive(true);
                        CoinsImage[2].transform.GetChild(0).gameObject.SetActive(true);
                        CoinsImage[2].transform.GetChild(1).gameObject.SetActive(false);
                        randomCoins = 150;
                        GameConstants.SetStarsCount(("Stars" + GameConstants.NestedgameMode), LevelsMenuListener.Share.CurrentbuttonClicked, 3);
                    }
            }
            Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));


            // A world counts as completed when its unlocked count equals 8 and it is the world
            // being played. Because Start already incremented the count, winning the newest level
            // that takes it from 7 to 8 shows the completion text.
            if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1) == 8 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1)
            {
                Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
                Congrats.text = "Congratulations! You have completed the North America.";
            }
            else if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2) == 8 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL2)
            {
                Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
                Congrats.text = "Congratulations! You have completed the Europe.";
            }
            else if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3) == 8 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL3)
            {
                Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
                Congrats.text = "Congratulations! You have completed the Asia.";
            }
            else if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4) == 8 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL4)
            {
                Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
                Congrats.text = "Congratulations! You have completed the Australia.";
            }
            else if (GameConstants.getUnlockedItems(GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5) == 8 && GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL5)
            {
                Debug.Log("level unlocked is " + GameConstants.getUnlockedItems(GameConstants.NestedgameMode));
                Congrats.text = "Congratulations! You have completed the All Continents.";
            }
            else {
                Congrats.text = "Cash earned";
            }
            // Credits the reward once, after the star rules have chosen it, and mirrors the amount
            // on the label.
            GameConstants.updateCoins(GameConstants.getCoins() + randomCoins);
            coinLabel.text = string.Empty + randomCoins;
			



        }
        // Rank mode uses the same bar and life grading as map mode, saved under "RankStars" for
        // the current rank level.
        if (UFE.gameMode == GameMode.RankMode)
        {

            if (DefaultBattleGUI.Share.bar == 1)
            {
                star1.SetActive(true);
                Debug.Log("1");
                CoinsImage [0].transform.GetChild(0).gameObject.SetActive (true);
                CoinsImage [0].transform.GetChild(1).gameObject.SetActive (false);
                randomCoins = 50;
                GameConstants.SetStarsCount("RankStars", GameConstants.RankMapLevelNo, 1);
            }
            if (DefaultBattleGUI.Share.bar == 2 && DefaultBattleGUI.Share.player1GUI.lifeBar.fillAmount < 0.5f)
            {
                star1.SetActive(true);
                star2.SetActive(true);
                Debug.Log("2");
                CoinsImage [1].transform.GetChild(0).gameObject.SetActive (true);
                CoinsImage [1].transform.GetChild(1).gameObject.SetActive (false);
                randomCoins = 100;
                GameConstants.SetStarsCount("RankStars", GameConstants.RankMapLevelNo, 2);
            }
            if (DefaultBattleGUI.Share.bar == 2 && DefaultBattleGUI.Share.player1GUI.lifeBar.fillAmount >= 0.5f)
            {
                star1.SetActive(true);
                star2.SetActive(true);
                star3.SetActive(true);
                Debug.Log("3");
                CoinsImage [2].transform.GetChild(0).gameObject.SetActive (true);
                CoinsImage [2].transform.GetChild(1).gameObject.SetActive (false);
                randomCoins = 150;
                GameConstants.SetStarsCount("RankStars", GameConstants.RankMapLevelNo, 3);
            }

            GameConstants.updateCoins(GameConstants.getCoins() + randomCoins);
            coinLabel.text = string.Empty + randomCoins;
        }
        // Multiplayer always grants the full three-star reward.
        if (UFE.gameMode == GameMode.MultiPlayerMode)
        {
			
			star1.SetActive (true);
			star2.SetActive (true);
			star3.SetActive (true);
			Debug.Log ("3");
			CoinsImage [2].transform.GetChild (0).gameObject.SetActive (true);
			CoinsImage [2].transform.GetChild (1).gameObject.SetActive (false);
			randomCoins = 150;
			GameConstants.updateCoins (GameConstants.getCoins () + randomCoins);
			coinLabel.text = string.Empty + randomCoins;
		}
    

	}

    /// <summary>
    /// Plays the music and load sound after delayBeforePlayingMusic. StopSounds runs immediately,
    /// before those delayed actions fire, so it cuts only sounds that were already playing.
    /// </summary>
    public override void OnShow()
    {
        base.OnShow();

       
            if (music != null)
            {
                UFE.DelayLocalAction(() => { UFE.PlayMusic(music); }, delayBeforePlayingMusic);
            }

            if (stopPreviousSoundEffectsOnLoad)
            {
                UFE.StopSounds();
            }

            if (onLoadSound != null)
            {
                UFE.DelayLocalAction(() => { UFE.PlaySound(onLoadSound); }, delayBeforePlayingMusic);
            }
  
    }
	

   

   
   
	/// <summary>
	/// Logs the rewarded-video request and then hands control to the ad controller. The state must
	/// be set to OnRewarded before ChangeState so the controller acts on it. Nothing happens if no
	/// object tagged "UI" is active.
	/// </summary>
	public void WatchVideoAdsClicked (){

		GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.FREE_COINS ,-1,-1);
		Debug.Log ("Watch Video Ad");
		GameObject UI = GameObject.FindGameObjectWithTag ("UI");
		if (UI != null) {
			AdConstants.currentState = AdConstants.States.OnRewarded;
			GameObject.FindGameObjectWithTag ("UI").GetComponent<AdController> ().ChangeState ();
		}
	}

	public void viewLastRecording()
	{


	}

	/// <summary>
	/// Refreshes the header coin display at once; the won dialog closes three seconds later through
	/// waitForSometime.
	/// </summary>
	public void OnCollectButtonClicked (){


		StartCoroutine ("waitForSometime");
		if (GameObject.FindGameObjectWithTag ("Header") != null) {


			GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		}


	}

	IEnumerator waitForSometime(){

		yield return new WaitForSeconds (3);

		WatchWonDialogue.SetActive (false);
	}

    /// <summary>
    /// Routes the clip through the shared background music controller.
    /// </summary>
    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }

    public void moreGames()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.moregames();
        Application.OpenURL(AdConstants.developerAccountLink);
    }
	/// <summary>
	/// Logs the rating tap and opens the store page built from AdConstants.packageName.
	/// </summary>
	public void RateUsButtonClicked (){
        GenericSingletonClass<AnalyticsManager>.Instance.rateus();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdConstants.packageName);
	}
}
