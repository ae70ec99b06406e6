/*
 * Every frame, hides the menu player model while the fight or versus menu is active and shows it
 * otherwise.
 */
using UnityEngine;

public class MenuPlayerController : MonoBehaviour
{
    public GameObject player;

	void Start ()
    {
		
	}
	
	void Update ()
    {
        if (UFEBridgeScript.state == UFEBridgeScript.MenuState.FIGHT_MENU || UFEBridgeScript.state == UFEBridgeScript.MenuState.VERSUS_MENU)
        {
            this.player.SetActive (false);
        }
        else
        {
            this.player.SetActive (true);
        }
	}
}
