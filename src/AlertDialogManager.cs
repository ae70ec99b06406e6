/*
 * Shows a one-shot alert popup whose text and close button are set by callers through the static
 * fields before the prefab is instantiated. OK runs any subscribers of the static confirm event,
 * close drops them, and both destroy the whole popup hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertDialogManager : MonoBehaviour
{
    public static string coinText;

    public Text descriptionLabel;

    public GameObject closeButton;

    public GameObject alertBoxBody;

    public static string descriptionText = null;
	public static bool enableCloseButton;

    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;
    public static bool shouldShowCoinWidget;
	

    void Awake()
    {
        if(!enableCloseButton)
            Destroy(closeButton);
        descriptionLabel.text = descriptionText;
        // ignoretimescale lets the bounce play even while Time.timeScale is zero.
        iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true, "EaseType", "easeOutBounce"));

    }
    public void closeButtonClicked()
    {
        // Clearing the static event drops every subscriber, so a later dialog cannot call handlers
        // left from this one.
        AlertDialogConfirmButtonClicked = null;
        Destroy(this.transform.root.gameObject);
    }

    public void okButtonClicked()
    {
        Debug.Log("ok button taped on alertbox");
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }

        Destroy(this.transform.root.gameObject);
    }

    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }
}
