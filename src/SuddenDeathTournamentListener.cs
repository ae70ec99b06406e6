using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "Menus/SuddenDeathTournament", the knockout screen. The enemy is the knockout match number + 1,
/// so the matches run through enemies 1 to 8; the fight button leads on to the combo selection.
/// </summary>
public class SuddenDeathTournamentListener : MonoBehaviour
{
    public Text matchLabel;

    void Start()
    {
        int match = UFEGameConstants.getKnockoutMatchNumber();
        UFEBridgeScript.instance.enemyIndex = match + 1;
        matchLabel.text = "Match " + (match + 1) + ": " + UFE.config.characters[match + 1].characterName;
    }

    public void fightButtonClicked()
    {
        Instantiate(Resources.Load("Menus/ComboSelectionMenu"));
        Destroy(transform.root.gameObject);
    }
}
