/*
 * Plays the walk-in cutscene before a fight. Start enables one random stage, finds the fighters by
 * tag, hides the header and switches to crowd audio. Delay places both fighters facing each other,
 * then either starts the fight at once or flies the camera through the tunnel for eight seconds,
 * after which each fighter gets a camera shot and StartGame hands over to the fight, destroying
 * this menu and both fighters. FixedUpdate moves the camera while tunnelShot or fighterShot is
 * set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WarmUpPlayersMenuListener : MonoBehaviour {

	public GameObject player1;
	public Text player1Name;
	public Text player2Name;
	public GameObject player2;
    public Transform Player1Position;
    public Transform GroundPosition;
    public Transform GroundPosition2;
    public GameObject Cam1;
    public GameObject Cam2;
    public GameObject TunnelPosition;
    public GameObject CamPostion;
    public GameObject MovePoint;
    public GameObject PlayerPosition;
    public static WarmUpPlayersMenuListener Share;

    public Material[] Skyboxes;

    private GameObject HalfCage;

    private Camera mainCamera;
    public float speed = 15f;
    public GameObject StartTunnelPos,EndTunnelPos;
    public GameObject LookAtTunnelPos2;
    public GameObject movePoint5, movePoint6;
    public GameObject PlayerWalkFace1;
    /// <summary>
    /// tunnelShot and fighterShot choose the camera path in FixedUpdate; Delay sets the first and
    /// FirstplayerCutstart swaps it for the second.
    /// </summary>
    private bool tunnelShot = false;
    private bool fighterShot = false;
    private bool check3 = false;
    private bool check4 = false;
    private bool check5 = false;
    private bool check6 = false;
    private bool check7 = false;
    private bool Upercheck1 = false;
    private bool Upercheck2 = false;

    private void Awake()
    {
        Debug.Log("Awake warm up");
        Share = this;

        // Every stage is turned off here so that Start can enable exactly one.
        for (int i = 0; i < HeaderMenuListener.Share.stages.Length; i++)
        {
            HeaderMenuListener.Share.stages[i].SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        Cam2.SetActive(false);
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);
        UFEBridgeScript.instance.HeaderMenu.SetActive(false);


        // Integer Random.Range excludes its top, so any index from 0 to Length - 1 can be chosen.
        int randNum = UnityEngine.Random.Range(0, HeaderMenuListener.Share.stages.Length);
        HeaderMenuListener.Share.stages[randNum].SetActive(true);

        StartCoroutine(Delay());


        BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.CrowedSound;
        BackgroundMusicController.instance.play();

        if (player2 != null)
        {
            print("get player 2");
        }
        else
        {
            print("not get player 2");
        }
        if (player1 != null)
        {
            print("get player 1  " + player1.name);
        }
        else
        {
            print("not get player 1");
        }
    }
    IEnumerator Delay()
    {
        // The fighters stand 19 units apart on the x axis, facing each other at six times scale.
        player1.transform.position = new Vector3(-7.5f, 0, 0);
        player1.transform.rotation = Quaternion.Euler(0, 90, 0);
        player1.transform.localScale = Vector3.one*6f;
        player2.transform.position = new Vector3(11.5f, 0, 0);
        player2.transform.rotation = Quaternion.Euler(0, -90, 0);
        player2.transform.localScale = Vector3.one*6f;

        // Same test as the versus menu's forced enemy: world 1, levels 1 to 3 with player index 27
        // skip the cutscene.
        if (GameConstants.MapLevelNo == 1 || GameConstants.MapLevelNo == 2 || GameConstants.MapLevelNo == 3)
        {
            if (GameConstants.NestedgameMode == GameConstants.WorldLevelGameMode.WORLDMAP_LEVEL1 && GameConstants.getCurrentPlayer() - 26 == 1)
            {

                Invoke("StartGame", 0.0f);
                yield break;
            }
        }

        player1.gameObject.SetActive(false);
        player2.gameObject.SetActive(false);
        Cam1.transform.position = StartTunnelPos.transform.position;
        // TunnelPosition serves as the camera's look target, first the tunnel point and later each
        // fighter's head bone.
        TunnelPosition = LookAtTunnelPos2;
        Cam1.transform.rotation = Quaternion.Euler(0, 0, 0);
        tunnelShot = true;
       

        yield return new WaitForSeconds(8.0f);
        FirstplayerCutstart();
    }
    public void FirstplayerCutstart()
    {
        // Stopping all coroutines ends a still-running Delay, so its wait cannot call this method
        // a second time.
        StopAllCoroutines();
        StopCoroutine("Delay");
        tunnelShot = false;
        fighterShot = true;
        player1.gameObject.SetActive(true);
        // The fighter model must contain a bone named mixamorig:Head for the camera to track.
        Player1Position = SearchHierarchyForBone(player1.transform, "mixamorig:Head");
        TunnelPosition = Player1Position.gameObject;
        Cam1.transform.position = movePoint5.transform.position;


      Animator anim = player1.GetComponent<Animator>();
      if (anim == null)
      {
          anim = player1.AddComponent<Animator>();
      }
      anim.Play("Burpee");

        // Player 2 appears three seconds from here and the fight starts at seven.
        Invoke("SecondPlayerCutstart", 3.0f);
        Invoke("StartGame", 7.0f);


    }
    public void SecondPlayerCutstart()
    {
        player2.gameObject.SetActive(true);
        // Player1Position is reused for player 2's head, and the camera switches to it.
        Player1Position = SearchHierarchyForBone(player2.transform, "mixamorig:Head");
        TunnelPosition = Player1Position.gameObject;
          Animator  animator = player2.GetComponent<Animator>();
        if (animator == null)
        {
            animator = player2.AddComponent<Animator>();
        }
        animator.Play("Situps");


    }

    /// <summary>
    /// The camera moves a fixed distance per physics step. During the fighter shots it
    /// moves 1.5 times faster.
    /// </summary>
    void FixedUpdate()
    {
        // With speed 15 and a 0.02 s fixed step, the tunnel shot moves 0.3 units per step and the
        // fighter shot 0.45.
        if (tunnelShot)
        {
            Cam1.transform.LookAt(TunnelPosition.transform);
            float step = speed * Time.fixedDeltaTime;
            // MoveTowards stops at the target, so the camera halts at EndTunnelPos.
            Cam1.transform.position = Vector3.MoveTowards(Cam1.transform.position, EndTunnelPos.transform.position, step * 1);

        }
        if (fighterShot)
        {
            Cam1.transform.LookAt(TunnelPosition.transform);
            float step = speed * Time.fixedDeltaTime;
            Cam1.transform.position = Vector3.MoveTowards(Cam1.transform.position, movePoint6.transform.position, step * 1.5f);

        }
    }
    public void StartGame()
	{

        check5 = false;
        Upercheck1 = false;
        GameObject Banner = GameObject.FindGameObjectWithTag("UI");
        // The banner is hidden for the match only when shouldBannerShowInMatch is 1 and a UI
        // object exists.
        if (AdConstants.shouldBannerShowInMatch == 1)
        {
            if (Banner != null)
            {
                Banner.GetComponent<AdController>().HideBannerAd();
            }
        }
        // Story mode goes to its own opening screen; every other mode selects the enemy and opens
        // the fight menu.
        if (UFE.gameMode != GameMode.StoryMode)
        {
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
        }
        else
        {
            UFE.StartStoryModeOpeningScreen();
        }
        
        mainCamera.fieldOfView = 30f;
        mainCamera.nearClipPlane = 0.1f;
        Destroy (this.transform.root.gameObject);
		Destroy (player1);
		Destroy (player2);

    }
    /// <summary>
    /// Depth-first search by exact name: a node is checked before its children, the first match is
    /// returned, and null when none matches.
    /// </summary>
    Transform SearchHierarchyForBone(Transform current, string name)
    {
        if (current.name == name)
        {
            return current;
        }

        for (int i = 0; i < current.childCount; ++i)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }

        return null;
    }

    public void ButtonSound(AudioClip ButtonSound)
    {
        BackgroundMusicController.instance.playButtonSound(ButtonSound);
    }



}
