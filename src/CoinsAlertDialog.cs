using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// This class is used on coins alertdialog which is displayed when a custom event is triggered.
/// </summary>
public class CoinsAlertDialog : MonoBehaviour
{
	/// <summary>
	/// The required coins.
	/// </summary>
	public static int requiredCoins;
	/// <summary>
	/// The required coins label.
	/// </summary>
	public Text requiredCoinsLabel;

	void Start () 
	{
		requiredCoinsLabel.text = "" + requiredCoins;
	}
	
	void Update () 
	{
		
	}

    
    /// <summary>
    /// This method is used when player clicks on watch the ad button of the alert dialog.
    /// </summary>
	public void WatchVideoAdsClicked()
  {
        GenericSingletonClass<AnalyticsManager>.Instance.rewarded_watch(AnalyticsManager.rewardedstate.FREE_COINS, -1, -1);
        GameObject adObject = GameObject.FindGameObjectWithTag("UI");
        if (adObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
        Destroy(transform.root.gameObject);
    }
    
    /// <summary>
    /// This method is used when player clicks on exit button of the alert dialog.
    /// </summary>
	public void exitButton() 
  {
         Destroy(transform.root.gameObject);
  }

  public void ButtonSound(AudioClip ButtonSound)
  {
      BackgroundMusicController.instance.playButtonSound(ButtonSound);
  }
}//------------------- CoinsAlertDialog END -------------------//
