using UnityEngine;

/// <summary>
/// Offers a rewarded ad during the fight; PluginCallBacksManager runs the pin-up and closes it.
/// </summary>
public class PinUpDialogListener : MonoBehaviour
{
    public static PinUpDialogListener Share;

    void Awake()
    {
        Share = this;
    }

    public void WatchVideoAdsClicked()
    {
        GameConstants.PinUpButtonClick = true;
        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
    }

    public void GlobalClose()
    {
        Time.timeScale = 1;
        Destroy(transform.root.gameObject);
    }
}
