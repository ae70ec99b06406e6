/*
 * Slides a panel in and out along local x with iTween, and pauses the game while the panel is
 * open. knobArrowButtonClicked toggles it. Opening sets timeScale to 0, and when the slide
 * finishes, iTween calls displayOtherButtons to pop in the two buttons. Closing hides those
 * buttons and restores timeScale to 1. In the Football_Match scene the joystick is also hidden
 * while open and shown again on close or destroy.
 */
using UnityEngine;

public class MoreGamesSlidingMenuManager : MonoBehaviour {
	public GameObject slidingBackground;
	public GameObject transparentBackgroudImage;
	public GameObject facebookButton;
	public GameObject rateUsButton;
	
	private bool isMenuOpen;
	private GameObject joystick;

	void Awake () {
		Debug.Log("--->>> " + Application.loadedLevelName);
		if(Application.loadedLevelName.Equals("Football_Match")){
			// The joystick is looked up only in this scene, and every later use checks the same
			// scene name before touching it.
			joystick = GameObject.FindGameObjectWithTag("MobileJoystick");
		}
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		// The menu starts closed, which also sets timeScale to 1, and the slide is animated over
		// 0.7 s.
		closeSlidingMenu(true);
	}

	void Start() {

	}

	//PUBLIC FUNCTIONS
	public void knobArrowButtonClicked(){
		if(isMenuOpen){
			closeSlidingMenu(true);
		}
		else{
			openSlidingMenu(true);
		}
	}

	public void facebookButtonClicked(){
	}

	public void rateusButtonClicked(){
		ControllerScript.hasUserRatedApp();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.cyvetor.play.real.basketball.games.league");
	}
	//PUBLIC FUNCTIONS END
	
	
	//PRIVATE FUNCTIONS
	private void openSlidingMenu(bool animated){
		Time.timeScale = 0;
		isMenuOpen = true;
		transparentBackgroudImage.SetActive(true);
		float time = 0.7f;
		if(!animated){
			time = 0;
		}
		// ignoretimescale is required because timeScale was just set to 0. Without it the tween
		// would not advance and oncomplete would never fire. oncomplete calls displayOtherButtons
		// by name on this object, so that string must match the method name.
		iTween.MoveTo(slidingBackground, iTween.Hash("x",28.18f, "y",0, "z",0, "Time",time, "isLocal",true, "EaseType","easeOutBounce","oncomplete","displayOtherButtons","oncompletetarget",gameObject,"ignoretimescale",true));
		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick.SetActive(false);
		}
	}
	
	private void closeSlidingMenu(bool animated){
		Time.timeScale = 1;
		isMenuOpen = false;
		transparentBackgroudImage.SetActive(false);
		facebookButton.SetActive(false);
		rateUsButton.SetActive(false);
		float time = 0.7f;
		if(!animated){
			time = 0;
		}
		// The closed position is local x -334.9 and the open position is local x 28.18.
		iTween.MoveTo(slidingBackground, iTween.Hash("x",-334.9f, "y",0, "z",0, "Time",time, "isLocal",true, "EaseType","easeOutBounce","ignoretimescale",true));
		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick.SetActive(true);
		}
	}
	
	
	private void displayOtherButtons(){
		facebookButton.SetActive(true);
		rateUsButton.SetActive(true);
		// ScaleFrom zero grows each button from nothing up to its current scale.
		iTween.ScaleFrom(facebookButton,iTween.Hash("x",0, "y",0, "z",0, "Time",0.6f, "isLocal",true,"ignoretimescale",true));
		iTween.ScaleFrom(rateUsButton,iTween.Hash("x",0, "y",0, "z",0, "Time",0.6f, "isLocal",true,"ignoretimescale",true));
	}
	
	//PRIVATE FUNCTIONS END

	void OnDestroy(){
		// Re-showing the joystick here keeps it from staying hidden if the menu is destroyed while
		// open.
		if(Application.loadedLevelName.Equals("Football_Match")){
			joystick.SetActive(true);
		}
	}
	
	
}
