using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



/// <summary>
/// This class is used to implement player profile menu's business logic
/// </summary>
public class UserProfileData : MonoBehaviour
{
	/// <summary>
	/// The nameLabel textField.
	/// </summary>
	public Text nameLabel;

	/// <summary>
	/// The age TextField.
	/// </summary>
	public Text ageLabel;

	/// <summary>
	/// The status label TextField.
	/// </summary>
	public Text status;

	/// <summary>
	/// The item cost Text label.
	/// </summary>
	public Text itemCost;

	/// <summary>
	/// The ok Button.
	/// </summary>
	public GameObject okButton;

	/// <summary>
	/// The buy button.
	/// </summary>
	public GameObject buyButton;

    /// <summary>
    /// The player position.
    /// </summary>
    public GameObject PlayerPostion;

	/// <summary>
	/// The displayed player model.
	/// </summary>
    public GameObject Player;

	/// <summary>
	/// The dummy button color GameObject.
    /// To Select the initial Button at first time
	/// </summary>
    public GameObject DummyButtonColor;

	/// <summary>
	/// The customization menu.
	/// </summary>
    public GameObject PlayerCustomizationMenu;

	/// <summary>
	/// The unlock all character button.
	/// </summary>
    public GameObject UnLockAllCharacterButton;

	/// <summary>
	/// The string to store the name of the item.
	/// </summary>
    private string itemName;

	/// <summary>
	/// The button number.
	/// </summary>
    public int buttonNumber;

	/// <summary>
	/// The bg material.
	/// </summary>
    public Material bg;

	/// <summary>
	/// The ground material.
	/// </summary>
    public Material ground;

	/// <summary>
	/// The tutorial Image.
	/// </summary>
    public Image TutorialImage;

	/// <summary>
	/// The player Image.
	/// </summary>
    public Image PlayerImage;

	/// <summary>
	/// The point arrow Image.
	/// </summary>
    public Image PointArrow;

	/// <summary>
	/// An array containing all the GameObjects of character locks.
	/// </summary>
    public GameObject[] locks;

	/// <summary>
	/// The string to store the players name.
	/// </summary>
    private string name;

	/// <summary>
	/// The integer to store the players age.
	/// </summary>
    private int age;

	/// <summary>
	/// The ingame canvas GameObject.
	/// </summary>
    public GameObject Canvas;

	/// <summary>
	/// The new unlocked Screen GameObject.
	/// </summary>
	public GameObject NewUnlockScreen;

	/// <summary>
	/// The select player buttons GameObject container.
	/// </summary>
	public GameObject SelectPlayerButtons;

	/// <summary>
	/// The arrow GameObject.
	/// </summary>
	public GameObject arrow;

	/// <summary>
	/// The current player Index.
	/// </summary>
	public int currentPlayer;

	/// <summary>
	/// The scrol rect required for players scrolling.
	/// </summary>
    public ScrollRect scrolRect;

	/// <summary>
	/// The integer value to set the team1 index.
	/// </summary>
    int indexOfTeam1 = 1;

	/// <summary>
	/// The integer value used to rotate the players.
	/// </summary>
    int RotatePlayer = 5;

	/// <summary>
	/// The camera transform .
	/// </summary>
    private Transform mainCamera;

	/// <summary>
	/// The camera positions e.g Init, Face,Shirt, Legs
	/// </summary>
    Vector3 camInit, camFace, camShirt, camLegs;

	/// <summary>
	/// The custom menu state.
	/// </summary>
	public static customPlayerMenuState customMenuState = customPlayerMenuState.NONE;

	/// <summary>
	/// The close button to close the customization player menu.
	/// </summary>
    public GameObject closeBtn;

	/// <summary>
	/// The array of the team logos.
	/// </summary>
    private string[] arrayOfTeamLogo;

	/// <summary>
	/// The float containing the scrolling Value required when th player scrolls the menu list.
	/// </summary>
    float ScrolValue = 0.1f;

    public static UserProfileData Share;


    void Awake()
    {
        Share = this;
    }


    /// <summary>
    /// This void is used to initialize the profile menu.
    /// </summary>
    void Start()
    {
        NewUnlockScreen.SetActive(false);
        SelectPlayerButtons.SetActive(true);
        arrow.SetActive(true);

        if (PlayerPrefs.GetInt("FirstPlay") == 2 || PlayerPrefs.GetInt("FirstPlay") == 3)
        {
            Debug.Log("sssssssssssssssssssssssssss first playss     ");
            PlayerImage.transform.SetParent(Canvas.transform);
            okButton.transform.SetParent(Canvas.transform);
            PointArrow.enabled = false;
            TutorialImage.enabled = false;
        }
		HeaderMenuListener.Share.ChangeAvatar();
        if (PlayerPrefs.GetInt("FirstPlay") == 1)
        {
            TutorialImage.enabled = true;
            PointArrow.enabled = true;

            PlayerImage.transform.SetParent(TutorialImage.transform);
            okButton.transform.SetParent(TutorialImage.transform);
        }

        this.mainCamera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        this.camInit = this.mainCamera.transform.position;

        // set the values for the new camera positions.
        this.camFace = new Vector3(-1.5f, 8f, -15f);
        this.camShirt = new Vector3(-1.5f, 7f, -15f);
        this.camLegs = new Vector3(-1.5f, 4f, -15f);

        this.nameLabel.text = GameConstants.getPlayerName();

        this.status.text = string.Empty;
        this.buyButton.SetActive(false);
        this.okButton.SetActive(true);

        GameConstants.unlockLimitedItems();

        for (int i = 0; i < locks.Length; i++)
        {
            if (GameConstants.isItemUnlocked("Player" + (i + 27)))
            {
                locks[i].gameObject.SetActive(false);
            }
        }

        currentPlayer = GameConstants.getCurrentPlayer() - 26;
		int ButtonNumber = GameConstants.getCurrentPlayer() - 26;
        this.Player = Instantiate(Resources.Load("Players/" + ButtonNumber)) as GameObject;
        this.Player.transform.parent = PlayerPostion.transform;
        this.Player.transform.localPosition = new Vector3(0, 0, 0);
        this.Player.transform.localScale = new Vector3(1000, 1000, 1000);

        Animator anim = this.Player.GetComponent<Animator>();
        anim.runtimeAnimatorController = Resources.Load("Players/Dragon") as RuntimeAnimatorController;
        anim.SetFloat("Blend", ButtonNumber -1);
        anim.Play("PlayAction");
        print("zentanor   " + (ButtonNumber - 1));

        this.Player.transform.localRotation = Quaternion.Euler(0, 140f, 0);

        // Highlights the currently selected profile's button.
        locks[(ButtonNumber - 1)].transform.parent.transform.parent.GetComponent<Animator>().enabled = true;
        DummyButtonColor = locks[(ButtonNumber - 1)].transform.parent.transform.parent.gameObject;

        for (int i = 0; i < HeaderMenuListener.Share.stages.Length; i++)
        {
            HeaderMenuListener.Share.stages[i].SetActive(false);
        }
        if (!GameConstants.shoudDisplayUnlockAllCharBtn())
        {
            UnLockAllCharacterButton.SetActive (false);
        }
    }

    void Update()
    {
        this.RotatePlayer = this.RotatePlayer + 1;
        this.Player.transform.localRotation = Quaternion.Euler(0, RotatePlayer, 0);
    }

	/// <summary>
	/// Implementing the Back button logic.
	/// </summary>
    public void backButtonClicked()
    {
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy (transform.root.gameObject);
    }


    /// <summary>
    /// The nok Button's  logic.
    /// </summary>
    public void okBtnClicked()
    {
        name = nameLabel.text;

        PlayerPrefs.SetString("tempPlayerName", GameConstants.getPlayerName());
        PlayerPrefs.Save();

        HeaderMenuListener.Share.prevCoins = GameConstants.getCoins();
        if (GameObject.FindGameObjectWithTag("Header") != null)
        {
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        if (buttonNumber != 0)
        {
            Debug.Log("///////////////////// " + buttonNumber);
            GameConstants.saveCurrentPlayer(buttonNumber + 26);
			HeaderMenuListener.Share.ChangeAvatar();
            Invoke("backButtonClicked", 1f);

        }
        else if (buttonNumber == 0)
        {
            Invoke("backButtonClicked", 1f);
        }
    }

    /// <summary>
    /// Weither the Item is unlocked or not.
    /// </summary>
    /// <param name="buttonClicked">Button clicked.</param>
    public void ItemButtonClicked(GameObject buttonClicked)
    {
        this.buttonNumber = int.Parse(buttonClicked.name);
        Debug.Log("buttonNumber..."+buttonNumber);
        if (GameConstants.isItemUnlocked("Player" + (this.buttonNumber + 26)))
        {
            this.buyButton.SetActive(false);
            this.okButton.SetActive(true);
        }
        else
        {
            this.okButton.SetActive(false);
            this.buyButton.transform.SetParent(buttonClicked.transform);
            this.buyButton.transform.position = buttonClicked.transform.GetChild(2).position;
            this.buyButton.SetActive(true);
            this.itemCost.text = "" + GameConstants.itemPrice[this.buttonNumber - 1];
        }

        /**Put our desired character object**/
        Destroy (this.Player.gameObject);
		this.Player = Instantiate(Resources.Load("Players/" + buttonNumber)) as GameObject;

        this.Player.transform.parent = PlayerPostion.transform;
        this.Player.transform.localPosition = new Vector3(0, 0, 0);
        this.Player.transform.localScale = new Vector3(1000, 1000, 1000);
		Animator anim = this.Player.GetComponent<Animator>();
		anim.runtimeAnimatorController = Resources.Load("Players/Dragon") as RuntimeAnimatorController;
		anim.SetFloat("Blend", this.buttonNumber - 1);
		anim.Play("PlayAction");

        DummyButtonColor = buttonClicked.transform.parent.gameObject;

        this.Player.transform.localRotation = Quaternion.Euler(0, 140, 0);
    }


    /// <summary>
    /// The player's instantiate method.
    /// </summary>
    private void InstantiatePlayer()
    {
        GameObject PlayerPrefab = Instantiate(Resources.Load("Menus/PlayerMenu")) as GameObject;
        PlayerPrefab.transform.parent = transform.root.gameObject.transform;
        PlayerPrefab.transform.position = new Vector3(-268.6f, -161.28f, -65.28f);
        PlayerPrefab.transform.localScale = new Vector3(300, 300, 300);
    }

    /// <summary>
    /// This method is used to unlock the respective items with coins.
    /// </summary>
	public void unlockItem()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.characterUnlock(buttonNumber);

        if (GameConstants.getCoins() >= GameConstants.itemPrice[this.buttonNumber - 1])
        {
            Debug.Log(".............PLayer_ID_Coins"+ buttonNumber);
            GameConstants.updateCoins((GameConstants.getCoins() - GameConstants.itemPrice[buttonNumber - 1]));
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockItem("Player" + (this.buttonNumber + 26));

            Destroy(locks[this.buttonNumber - 1].gameObject);
            buyButton.SetActive(false);
            SelectPlayerButtons.SetActive(false);
            arrow.SetActive(false);
            NewUnlockScreen.SetActive(true);
            PlayerPostion.transform.localPosition = new Vector3(-522.6f, -376.8f, -11.97917f);
            okButton.SetActive(true);

            status.text = "bought successfully";
        }
        else
        {
            status.text = "not enough Coins";
			GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
        }
        Invoke("hideCoinStatusLabel", 0.5f);
    }

    /// <summary>
    /// This void is used to clear the coin status label.
    /// </summary>
    void hideCoinStatusLabel()
    {
        status.text = "";
    }

    public void selectPlayer()
    {

    }

    /// <summary>
    /// This method is used to unlock the items with the help of Ads.
    /// </summary>
    public void unlockItemThroughAdd()
    {
        GenericSingletonClass<AnalyticsManager>.Instance.characterUnlock(buttonNumber);
        Debug.Log(".............PLayer_ID_ADDs" + buttonNumber);
        GameConstants.unlockItem("Player" + (this.buttonNumber + 26));
         for (int i = 0; i < locks.Length; i++)
        {
            if (locks[i] != null && GameConstants.isItemUnlocked("Player" + (i + 27)))
            {
                    Destroy(locks[i].gameObject);
            }
        }
        if (GameConstants.isItemUnlocked("Player" + (this.buttonNumber +26)))
        {
            this.buyButton.SetActive(false);
            SelectPlayerButtons.SetActive(false);
            arrow.SetActive(false);
            NewUnlockScreen.SetActive(true);
            PlayerPostion.transform.localPosition = new Vector3(-522.6f, -376.8f, -11.97917f);
            okButton.SetActive(true);
        }
        else
        {
            this.okButton.SetActive(false);
            this.buyButton.SetActive(true);
            this.itemCost.text = "" + GameConstants.itemPrice[this.buttonNumber - 1];
        }
    }

    public void WatchAddAlertDialog(GameObject buttonClicked)
    {
        Instantiate(Resources.Load("SubMenus/UnlockCharacterDialog"));
    }

    public void UnlockAllCharactersInApp()
    {
        
        for (int i = 0; i < 12; i++)
        {
            GameConstants.unlockItem("Player" + (i + 27));
            locks[i].gameObject.SetActive(false);
        }
        okButton.SetActive(true);
        buyButton.SetActive(false);

        UnLockAllCharacterButton.SetActive(false);
        PlayerPrefs.SetInt("UnlockAllCharBtn_KEY", 0);
        PlayerPrefs.Save();
    }

    public void UnlockAllCharacters()
    {
        IAPGameConstants.IAP_UnlockCharacters();
    }

    public void PlayerCustomization()
    {
        Instantiate(Resources.Load("Menus/PlayerCustomization"));
        Destroy(transform.root.gameObject);
    }

    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }

    /// <summary>
    /// This enum is used as custom player's state.
    /// </summary>
    public enum customPlayerMenuState
    {
        NONE = 0,
        SKIN_MENU,
        SHIRT_MENU,
        BAND_MENU,
        TROUSER_MENU,
        BELT_MENU,
        HAIR_MENU
    }


    public void RightScrollClicked()
    {
        scrolRect.verticalNormalizedPosition += ScrolValue + Time.deltaTime / 2;
    }
    public void LeftScrollClicked()
    {
        scrolRect.verticalNormalizedPosition -= ScrolValue + Time.deltaTime / 2;
    }

}
