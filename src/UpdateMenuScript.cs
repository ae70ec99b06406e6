/*
 * Player upgrade screen. Start spawns the current player's model with an "versusopp" animation and
 * loads life and stamina for either the current player or the selected button's player. It shows
 * these as bar fills and percentages and copies them into VersusMenuListener. addStamina and
 * addPower open a shared dialog only when the player is below the cap of 100 stamina or 5000 life.
 * okBtnClicked saves, may switch the current player, hides the menu, and returns to the previous
 * or main menu after one second.
 */
using UnityEngine;

public class UpdateMenuScript : MonoBehaviour {
	private Transform mainCamera;
	private Vector3 camInit; 
	private Vector3 camFace; 
	private Vector3 camShirt;
	private Vector3 camLegs;
	public static UpdateMenuScript Share;
	public GameObject Player;
	public GameObject PlayerPostion;
 	public UnityEngine.UI.Image ownPower;
	public UnityEngine.UI.Image ownGauge;

	private int life;
	private float stamina;
	private int i;

	private int currCoins;
	private int prevCoins;

	public UnityEngine.UI.Text StaminaText;
	public UnityEngine.UI.Text HealthText;
	public delegate void OnClickEvent();


	public string dialogName;


	public void Awake(){
		Share = this;
	}

	void Start () {
		HeaderMenuListener.Share.ChangeAvatar();
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
		camInit = mainCamera.transform.position;
		camFace = new Vector3(-1.5f, 8f, -15f);
		camShirt = new Vector3(-1.5f, 7f, -15f);
		camLegs = new Vector3(-1.5f, 4f, -15f);

		Debug.Log("player isssssssss" + GameConstants.getCurrentPlayer());
		// The resource name is the player index minus 26, so current player 30 loads "Players/4".
		int current = GameConstants.getCurrentPlayer() - 26;
		Debug.Log("player isssssssss" + current);
		Player = (GameObject)Instantiate(Resources.Load("Players/" + current));
		Player.transform.parent = PlayerPostion.transform;
		Player.transform.localPosition = new Vector3(0,0,0);
		Player.transform.localScale = new Vector3(1,1,1);

		Animator Anim = Player.GetComponent<Animator>();

		if (Anim == null)
		{	
			Anim = Player.AddComponent<Animator>();
		}

		// The override controller wraps MC_Controller with no clips replaced, so the base
		// controller's states play.
		AnimatorOverrideController AOC = new AnimatorOverrideController();
		AOC.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("MC_Controller");
		Anim.runtimeAnimatorController = AOC;
		Anim.Play("versusopp");

		Player.transform.localRotation = Quaternion.Euler(0, 140, 0);
		UFEBridgeScript.instance.setCameraToInitialPosition ();

		if (GameConstants.GetButtonNum () == 0 || GameConstants.GetVersus()) {

			Debug.Log("//////////////////////Button == 0");
			GameConstants.playerLife = GameConstants.getHealth (GameConstants.getCurrentPlayer ());
			GameConstants.playerStamina = GameConstants.getStamina (GameConstants.getCurrentPlayer ());
		} else {
			Debug.Log("//////////////////////Button not 0");
			// Button players are offset by 17, so button 2 reads the stats of player 19.
			// okBtnClicked saves the current player with the same offset.
			GameConstants.playerLife = GameConstants.getHealth (UserProfileData.Share.buttonNumber + 17);
			GameConstants.playerStamina = GameConstants.getStamina (UserProfileData.Share.buttonNumber + 17);
		}

		Debug.Log("Sultan..........................." + GameConstants.playerLife);

		// Life is scaled against 5000 and stamina against 100. For example, life 2500 gives a fill
		// of 0.5, which shows "50%".
		ownPower.fillAmount = GameConstants.playerLife / 5000f;
		ownGauge.fillAmount = GameConstants.playerStamina / 100f;

		VersusMenuListener.Share.Strength = ownGauge.fillAmount;
		// The int cast truncates the percentage rather than rounding it.
		int percentageStamina = (int)(VersusMenuListener.Share.Strength * 100);
		StaminaText.text = percentageStamina.ToString() + "%";

		VersusMenuListener.Share.Health = ownPower.fillAmount;
		int percentageHealth = (int)(VersusMenuListener.Share.Health * 100);
		HealthText.text = percentageHealth.ToString() + "%";
		 
	}


	public void backButtonClicked()
	{if (!GameConstants.GetVersus()) {
						// Outside versus mode the previous screen is recreated from a resource. In
						// versus mode the existing versus menu is re-shown instead.
						Instantiate (Resources.Load ("Menus/PlayerProfileMenu"));
				} else {
						if (VersusMenuListener.Share != null) {
								VersusMenuListener.Share.transform.root.gameObject.SetActive(true);
						} 
				}
		Destroy(transform.root.gameObject);
	}

	public void MainMenu()
	{ if (!GameConstants.GetVersus()) {
						Instantiate (Resources.Load ("Menus/MainMenu"));
				}
		Destroy(transform.root.gameObject);
	}
	
	public void addStamina(){
		Debug.Log("staminaaaaaa is  update" + GameConstants.playerStamina);

		// Stops at the cap when either the bar fill or the raw stored value has reached it.
		if(ownGauge.fillAmount >= 1 || GameConstants.playerStamina >= 100){
			//nothing to do 
		}else{
			dialogName = " STAMINA ";
			Instantiate(Resources.Load("SubMenus/AddStaminaDialog"));
			// Subscribes the dialog's coin and ad handlers to its static events, adding another
			// subscription on each call.
			AddStaminaDialogListener.AlertDialogUpdatePlayer += AddStaminaDialogListener.Share.addStaminaThroughCoins;
			AddStaminaDialogListener.AlertDialogUpdatePlayerThroughAd += AddStaminaDialogListener.Share.addStaminaThroughAds;}
		
	}

	public void addPower(){
		if(ownPower.fillAmount >= 1 || GameConstants.playerLife >= 5000){
			//nothing to do 
		}else{

			dialogName = " POWER ";
			Instantiate(Resources.Load("SubMenus/AddStaminaDialog"));
			AddStaminaDialogListener.AlertDialogUpdatePlayer += AddStaminaDialogListener.Share.AddPowerThroughCoins;
			AddStaminaDialogListener.AlertDialogUpdatePlayerThroughAd += AddStaminaDialogListener.Share.addPowerThroughAds;}
	}

	public void okBtnClicked(){
	     
		// Stores the player name under the "tempPlayerName" key and writes PlayerPrefs to disk.
		PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
		PlayerPrefs.Save();
		if (GameObject.FindGameObjectWithTag ("Header") != null) {
				GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();
		} 
		if (GameConstants.GetButtonNum () != 0) {
						Debug.Log ("///////////////////// " + GameConstants.GetButtonNum ());
						// A nonzero button makes that button's player current, using the same +17
						// offset as Start.
						GameConstants.saveCurrentPlayer (GameConstants.GetButtonNum () + 17);
						HeaderMenuListener.Share.ChangeAvatar ();
						// Navigation is delayed by one second through Invoke on this component.
						Invoke ("backButtonClicked", 1f);
				} else if (GameConstants.GetButtonNum () == 0) {
						Invoke ("MainMenu", 1);
				}
 
				if (VersusMenuListener.Share != null) {
			VersusMenuListener.Share.transform.root.gameObject.SetActive(true);
						} 
		// Hidden, not destroyed, so the Invoke above still runs; the method it calls destroys the menu.
		transform.root.gameObject.SetActive(false);
	}

	public void ButtonSound(AudioClip ButtonSound) {

		// The clip is passed on to the background music controller, which plays it.
		BackgroundMusicController.instance.playButtonSound(ButtonSound);

	}

}
