/*
 * Drives the header bar: it shows coins, player name and avatar, stores the typed player name, and
 * handles the settings, profile, home and ad buttons. Awake publishes the instance as Share, and
 * other menus use it to call updateCoins and ChangeAvatar after they change stored data. Coins,
 * name and current player are read from GameConstants on each refresh, so the labels only change
 * when one of these methods runs. Ad buttons hand off to an AdController found by tag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// This is the main script that implements all the button logic
/// attached with header submenu i.e coins, buttons and band
/// </summary>
public class HeaderMenuListener : MonoBehaviour
{
    public Text coinsLabel;
    public Text playerName;


    int PLayerAvatarNumber;
    public Image CoinsImage;
    public static HeaderMenuListener Share;

    public InputField mainInputField;



    //Coin update
    public int currCoins;
    public int prevCoins;
    public float typeWriterSpeed;
    public GameObject[] stages;

    public Image PlayerAvatar;

    void Awake()
    {
        Share = this;
    }



    /// <summary>
    /// Called when instance is created.
    /// </summary>
    void Start()
    {
        int random = Random.Range (0, 3);

        mainInputField.text = GameConstants.getPlayerName();

        // Start also swaps the background music clip to BMSound before playing, so the menu music
        // replaces whatever clip was set.
        BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip =
            BackgroundMusicController.instance.BMSound;
        BackgroundMusicController.instance.play();

        ChangeAvatar();
    }


    /// <summary>
    /// Called once per frame.
    /// </summary>
    void Update()
    {
    }

    public void LockInput(InputField input)
    {
        // Non-empty text is saved as the player name. Empty text is replaced by "You" in both
        // PlayerPrefs and the field, so a blank name is never kept.
        if (input.text.Length > 0 && input.text != string.Empty)
        {
            PlayerPrefs.SetString("playerName", input.text);
            PlayerPrefs.Save();
            Debug.Log("Text has been entered");
            Debug.Log("temp player name" + input.text);
        }
        else if (input.text == string.Empty)
        {
            Debug.Log("Main Input Empty");
            PlayerPrefs.SetString("playerName", "You");
            input.text = "You";
        }

        // The versus menu may not exist, so its label is refreshed only when its Share instance is
        // set.
        if (VersusMenuListener.Share != null)
        {
            VersusMenuListener.Share.player1Name.text = GameConstants.getPlayerName();
        }
    }

    public void ChangeAvatar()
    {
        // The stored player index is offset by 26 to get the avatar file number. For example, a
        // stored 27 loads "CharacterAvatar/1".
        PLayerAvatarNumber = GameConstants.getCurrentPlayer() - 26;
        Debug.Log("number issss " + PLayerAvatarNumber);
        PlayerAvatar.sprite = Resources.Load<Sprite>("CharacterAvatar/" + PLayerAvatarNumber);
    }

    /// <summary>
    /// Updates the coins label.
    /// </summary>
    public void updateCoins()
    {
        // The label first pops from zero scale over 0.6 s, then a second tween settles it at full
        // scale. Both ignore time scale, so they run while the game is paused.
        iTween.ScaleFrom(coinsLabel.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,
            "ignoretimescale", true, "EaseType", "easeOutBounce"));
        iTween.ScaleTo(coinsLabel.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "Time", 0.2f,
            "ignoretimescale", true, "EaseType", "easeOutBounce", "delay", 0.05f));
        currCoins = GameConstants.getCoins();
        coinsLabel.text = "" + GameConstants.getCoins();

        playerName.text = GameConstants.getPlayerName().ToString();
        // The header name is also written into the UFE character config at the current player
        // index, so fights show the same name.
        UFE.config.characters[GameConstants.getCurrentPlayer()].characterName = playerName.text;
    }

    /// <summary>
    /// Settingses the button clicked.
    /// </summary>
    public void settingsButtonClicked()
    {
        Instantiate(Resources.Load("SubMenus/SettingsMenu"));
    }

    /// <summary>
    /// Adds the coins button clicked.
    /// </summary>
    public void addCoinsButtonClicked()
    {
        // Adds 100 coins and then refreshes the label.
        GameConstants.updateCoins((GameConstants.getCoins() + 100));
        updateCoins();
    }

    /// <summary>
    /// Updates the profile button clicked.
    /// </summary>
    public void updateProfileButtonClicked()
    {
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
    }

    /// <summary>
    /// Homes the button clicked.
    /// </summary>
    public void homeButtonClicked()
    {
        // Home only works outside the share and post-custom menus. In those two states the click
        // does nothing.
        if (MenuManager.state != MenuManager.MenuState.SHARE_MENU)
        {
            if (MenuManager.state != MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU)
            {
                MenuManager.state = MenuManager.MenuState.MAIN_MENU;

                ControllerScript.LoadMainMenuScene();
            }
        }
    }


    public void enableHomeButton()
    {
    }

    public void disableHomeButton()
    {
    }

    public void enableSettingButton()
    {
    }

    public void disableSettingButton()
    {
    }

    public void moreGamesButtonClicked()
    {
        GameObject adObject = GameObject.FindGameObjectWithTag("UI");
        if (adObject != null)
        {
            // The ad state is set before ChangeState so the controller acts on the rewarded case.
            // Nothing happens when no object tagged UI exists.
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    public void WatchVideoAdsClicked()
    {
        GameObject adObject = GameObject.FindGameObjectWithTag("UI");
        if (adObject != null)
        {
            AdConstants.currentState = AdConstants.States.OnRewarded;
            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }

    IEnumerator PlayText()
    {
        Debug.Log(currCoins + "......." + prevCoins);
        // The label counts one coin at a time from prevCoins toward currCoins, waiting
        // typeWriterSpeed between steps, and prevCoins ends equal to currCoins. For example, 100
        // to 103 shows 101, 102 and 103.
        int difference = currCoins - prevCoins;
        if (prevCoins < currCoins)
        {
            for (int i = 0; i < difference; i++)
            {
                prevCoins = prevCoins + 1;
                coinsLabel.text = prevCoins.ToString();
                yield return new WaitForSeconds(typeWriterSpeed);
            }
        }
        else if (prevCoins > currCoins)
        {
            // When coins go down, difference is negative, so i counts down to it. For example, 5
            // to 2 gives difference -3 and three steps: 4, 3 and 2.
            for (int i = 0; i > difference; i--)
            {
                prevCoins = prevCoins - 1;
                coinsLabel.text = prevCoins.ToString();
                yield return new WaitForSeconds(typeWriterSpeed);
            }
        }
    }
}
