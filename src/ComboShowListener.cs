/*
 * Previews one combo chosen in the selection menu. It reads the combo number from
 * ComboSelectionMenuListener.Share and spawns the current player's model under PlayerPostion. It
 * then replaces the "MoveAction" clip in an animator override with that combo's animation. Start
 * plays the move once and schedules showMove to replay it every 3 or 5 seconds. Each play is
 * followed by a particle effect a fraction of a second later, and some combos also rise for one
 * second. Buying deducts the combo's price, unlocks it, updates the matching selection cell and
 * then calls back, which reactivates the hidden selection menu and destroys this one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;


public class ComboShowListener : MonoBehaviour
{

    public GameObject PlayerPostion;
    public GameObject PartnerPostion;
    Transform instantiate_point;

    GameObject Player;
    GameObject Partner;

    Animator animator;
    Animator animator2;
    AnimatorOverrideController overrideController;
    int playerNumber;
    int j;
    public GameObject buyButton;

    /// <summary>
    /// Assigned in Awake to the most recently awakened preview.
    /// </summary>
    public static ComboShowListener Share;
    
    public Text PriceText;

    /// <summary>
    /// Copied once in Start. comboPrice is indexed by it directly, while cell, move and particle
    /// arrays use it minus one.
    /// </summary>
    int comboNumber;

    void Awake()
    {
        Share = this;
    }

    void Start()
    {
        comboNumber = ComboSelectionMenuListener.Share.buttonNumber;
        PriceText.text = GameConstants.comboPrice[comboNumber].ToString();
        if(GameConstants.isItemUnlocked("Combo"+ComboSelectionMenuListener.Share.buttonNumber))
        {
            buyButton.SetActive(false);
        }
        
        // Builds the prefab path from the current player. Example: current player 27 loads
        // "Players/1".
        playerNumber = GameConstants.getCurrentPlayer() - 26;
        Player = Instantiate(Resources.Load("Players/"+playerNumber)) as GameObject;
        j = 2;

        Player.transform.parent = PlayerPostion.transform;
        Player.transform.localPosition = new Vector3(0, 0, 0);
        Player.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        Player.transform.localRotation = Quaternion.Euler(0, 0, 0);
        animator = Player.GetComponent<Animator>();
        
        animator.runtimeAnimatorController = Resources.Load("Players/Karatte") as RuntimeAnimatorController;
        animator.applyRootMotion = true;

        // The override wraps the base controller loaded just above. Replacing its "MoveAction"
        // entry lets one state play any combo's clip. It takes effect only after being assigned
        // back to the animator.
        overrideController = new AnimatorOverrideController(animator.runtimeAnimatorController);
        

        overrideController["MoveAction"] = ComboSelectionMenuListener.Share.PlayerMoves[ComboSelectionMenuListener.Share.buttonNumber - 1].animationClip;

        animator.runtimeAnimatorController = overrideController;
        animator.Play("MoveAction");
        Invoke("createParticle",0.6f);

        // Combos 3, 4 and 6 also rise during the first play.
        if(ComboSelectionMenuListener.Share.buttonNumber==3 || ComboSelectionMenuListener.Share.buttonNumber == 4 || ComboSelectionMenuListener.Share.buttonNumber == 6 )
        {
             fly();
        }

        Debug.Log("index=" + ComboSelectionMenuListener.Share.buttonNumber);
        // Replay timing: combos 1, 2 and 5 replay every 3 seconds, and 3, 4 and 6 every 5 seconds.
        // Any other number is played once only.
        if(ComboSelectionMenuListener.Share.buttonNumber==1 || ComboSelectionMenuListener.Share.buttonNumber == 2 || ComboSelectionMenuListener.Share.buttonNumber == 5 )
        {
            InvokeRepeating("showMove",3,3);
        }
        if (ComboSelectionMenuListener.Share.buttonNumber == 4 || ComboSelectionMenuListener.Share.buttonNumber == 6)
        {
            InvokeRepeating("showMove", 5, 5);
        }
        if (ComboSelectionMenuListener.Share.buttonNumber == 3 )
        {
            InvokeRepeating("showMove", 5, 5);
        }
    }

    /// <summary>
    /// Restarts the move from the beginning. Combos 4 and 6 get the particle 0.8 s in and combos 1,
    /// 2, 3 and 5 get it 0.6 s in. The rise restarts from position zero, so the model drops back
    /// before lifting again.
    /// </summary>
    public void showMove()
    {
        animator.Play("MoveAction");
        if(ComboSelectionMenuListener.Share.buttonNumber==1 || ComboSelectionMenuListener.Share.buttonNumber == 2 || ComboSelectionMenuListener.Share.buttonNumber == 3 || ComboSelectionMenuListener.Share.buttonNumber == 5)
        {
            Invoke("createParticle", 0.6f);
        }
        if (ComboSelectionMenuListener.Share.buttonNumber == 4 || ComboSelectionMenuListener.Share.buttonNumber == 6)
        {
            Invoke("createParticle", 0.8f);
        }

        if (ComboSelectionMenuListener.Share.buttonNumber == 3 || ComboSelectionMenuListener.Share.buttonNumber == 4 || ComboSelectionMenuListener.Share.buttonNumber == 6)
        {
            fly();
        }

    }

    void Update()
    {
    }

    /// <summary>
    /// Compares coins against this combo's own price, refreshes the header's coin display and
    /// enables dragging on the matching selection cell. The call to back waits 1 second.
    /// </summary>
    public void unlockCombo()
    {
        if (GameConstants.getCoins() >= GameConstants.comboPrice[comboNumber])
        {
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.comboPrice[comboNumber]);
            GameObject.FindGameObjectWithTag("Header").GetComponent<HeaderMenuListener>().updateCoins();
            GameConstants.unlockCombo("Combo" + comboNumber);

            ComboSelectionMenuListener.Share.SelectCells[comboNumber - 1].transform.GetChild(1).gameObject.SetActive(false);

            ComboSelectionMenuListener.Share.SelectCells[comboNumber - 1].GetComponent<DragAndDropCell>().enabled = true;
            
            buyButton.SetActive(false);

         
            
            GenericSingletonClass<AnalyticsManager>.Instance.ComboUnlock("Combo" + comboNumber);
            Invoke("back", 1);

            
        }
        else
        {
            AlertDialogManager.descriptionText = "Not Enough Coins.";
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
    }

    /// <summary>
    /// Reactivates the selection menu root that ComboButtonClicked deactivated, then destroys this
    /// preview.
    /// </summary>
    public void back()
    {
        ComboSelectionMenuListener.Share.gameObject.transform.root.gameObject.SetActive(true);
        Destroy(transform.root.gameObject);
    }
    void fly()
    {
        StartCoroutine(waitForfly());
    }

    /// <summary>
    /// t grows by deltaTime/overTime each frame, so it reaches about 1 after one second.
    /// Vector3.Lerp clamps t, which stops the model at (0, 1, 0) locally.
    /// </summary>
    IEnumerator waitForfly()
    {
        
             Vector3 start = Vector3.zero;
            Vector3 end = new Vector3(0f, 1f, 0f);

            float overTime = 1.0f;
            float t = 0f;

            float startTime = Time.time;
            while (Time.time < startTime + overTime)
            {
                t += Time.deltaTime / overTime;

                Player.transform.localPosition = Vector3.Lerp(start, end, t);

                yield return null;
            }
        
    }

    /// <summary>
    /// Indexed by combo number minus one; combos 1 to 6 use entries 0 to 5.
    /// </summary>
    public GameObject[] particle;
    /// <summary>
    /// Needs a scene object tagged "instantiate_point" and spawns the effect at an offset from it
    /// set per combo. Example: combo 5 spawns 0.2 right and 0.1 below that point, rotated (180, 90,
    /// 0). Numbers outside 1 to 6 spawn nothing.
    /// </summary>
    private void createParticle()
    {
        int tempNo = ComboSelectionMenuListener.Share.buttonNumber;
        instantiate_point = GameObject.FindGameObjectWithTag("instantiate_point").GetComponent<Transform>();

        if(tempNo == 1)
        {
            Instantiate(particle[0], instantiate_point.position, instantiate_point.localRotation);
        }
        if (tempNo == 2)
        {
            Vector3 tempvec = instantiate_point.position;
            tempvec.y = tempvec.y + 0.1f;
            Instantiate(particle[1], tempvec, Quaternion.identity);
        }
        if(tempNo == 3)
        {
            Vector3 tempVec = instantiate_point.localPosition;
            Vector3 tempPosition = instantiate_point.position;
            tempPosition.x = tempPosition.x - 0.18f;
            tempVec.x = 60;
            tempVec.y = 90;
            // Uses fixed X=60 and Y=90 angles, while Z comes from the point's local position.
            Quaternion tempQuat = Quaternion.Euler(tempVec.x, tempVec.y, tempVec.z);
            Instantiate(particle[2], tempPosition, tempQuat);
        }
        if(tempNo == 4)
        {
            Vector3 tempvec = instantiate_point.position;
            tempvec.x = tempvec.x - 0.1f;
            Instantiate(particle[3], tempvec, Quaternion.identity);
        }
        if (tempNo == 5)
        {
            Vector3 tempvec = instantiate_point.position;
            tempvec.y = tempvec.y - 0.1f;
            tempvec.x = tempvec.x + 0.2f;
            Instantiate(particle[4], tempvec, Quaternion.Euler(180, 90, 0));
        }
        if (tempNo == 6)
        {
            Vector3 tempvec = instantiate_point.position;
            tempvec.y = tempvec.y - 0.1f;
            tempvec.x = tempvec.x - 0.1f;
            Instantiate(particle[5], tempvec, Quaternion.identity);
        }
    }

}
