/*
 * Popup offering coins for a video ad. Awake records itself in the static Share, removes the close
 * button unless enableCloseButton is set, and replaces the label only when descriptionText was
 * set, so the prefab's own text stays otherwise. Close and OK both clear the static confirm event
 * and destroy the popup. The watch-video button instead invokes the event's subscribers, destroys
 * the popup and, if a UI-tagged object exists, moves its AdController to the rewarded state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsVideoDialogManager : MonoBehaviour
{
    public static string coinText;
    public static bool enableCloseButton;

    public Text descriptionLabel;

    public GameObject closeButton;

    public GameObject alertBoxBody;
	public GameObject coinSound;

	public static CoinsVideoDialogManager Share;

    public static string descriptionText = null;

    public delegate void OnClickEvent();
    public static event OnClickEvent CoinsVideoDialogConfirmButtonClicked;
    public static bool shouldShowCoinWidget;
	

    void Awake()
    {
        Share = this;
        if (!enableCloseButton)
            Destroy(closeButton);

        if (descriptionText != null)
        {
            descriptionLabel.text = descriptionText;
        }

    }
    public void closeButtonClicked()
    {
        CoinsVideoDialogConfirmButtonClicked = null;
        Destroy(this.transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        // OK shows no video: like close, it leaves nothing waiting for one.
        CoinsVideoDialogConfirmButtonClicked = null;
       
        Destroy(this.transform.root.gameObject);
    }

    public void WatchVideoAdsClicked()
    {
        Debug.Log("ok button taped on alertbox");
        if (CoinsVideoDialogConfirmButtonClicked != null)
        {
            CoinsVideoDialogConfirmButtonClicked();
        }


        Destroy(this.transform.root.gameObject);
        GameObject BannerInComboSelection = GameObject.FindGameObjectWithTag("UI");
        if (BannerInComboSelection != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            // The state is written before ChangeState so the controller acts on OnRewarded.
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
}
