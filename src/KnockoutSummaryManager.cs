using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Knockout summary dialog. Awake shows the static descriptionText, so set it before
/// instantiating the prefab.
/// </summary>
public class KnockoutSummaryManager : MonoBehaviour
{
    public static string descriptionText = null;

    public Text descriptionLabel;

    void Awake()
    {
        descriptionLabel.text = descriptionText;
    }

    public void closeButtonClicked()
    {
        Destroy(this.transform.root.gameObject);
    }
}
