using UnityEngine;

/// <summary>
/// Bridge between the menus and the fighting engine. It lives in the start scene, picks the two
/// fighters for UFE, starts the battle and keeps the result of the last fight for the result screen.
/// </summary>
public class UFEBridgeScript : MonoBehaviour
{
    public enum MenuState
    {
        MAIN_MENU,
        MAP_MENU,
        WORLDMAP_MENU,
        VERSUS_MENU,
        FIGHT_MENU
    }

    public static UFEBridgeScript instance;
    public static MenuState state;

    public GameObject HeaderMenu;

    public int enemyIndex;
    public string enemyName;

    /// <summary>
    /// "me" when player 1 won the last fight.
    /// </summary>
    public string Category;
    public string winnerName;
    public string looserName;

    private Vector3 cameraPosition;
    private Quaternion cameraRotation;

    void Awake()
    {
        instance = this;
        if (Camera.main != null)
        {
            cameraPosition = Camera.main.transform.position;
            cameraRotation = Camera.main.transform.rotation;
        }
    }

    void OnEnable()
    {
        UFE.OnGameEnds += OnGameEnds;
    }

    void OnDisable()
    {
        UFE.OnGameEnds -= OnGameEnds;
    }

    /// <summary>
    /// Keeps the names of both fighters; a player win also counts towards Totalwins and, in the
    /// infinite battle, brings the next enemy (after slot 26 the first again) and its round.
    /// </summary>
    void OnGameEnds(CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo loser)
    {
        if (winner == UFE.config.player1Character)
        {
            Category = "me";
            GameConstants.Totalwins++;
            if (UFE.gameMode == GameMode.MultiEnimies)
            {
                GameConstants.enemyIndexUpdate++;
                // Slots from 27 on are the player's fighters: after the last enemy, back to the first.
                if (GameConstants.enemyIndexUpdate > 26)
                    GameConstants.enemyIndexUpdate = GameConstants.getCurrentPlayer() == 27 ? 2 : 1;
                enemyIndex = GameConstants.enemyIndexUpdate;
                selectEnemy();
                fightMenuCalled();
            }
        }
        else
        {
            Category = "opponent";
        }
        winnerName = winner.characterName;
        looserName = loser.characterName;
    }

    /// <summary>
    /// The current fighter's entry is UFE.config.characters[getCurrentPlayer()]; its model is
    /// "Players/" + (player - 26), e.g. player 27 shows "Players/1".
    /// </summary>
    public void selectMyPlayer()
    {
        UFE.config.player1Character = UFE.config.characters[GameConstants.getCurrentPlayer()];
        GameObject player = Instantiate(Resources.Load("Players/" + (GameConstants.getCurrentPlayer() - 26))) as GameObject;
        player.tag = "Player1";
    }

    public void InstantiateEnemy()
    {
        enemyName = UFE.config.characters[enemyIndex].characterName;
        GameObject enemy = Instantiate(UFE.config.characters[enemyIndex].characterPrefab) as GameObject;
        enemy.tag = "Player2";
    }

    public void selectEnemy()
    {
        UFE.config.player2Character = UFE.config.characters[enemyIndex];
    }

    /// <summary>
    /// Steps the enemy through the roster, wrapping at both ends; the shown model is replaced.
    /// </summary>
    public void enemyChangeIndexUp()
    {
        enemyIndex = (enemyIndex + 1) % UFE.config.characters.Length;
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        InstantiateEnemy();
    }

    public void enemyChangeIndexDown()
    {
        enemyIndex = (enemyIndex + UFE.config.characters.Length - 1) % UFE.config.characters.Length;
        Destroy(GameObject.FindGameObjectWithTag("Player2"));
        InstantiateEnemy();
    }

    public void fightMenuCalled()
    {
        state = MenuState.FIGHT_MENU;
        UFE.StartGame();
        if (UFE.gameMode == GameMode.MultiEnimies)
        {
            Instantiate(Resources.Load("SubMenus/MiniWarmUpMenu"));
        }
    }

    public void mainMenuCalled()
    {
        state = MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
    }

    public void GoToKnockoutModeScreen()
    {
        Instantiate(Resources.Load("Menus/SuddenDeathTournament"));
    }

    public void setCameraToInitialPosition()
    {
        if (Camera.main != null)
        {
            Camera.main.transform.position = cameraPosition;
            Camera.main.transform.rotation = cameraRotation;
        }
    }
}
