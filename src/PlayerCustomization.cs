/*
 * Runs a character customization menu. Start spawns the current player's model, records the
 * character's original glove, shorts, shoe and tattoo textures, resets the item lock visuals and
 * places a selection marker on each saved item. Picking an item previews its texture on the
 * character's config material and points the one buy button at that category's purchase handler
 * through a static event. Header buttons move the camera to a marker over time and undo previews
 * of locked items. Closing restores the recorded textures, confirming saves the chosen items, and
 * both swap in another menu and destroy this one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCustomization : MonoBehaviour {
    /// <summary>
    /// Parent for the spawned player model; Start places the model at this object's local origin.
    /// </summary>
    public GameObject PlayerPostion;
    public GameObject Player;
    public GameObject buyButton;
    public GameObject okButton;


    public GameObject SelectHeaderButon;
    public GameObject SelectGlovesButon;
    public GameObject SelectShortsButon;
    public GameObject SelectShoesButon;
    public GameObject SelectTattoosButon;
    /// <summary>
    /// Object moved by Update along the line from startMarker to endMarker.
    /// </summary>
    public GameObject LerpCamera;
    /// <summary>
    /// Header button currently drawn as selected (grey, scaled 1.2). ConfermSelection resets it to
    /// white at scale 1 before it highlights the next header.
    /// </summary>
    public GameObject Previous;
    public GameObject LookAt;

    /// <summary>
    /// Textures the character used on entry, captured in Start. They are used to undo previews of
    /// items that are still locked, and to restore everything on close.
    /// </summary>
    public Texture Gloves;
    public Texture Shorts;
    public Texture Shoes;
    public Texture Tattoos;
    public Texture FadeImage;

    public Material PlayerMaterial;
    public Material FadeImageMaterial;

    /// <summary>
    /// Item buttons per category, indexed from 0. The item number for element i is i + 1, and each
    /// button's name must parse as that number. Child 1 holds the preview mesh and child 2 is
    /// hidden once the item is unlocked.
    /// </summary>
    public GameObject[] GlovesButton;
    public GameObject[] ShortsButton;
    public GameObject[] ShoesButton;
    public GameObject[] TattoosButton;


    float distCovered;

    public Text itemCost;
    /// <summary>
    /// 1-based item number last picked in each category, parsed from the button name. It stays 0
    /// until the user picks an item, and 0 means there is nothing to save or revert.
    /// </summary>
    public int CurrentGlovesNumber;
    public int CurrentShortsNumber;
    public int CurrentShoesNumber;
    public int CurrentTattoosNumber;
   



    public Transform startMarker;
    public Transform endMarker;
    public Transform endMarkerGloves;
    public Transform endMarkerShorts;
    public Transform endMarkerShoes;
    public Transform endTattooMarker;
    /// <summary>
    /// Camera travel speed in world units per second; Update multiplies elapsed time by it.
    /// </summary>
    public float speed = 1.0F;
    /// <summary>
    /// Time the current camera move began, reset by ConfermSelection.
    /// </summary>
    public float startTime;
    /// <summary>
    /// Distance from startMarker to endMarker, set by ConfermSelection and used by Update to turn
    /// distance travelled into a 0..1 fraction.
    /// </summary>
    private float journeyLength;
   

    bool Scroll = true;

    public int unlockItems = 1;

    /// <summary>
    /// Static event that BuyButtonClicked invokes. Each selection method clears it and subscribes
    /// one category buy handler, so a purchase always applies to the category picked last.
    /// </summary>
    public delegate void OnClickEvent();
    public static event OnClickEvent PlayerCustomizationCurrentItem;

    public ScrollRect GlovesscrolRect;
    public ScrollRect ShortsscrolRect;
    public ScrollRect ShoesscrolRect;

    public float ScrolValue;
    public float SliderOffsets;
    public float SliderDividedFactor;


    /// <summary>
    /// Last instance to run Awake, used as a static handle to this menu.
    /// </summary>
    public static PlayerCustomization Share;

    void OnEnable()
    {
        PlayerCustomizationCurrentItem += PlayerCustomizationCurrentItem;
    }
    void OnDisable()
    {
        PlayerCustomizationCurrentItem -= PlayerCustomizationCurrentItem;
    }
	void Awake () {
        Share = this;
    }

    void Start()
    {
        Previous.GetComponent<Image>().color = Color.grey;
        Previous.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        
        // The prefab path under Players/ is the current player index minus 26. The same offset,
        // minus one more, feeds the animator's Blend parameter below.
        string PlayerResoure = "Players/" + (GameConstants.getCurrentPlayer() - 26   );
        Player = Instantiate(Resources.Load(PlayerResoure)) as GameObject;
        Player.transform.SetParent(PlayerPostion.transform);
        Player.transform.localPosition = new Vector3(0, 0, 0);
        // Scaled by 2000, presumably because the model sits under UI parents; the code alone does
        // not show why.
        Player.transform.localScale = new Vector3(2000, 2000, 2000);
        Animator anim = Player.GetComponent<Animator>();
        anim.runtimeAnimatorController =Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        anim.SetFloat("Blend", GameConstants.getCurrentPlayer() - 26 -1);
        anim.Play("PlayAction");
        Player.transform.localRotation = Quaternion.Euler(0,-180,0);

        // These textures are read before any selection changes the config materials, so they hold
        // the true originals.
        Gloves = UFE.config.characters[GameConstants.getCurrentPlayer()].Gloves.mainTexture;
        Shorts = UFE.config.characters[GameConstants.getCurrentPlayer()].Shorts.mainTexture;
        Shoes = UFE.config.characters[GameConstants.getCurrentPlayer()].Shoes.mainTexture;
        Tattoos = UFE.config.characters[GameConstants.getCurrentPlayer()].Tatoos.mainTexture;

        // Item 1 of each category is unlocked on every visit, so each category has at least one
        // free item.
        GameConstants.unlockItem("Gloves1");
        GameConstants.unlockItem("Shorts1");
        GameConstants.unlockItem("Shoes1");
        GameConstants.unlockItem("Tattoos1");

        // Every preview material is tinted black first. The LockCheck passes then tint unlocked
        // items white, so only locked items stay dark. Running them in the opposite order would
        // turn every item black.
        GlovesLockCheckBlack();
        ShortsLockCheckBlack();
        ShoesLockCheckBlack();

        GlovesLockCheck();
        ShortsLockCheck();
        ShoesLockCheck();
        TattoosLockCheck();
        



        // Gloves is the starting camera target. journeyLength stays unset until a header button
        // calls ConfermSelection.
        endMarker = endMarkerGloves;
        // Saved items are stored as 0-based indices, so they index the button arrays directly and
        // the marker lands on the saved item.
        SelectGlovesButon.transform.SetParent(GlovesButton[GameConstants.getCurrentItem("CurrentGloves" + GameConstants.getCurrentPlayer())].transform);
        SelectGlovesButon.transform.localPosition = new Vector3(0, 0, 0);
        SelectShortsButon.transform.SetParent(ShortsButton[GameConstants.getCurrentItem("CurrentShorts" + GameConstants.getCurrentPlayer())].transform);
        SelectShortsButon.transform.localPosition = new Vector3(0, 0, 0);
        SelectShoesButon.transform.SetParent(ShoesButton[GameConstants.getCurrentItem("CurrentShoes" + GameConstants.getCurrentPlayer())].transform);
        SelectShoesButon.transform.localPosition = new Vector3(0, 0, 0);
        SelectTattoosButon.transform.SetParent(TattoosButton[GameConstants.getCurrentItem("CurrentTattoos" + GameConstants.getCurrentPlayer())].transform);
        SelectTattoosButon.transform.localPosition = new Vector3(0, 0, 0);

        // Scrolls each list toward its saved item so that item is visible.
        PointOnCurrent(ShortsscrolRect, GameConstants.getCurrentItem("CurrentShorts" + GameConstants.getCurrentPlayer()), ShortsButton.Length, 10);
        PointOnCurrent(GlovesscrolRect, GameConstants.getCurrentItem("CurrentGloves" + GameConstants.getCurrentPlayer()), GlovesButton.Length, 4);
        PointOnCurrent(ShoesscrolRect, GameConstants.getCurrentItem("CurrentShoes" + GameConstants.getCurrentPlayer()), ShoesButton.Length, 4);
    }


    /// <summary>
    /// Converts a 0-based item index into a vertical scroll position, where 1 is the top. It
    /// computes |index / count - 1|; for example, index 2 of 10 gives |0.2 - 1| = 0.8, near the
    /// top. Any result of 0.25 or less snaps to 0, the bottom; for example, index 9 of 10 gives
    /// 0.1, which becomes 0.
    /// </summary>
    private void PointOnCurrent(ScrollRect ScrolRect, int CurrentItem, int ItemLenght, int Offsets)
    {
        float position = (float)CurrentItem / ItemLenght;
        position--;
        if (position < 0)
        {
            position = -position;
        }
        if (position <= 0.25f)
        {
            position = 0;
        }
        ScrolRect.verticalNormalizedPosition = position;
    }

    void FixedUpdate()
    {
	}
 

    void Update()
    {
        // With speed 1 and journeyLength 10, the camera is halfway after 5 seconds. Vector3.Lerp
        // clamps the fraction to 1, so the camera stops at endMarker.
        float distCovered = (Time.time - startTime) * speed;

        // Fraction of journey completed equals current distance divided by total distance.
        float fracJourney = distCovered / journeyLength;

        // Set our position as a fraction of the distance between the markers.
        LerpCamera.transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);
       
    }

      

    /// <summary>
    /// Selections write preview textures into the shared character config, so the originals from
    /// Start must be written back before leaving without saving.
    /// </summary>
    public void ClosePlayerCustomization()
    {
        UFE.config.characters[GameConstants.getCurrentPlayer()].Gloves.mainTexture = Gloves;
        UFE.config.characters[GameConstants.getCurrentPlayer()].Shorts.mainTexture = Shorts;
        UFE.config.characters[GameConstants.getCurrentPlayer()].Shoes.mainTexture = Shoes;
        UFE.config.characters[GameConstants.getCurrentPlayer()].Tatoos.mainTexture = Tattoos;
        Instantiate(Resources.Load("Menus/MainMenu"));
        Destroy(transform.root.gameObject);
       
    }

    /// <summary>
    /// Saves each category the user touched as a 0-based index (button number minus 1), the form
    /// Start reads back. Categories still at 0 keep their saved value.
    /// </summary>
    public void ConfermPlayerCustomization()
    {

        if (CurrentGlovesNumber != 0)
        {
            GameConstants.saveCurrentItem("CurrentGloves" + GameConstants.getCurrentPlayer(), CurrentGlovesNumber - 1);
        }
        if (CurrentShortsNumber != 0)
        {
            GameConstants.saveCurrentItem("CurrentShorts" + GameConstants.getCurrentPlayer(), CurrentShortsNumber - 1);
        }
        if (CurrentShoesNumber != 0)
        {
            GameConstants.saveCurrentItem("CurrentShoes" + GameConstants.getCurrentPlayer(), CurrentShoesNumber - 1);
        }

        if (CurrentTattoosNumber != 0)
        {
            GameConstants.saveCurrentItem("CurrentTattoos" + GameConstants.getCurrentPlayer(), CurrentTattoosNumber - 1);
        }

        Debug.Log(".......CurrentShortsNumber" + CurrentGlovesNumber);
        
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        Destroy(transform.root.gameObject);

    }

    /// <summary>
    /// The selection methods share one pattern: move the marker onto the button, record its number,
    /// point the buy event at this category, preview the item's texture on the character, then show
    /// OK if the item is owned or Buy with the price if it is not.
    /// </summary>
    public void GlovesSelection(GameObject CurrentGlovesButton)
    {
        SelectGlovesButon.transform.SetParent(CurrentGlovesButton.transform);
        SelectGlovesButon.transform.localPosition = new Vector3(0, 0, 0);
        CurrentGlovesNumber = int.Parse(CurrentGlovesButton.name);

        PlayerCustomizationCurrentItem = null;
        PlayerCustomizationCurrentItem += GlovesBuyButtonClicked;
         // Copies the texture from the button's preview mesh (child 1) onto the character's
         // material. This is a live preview even for locked items; ConfermSelection or Close undo
         // it.
         UFE.config.characters[GameConstants.getCurrentPlayer()].Gloves.mainTexture = CurrentGlovesButton.transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
        if (GameConstants.isItemUnlocked("Gloves" + CurrentGlovesNumber))
        {
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            // The price shown matches the 100 coins the buy handlers check for and deduct.
            itemCost.text = "" + 100;


        }



        
    }


    public void ShortsSelection(GameObject CurrentShortsButton)
    {

        
        SelectShortsButon.transform.SetParent(CurrentShortsButton.transform);
        SelectShortsButon.transform.localPosition = new Vector3(0, 0, 0);
        CurrentShortsNumber = int.Parse(CurrentShortsButton.name);

        PlayerCustomizationCurrentItem = null;
        PlayerCustomizationCurrentItem += ShortsBuyButtonClicked;
     UFE.config.characters[GameConstants.getCurrentPlayer()].Shorts.mainTexture = CurrentShortsButton.transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial.mainTexture;
       

        if (GameConstants.isItemUnlocked("Shorts" + CurrentShortsNumber))
        {

            
            buyButton.SetActive(false);
            okButton.SetActive(true);
            
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + 100;
            
        }
       





    }

    public void ShoesSelection(GameObject CurrentShoesButton)
    {
        SelectShoesButon.transform.SetParent(CurrentShoesButton.transform);
        SelectShoesButon.transform.localPosition = new Vector3(0, 0, 0);
        CurrentShoesNumber = int.Parse(CurrentShoesButton.name);
       
        PlayerCustomizationCurrentItem = null;

        PlayerCustomizationCurrentItem += ShoesBuyButtonClicked;


        UFE.config.characters[GameConstants.getCurrentPlayer()].Shoes.mainTexture = CurrentShoesButton.transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial.mainTexture;

        if (GameConstants.isItemUnlocked("Shoes" + CurrentShoesNumber))
        {

            
            buyButton.SetActive(false);
            okButton.SetActive(true);
            
        }
        else
        {
            
            
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + 100;
            
        }
       
        









    }

    public void TattoosSelection(GameObject CurrentTattoosButton)
    {
        SelectTattoosButon.transform.SetParent(CurrentTattoosButton.transform);
        SelectTattoosButon.transform.localPosition = new Vector3(0, 0, 0);

        

        CurrentTattoosNumber = int.Parse(CurrentTattoosButton.name);
        PlayerCustomizationCurrentItem = null;
        PlayerCustomizationCurrentItem += TattoosBuyButtonClicked;
        
        UFE.config.characters[GameConstants.getCurrentPlayer()].Tatoos.mainTexture = CurrentTattoosButton.transform.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial.mainTexture;

        if (GameConstants.isItemUnlocked("Tattoos" + CurrentTattoosNumber))
        {

            
           
            buyButton.SetActive(false);
            okButton.SetActive(true);
            
        }
        else
        {
            okButton.SetActive(false);
            buyButton.SetActive(true);
            itemCost.text = "" + 100;
            
        }
        

    }

    /// <summary>
    /// Handles a header tab press. It moves the highlight, reverts the preview in any category
    /// whose picked item is still locked, and then starts a camera move to the marker for the tab
    /// named by the button.
    /// </summary>
    public void ConfermSelection(GameObject CurrentHeaderButton)
    {

        if (Previous != null) { 
            Previous.GetComponent<Image>().color = Color.white;
            Previous.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        CurrentHeaderButton.GetComponent<Image>().color = Color.grey;
        CurrentHeaderButton.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        // Only locked picks are reverted, so an owned item stays on the character while the user
        // switches tabs.
        if (CurrentTattoosNumber != 0 && GameConstants.isItemUnlocked("Tattoos" + (CurrentTattoosNumber)) == false)
        {
            UFE.config.characters[GameConstants.getCurrentPlayer()].Tatoos.mainTexture = Tattoos;
        }
        if (CurrentGlovesNumber != 0 && GameConstants.isItemUnlocked("Gloves" + (CurrentGlovesNumber)) == false)
        {
            Debug.Log("........." + CurrentGlovesNumber);
            UFE.config.characters[GameConstants.getCurrentPlayer()].Gloves.mainTexture = Gloves;
        }
        if (CurrentShoesNumber != 0 && GameConstants.isItemUnlocked("Shoes" + (CurrentShoesNumber)) == false)
        {
            UFE.config.characters[GameConstants.getCurrentPlayer()].Shoes.mainTexture = Shoes;
        }
        if (CurrentShortsNumber != 0 && GameConstants.isItemUnlocked("Shorts" + (CurrentShortsNumber)) == false)
        {
            UFE.config.characters[GameConstants.getCurrentPlayer()].Shorts.mainTexture = Shorts;
        }

        // A header name outside these four keeps the previous endMarker and journeyLength, but
        // startTime is still reset, so the camera replays the previous move from startMarker.
        if ( CurrentHeaderButton.name == "ShortsButton")
        {
            endMarker = endMarkerShorts;
            journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
        }
        else if (CurrentHeaderButton.name == "ShoesButton")
        {
            endMarker = endMarkerShoes;
            journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
        }
        else if (CurrentHeaderButton.name == "GlovesButton")
        {
            endMarker = endMarkerGloves;
            journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
        }
        else if (CurrentHeaderButton.name == "TattoosButton")
        {
            endMarker = endTattooMarker;
            journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
        }
        startTime = Time.time;
        Previous = CurrentHeaderButton;
        
    }

  

    /// <summary>
    /// Hides the lock overlay (child 2) and tints the preview white for each unlocked glove. Locked
    /// entries are left unchanged, so this relies on GlovesLockCheckBlack having run first.
    /// </summary>
    public void GlovesLockCheck()
    {

        

        for (int i = 0; i < GlovesButton.Length; i++)
        {


            if (GameConstants.isItemUnlocked("Gloves" + (i + 1)))
            {

                GlovesButton[i].transform.GetChild(2).gameObject.SetActive(false);
                GlovesButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.white;

            }
            
           
        

        }



    }

    public void GlovesLockCheckBlack()
    {



        for (int i = 0; i < GlovesButton.Length; i++)
        {


           

         // sharedMaterial is the asset material, so this tint reaches every renderer that shares
         // it.
         GlovesButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.black;

           




        }



    }

    public void ShortsLockCheckBlack()
    {

        for (int i = 0; i < ShortsButton.Length; i++)
        {

            ShortsButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.black;
         
         
           

        }
    }

     

   public void ShortsLockCheck()
    {

        for (int i = 0; i < ShortsButton.Length; i++)
        {


            if (GameConstants.isItemUnlocked("Shorts" + (i + 1)))
            {

                ShortsButton[i].transform.GetChild(2).gameObject.SetActive(false);
                ShortsButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.white;
               
            }
         
           

        }
    }


    /// <summary>
    /// Tattoos have no black pass and no white tint here; only the lock overlay is hidden.
    /// </summary>
    public void TattoosLockCheck()
    {

        for (int i = 0; i < TattoosButton.Length; i++)
        {


            if (GameConstants.isItemUnlocked("Tattoos" + (i + 1)))
            {

                TattoosButton[i].transform.GetChild(2).gameObject.SetActive(false);
            }
           

        }
    }

    public void ShoesLockCheck()
    {

       

        for (int i = 0; i < ShoesButton.Length; i++)
        {


            if (GameConstants.isItemUnlocked("Shoes" + (i + 1)))
            {


                ShoesButton[i].transform.GetChild(2).gameObject.SetActive(false);
                ShoesButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.white;
               

            }

        }
    }


    public void ShoesLockCheckBlack()
    {

        for (int i = 0; i < ShoesButton.Length; i++)
        {
                ShoesButton[i].transform.GetChild(1).gameObject.GetComponent<MeshRenderer>().sharedMaterial.color = Color.black;

        }
    }


    /// <summary>
    /// Called by the single buy button. It does nothing until one of the selection methods has
    /// subscribed a handler.
    /// </summary>
    public void BuyButtonClicked()
    {
        if(PlayerCustomizationCurrentItem != null) { 
         PlayerCustomizationCurrentItem();
        }
    }

    /// <summary>
    /// Each category's buy handler uses the same flow. With at least 100 coins it unlocks the
    /// current number, deducts 100, refreshes the header coin display, reruns the lock check so the
    /// grid updates, and swaps Buy for OK. Otherwise it shows a Not Enough Coins alert and changes
    /// nothing.
    /// </summary>
    public void GlovesBuyButtonClicked()
    {
        if (GameConstants.getCoins() >= 100)
        {
            GameConstants.unlockItem("Gloves" + CurrentGlovesNumber);
            GameConstants.updateCoins(GameConstants.getCoins() - 100);
            HeaderMenuListener.Share.updateCoins();
            GlovesLockCheck();
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }

        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }

    public void ShortsBuyButtonClicked()
    {
        if (GameConstants.getCoins() >= 100)
        {
            GameConstants.unlockItem("Shorts" + CurrentShortsNumber);
            GameConstants.updateCoins(GameConstants.getCoins() - 100);
            HeaderMenuListener.Share.updateCoins();
            ShortsLockCheck();
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }

        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }

    public void ShoesBuyButtonClicked()
    {
        if (GameConstants.getCoins() >= 100)
        {
            GameConstants.unlockItem("Shoes" + CurrentShoesNumber);
            GameConstants.updateCoins(GameConstants.getCoins() - 100);
            HeaderMenuListener.Share.updateCoins();
            ShoesLockCheck();
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }

        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }

    public void TattoosBuyButtonClicked()
    {
        if (GameConstants.getCoins() >= 100)
        {
            GameConstants.unlockItem("Tattoos" + CurrentTattoosNumber);
            GameConstants.updateCoins(GameConstants.getCoins() - 100);
            HeaderMenuListener.Share.updateCoins();
            TattoosLockCheck();
            buyButton.SetActive(false);
            okButton.SetActive(true);
        }

        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins ";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }

    }




    /// <summary>
    /// Plays the given clip through the shared background music controller.
    /// </summary>
    public void ButtonSound(AudioClip ButtonSound)
    {


        BackgroundMusicController.instance.playButtonSound(ButtonSound);

    }


    public void swipePlayers()
    {
        
        Debug.Log("Swipe...... True");
    }
}
