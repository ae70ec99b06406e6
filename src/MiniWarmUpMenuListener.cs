/*
 * Before a fight, this copies three chosen combo moves into the current player's character and one
 * into the enemy character, then shows the enemy's model playing an entry animation while the
 * fight controls and two HUD children are hidden. Start hides those elements and starts Delay.
 * Delay rewrites the move tables in UFE.config, spawns the model, and after a pause either calls
 * StartGame directly or pauses play through StratGameonAdd, which leaves ResumePlay for the resume
 * button. Both StartGame and ResumePlay destroy the model, re-show the hidden UI and destroy this
 * whole menu hierarchy.
 */
using UnityEngine;
using System.Collections;

public class MiniWarmUpMenuListener : MonoBehaviour
{
    public GameObject Player;
    public GameObject PlayerPosition;
    public GameObject ParticlePosition;
    public GameObject ResumeButton;
    public GameObject ParticleEffect;

    public static MiniWarmUpMenuListener Share;
    public string EnemyPrefabName;
    int rand;
    Camera mainCamera;

    void Awake()
    {
    }

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("GameController") != null)
        {
            // The controller object is cached in a shared static so StartGame and ResumePlay can
            // re-enable it without another tag search.
            GameConstants.CFButtons = GameObject.FindGameObjectWithTag("GameController");
            GameConstants.CFButtons.SetActive(false);
        }
        if (GameObject.FindGameObjectWithTag("HUD") != null)
        {
            // HUD children are hidden by index, and StartGame and ResumePlay re-show the same
            // indices 18 and 19, so the HUD's child order must stay fixed.
            GameObject.FindGameObjectWithTag("HUD").transform.GetChild(18).gameObject.SetActive(false);
            GameObject.FindGameObjectWithTag("HUD").transform.GetChild(19).gameObject.SetActive(false);
        }
        ResumeButton.SetActive(false);
        DefaultBattleGUI.Share.victories.SetActive(false);

        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < 3; i++)
        {

            Debug.Log("....." + "Length :" + GameConstants.ComboNumber[i]);
            // Fills the last three attack slots in reverse order. With i=0 it writes slot
            // Length-1, and with i=2 it writes slot Length-3. ComboNumber holds 1-based picks, so
            // ComboNumber[0]=4 puts PlayerMoves[3] in the last slot. The array must have at least
            // three slots, and each pick must lie between 1 and PlayerMoves.Length. The write goes
            // into the shared config's array in place.
            UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves[UFE.config.characters[GameConstants.getCurrentPlayer()].moves[0].attackMoves.Length - i - 1] =
                                ComboSelectionMenuListener.Share.PlayerMoves[GameConstants.ComboNumber[i] - 1];
        }

        // The enemy character gets one player move at slot Length-4. The move is chosen by the
        // 1-based ComboNoinMultiEnimies from the same PlayerMoves list.
        UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves[UFE.config.characters[UFEBridgeScript.instance.enemyIndex].moves[0].attackMoves.Length - 4] =
                                               ComboSelectionMenuListener.Share.PlayerMoves[GameConstants.ComboNoinMultiEnimies - 1];
        Debug.Log("    GameConstants.ComboShare.PlayerMoves [rand - 1].opponentOverride [0].move" + ComboSelectionMenuListener.Share.PlayerMoves[GameConstants.ComboNoinMultiEnimies - 1].name);

        EnemyPrefabName = UFE.config.characters[UFEBridgeScript.instance.enemyIndex].characterPrefab.name;
        // The model is loaded by the enemy prefab's name, so a resource with exactly that name
        // must exist under Players/.
        Player = Instantiate(Resources.Load("Players/" + EnemyPrefabName)) as GameObject;

        Debug.Log("mini warm up................." + UFEBridgeScript.instance.enemyIndex);
        Player.transform.parent = PlayerPosition.transform;
        Player.transform.localPosition = new Vector3(0f, 0f, 0f);
        Player.transform.localRotation = Quaternion.Euler(0, 5, 0);
        // With no isLocal flag, iTween tweens the world y position to 0 over 0.8 s.
        iTween.MoveTo(Player.gameObject, iTween.Hash("y", 0f, "time", 0.8f));

        Animator Anim = Player.GetComponent<Animator>();
        // The controller comes from one fixed resource whatever the character is, so it must
        // contain an "Entry" state.
        Anim.runtimeAnimatorController = Resources.Load("Players/" + "Karatte") as RuntimeAnimatorController;
        Anim.Play("Entry");

        // Every third win, including zero wins, takes the ad path. For example, Totalwins 6 pauses
        // after 3.5 s, while Totalwins 4 starts the fight after 4 s.
        if (GameConstants.Totalwins % 3 == 0)
        {

            yield return new WaitForSeconds(3.5f);

            StratGameonAdd();
        }
        else
        {
            yield return new WaitForSeconds(4.0f);

            StartGame();
        }
    }
    void StartGame()
    {
        Destroy(Player);
        if (GameConstants.CFButtons != null)
        {
            GameConstants.CFButtons.SetActive(true);
        }
        DefaultBattleGUI.Share.victories.SetActive(true);

        GameObject.FindGameObjectWithTag("HUD").transform.GetChild(18).gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag("HUD").transform.GetChild(19).gameObject.SetActive(true);

        // Destroying the root also removes this component, so this must stay the last step.
        Destroy(transform.root.gameObject);

    }

    public void ResumePlay()
    {
        // Time is restored first because StratGameonAdd set the time scale to 0.
        Time.timeScale = 1;
        Destroy(Player);
        if (GameConstants.CFButtons != null)
        {
            GameConstants.CFButtons.SetActive(true);
        }
        DefaultBattleGUI.Share.victories.SetActive(true);

        GameObject.FindGameObjectWithTag("HUD").transform.GetChild(18).gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag("HUD").transform.GetChild(19).gameObject.SetActive(true);

        Destroy(transform.root.gameObject);
    }

    void StratGameonAdd()
    {

        ResumeButton.SetActive(true);
        // Scaled time freezes here and the resume button is shown, so ResumePlay is the way out of
        // this state.
        Time.timeScale = 0;
        GameObject uiController = GameObject.FindGameObjectWithTag("UI");
        if (uiController != null)
        {
            // The ad state is set before the UI object's AdController is told to change state.
            // Neither step runs if no object is tagged UI.
            AdConstants.currentState = AdConstants.States.OnHalfSummaryMenu;

            GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().ChangeState();
        }
    }
}
