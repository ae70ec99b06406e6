/*
 * On-screen test panel that drives the AdController on the object tagged "UI": it switches
 * AdConstants.currentState to a screen state and calls ChangeState, or forces the game-over state
 * and asks ShowAd for a numbered ad. Start caches the controller and reports the become-active
 * state once. OnGUI redraws two columns of buttons sized from the current screen.
 */
using UnityEngine;

public class AdtestingButtons : MonoBehaviour {
    AdController adcontrol;

    // Use this for initialization
    void Start()
    {
        // Requires an object tagged "UI" with an AdController when Start runs, since every button
        // goes through this cached reference.
        adcontrol = GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>();
        // The state is set before ChangeState is called, the same order every state button below
        // keeps.
        AdConstants.currentState = AdConstants.States.OnBecomeActive;

        adcontrol.ChangeState();
    }
   


    /// <summary>
    /// Called for each GUI event, so all sizes are worked out again and follow screen size or
    /// rotation changes.
    /// </summary>
    public void OnGUI()
    {


        GUIStyle myButtonStyle = new GUIStyle();
        myButtonStyle.alignment = TextAnchor.LowerRight;
        myButtonStyle.fontSize = (int)(Screen.height * (0.06));
        myButtonStyle.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);



        // Font scales with width: on a 1080-pixel-wide screen 0.035 × 1080 = 37.8, which the int
        // cast truncates to 37.
        GUI.skin.button.fontSize = (int)(0.035f * Screen.width);
        float sizex = 0.35f * Screen.width;
        float sizey = 0.15f * Screen.height;
        // Buttons are 35% wide, so the first column spans 10–45% and the second 55–90% of the
        // width.
        float firstcolumnpos = 0.1f * Screen.width;
        float secondcolumnpos = 0.55f * Screen.width;



        // Full-height buttons sit at 0.05, 0.225, 0.4, 0.575 and 0.75 of the height, steps of
        // 0.175 (0.15 button plus 0.025 gap), the last ending at 0.9.
        Rect rect1 = new Rect(firstcolumnpos, 0.05f * Screen.height, sizex, sizey);
        if (GUI.Button(rect1, "Show\nBanner"))
        {
            adcontrol.ShowBannerAd();
        }

        Rect rect2 = new Rect(firstcolumnpos, 0.225f * Screen.height, sizex, sizey);

        if (GUI.Button(rect2, "Hide\nBanner"))
        {
            adcontrol.HideBannerAd();
        }

        Rect rect3 = new Rect(firstcolumnpos, 0.4f * Screen.height, sizex, sizey);

        if (GUI.Button(rect3, "Show\nVideo"))
        {
            // Each numbered ad button first forces the game-over state, so ShowAd is tried as it
            // would be on that screen.
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(2);
        }

        Rect rect4 = new Rect(firstcolumnpos, 0.575f * Screen.height, sizex, sizey);

        if (GUI.Button(rect4, "Show\nAdmob Interstitial"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(1);
        }
        Rect rect6 = new Rect(firstcolumnpos, 0.75f * Screen.height, sizex, sizey);

        if (GUI.Button(rect6, "Show\nUnity Video"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(3);
        }
        Rect rect7 = new Rect(secondcolumnpos, 0.05f * Screen.height, sizex, sizey);

        if (GUI.Button(rect7, "Show\nUnity Reward"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(9);
        }
        Rect rect8 = new Rect(secondcolumnpos, 0.225f * Screen.height, sizex, sizey);

        if (GUI.Button(rect8, "Show\nAdmob Reward"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ShowAd(12);
        }
        // The half-height state buttons start at 0.4 of the height and step by 0.1: a 0.075
        // button plus a 0.025 gap.
        Rect rect10 = new Rect(secondcolumnpos, 0.4f * Screen.height, sizex, sizey/2);
        if (GUI.Button(rect10, "MainMenu"))
        {
            AdConstants.currentState = AdConstants.States.OnMainMenu;
            adcontrol.ChangeState();
        }
        Rect rect11 = new Rect(secondcolumnpos, 0.5f * Screen.height, sizex, sizey / 2);
        if (GUI.Button(rect11, "PauseMenu"))
        {
            AdConstants.currentState = AdConstants.States.OnPause;
            adcontrol.ChangeState();
        }
        Rect rect12= new Rect(secondcolumnpos, 0.6f * Screen.height, sizex, sizey / 2);
        if (GUI.Button(rect12, "GameOver"))
        {
            AdConstants.currentState = AdConstants.States.OnGameOver;
            adcontrol.ChangeState();
        }
        Rect rect13 = new Rect(secondcolumnpos, 0.7f * Screen.height, sizex, sizey / 2);
        if (GUI.Button(rect13, "Rewarded"))
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            adcontrol.ChangeState();
        }
    }

}
