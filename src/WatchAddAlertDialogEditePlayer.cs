using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "SubMenus/UnlockCharacterDialog": a fighter is unlocked by two rewarded ads. The label shows
/// how many of them were watched for UserProfileData.Share.buttonNumber.
/// </summary>
public class WatchAddAlertDialogEditePlayer : MonoBehaviour
{
    public static WatchAddAlertDialogEditePlayer Share;
    public Text statusLabel;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        UpdateStatus();
    }

    public void UpdateStatus()
    {
        statusLabel.text = GameConstants.getAddNumber("TotalAdds" + UserProfileData.Share.buttonNumber) + "/2";
    }

    /// <summary>PluginCallBacksManager counts the ad once it is watched.</summary>
    public void WatchVideoAdsClicked()
    {
        GameConstants.CharacterUnlockButton = true;
        AdConstants.currentState = AdConstants.States.OnRewarded;
        GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
    }

    public void Closed()
    {
        Destroy(transform.root.gameObject);
    }
}
