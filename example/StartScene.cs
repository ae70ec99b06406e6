using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: the placeholder assets that the code loads (the fighting
/// engine's roster, the fighter models, animator controllers and avatars, the screens' prefabs)
/// and the start scene, which opens the main menu as the engine does at launch. The tests reuse it.
/// </summary>
public static class StartScene
{
    public const string Name = "Main";
    public const int Fighters = 39;

    /// <summary>Places the assets, registers the scene and loads it.</summary>
    public static void Install(bool openMainMenu = true)
    {
        OpenMainMenu = openMainMenu;
        PlaceAssets();
        StandIn.RegisterScene(Name, Build);
        SceneManager.LoadScene(Name);
    }

    static bool OpenMainMenu;

    static void PlaceAssets()
    {
        CharacterInfoEditor.CharacterInfo[] roster = new CharacterInfoEditor.CharacterInfo[Fighters];
        for (int i = 0; i < Fighters; i++)
        {
            CharacterInfoEditor.CharacterInfo fighter = new CharacterInfoEditor.CharacterInfo();
            fighter.characterName = "Fighter " + i;
            fighter.lifePoints = 1000;
            fighter.maxGaugePoints = 100;
            fighter.characterPrefab = Asset("Players/Fighter" + i, Model("Fighter" + i));
            fighter.moves = new MoveSetData[] { new MoveSetData() };
            fighter.moves[0].attackMoves = new MoveInfo[8];
            for (int m = 0; m < 8; m++)
                fighter.moves[0].attackMoves[m] = new MoveInfo();
            fighter.Gloves = Outfit("Gloves");
            fighter.Shorts = Outfit("Shorts");
            fighter.Shoes = Outfit("Shoes");
            fighter.Tatoos = Outfit("Tatoos");
            roster[i] = fighter;
        }
        UFE.config = new GlobalInfo();
        UFE.config.characters = roster;
        for (int i = 1; i <= 12; i++)
        {
            Asset("Players/" + i, Model("Player" + i));
            StandIn.SetAsset("CharacterAvatar/" + i, new Sprite { name = i.ToString() });
        }
        foreach (string controller in new[] { "Players/Karatte", "Players/Dragon", "MC_Controller" })
            StandIn.SetAsset(controller, new RuntimeAnimatorController { name = controller });
        GameObject mainMenu = new GameObject("MainMenu");
        Asset("Menus/MainMenu", mainMenu);
        Placeholders.Fill(mainMenu.AddComponent<MainMenuListener>());
        Prefabs.Place();
    }

    /// <summary>A fighter model: its animator and the head bone that the warm-up camera looks at.</summary>
    static GameObject Model(string name)
    {
        GameObject model = new GameObject(name);
        model.AddComponent<Animator>();
        new GameObject("mixamorig:Head").transform.SetParent(model.transform);
        return model;
    }

    static Material Outfit(string part)
    {
        return new Material { name = part, mainTexture = new Texture { name = part } };
    }

    static GameObject Asset(string path, GameObject asset)
    {
        StandIn.SetAsset(path, asset);
        return asset;
    }

    /// <summary>The start scene: camera, the persistent ad and store object, music, the bridge and its header.</summary>
    static void Build()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        if (GameObject.FindGameObjectWithTag("UI") == null)
        {
            GameObject ui = new GameObject("UI");
            ui.tag = "UI";
            ui.SetActive(false);
            Object.DontDestroyOnLoad(ui);
            ui.AddComponent<AdController>().adSettings.accountLink = "https://play.google.com/store/apps/dev?id=0000000000000000000";
            ui.AddComponent<AdmobAdsManager>();
            ui.AddComponent<UnityAdListener>();
            ui.AddComponent<PluginCallBacksManager>();
            ui.AddComponent<Purchaser>();
            ui.SetActive(true);
        }

        GameObject music = new GameObject("BackgroundMusic");
        music.AddComponent<AudioSource>();
        BackgroundMusicController controller = music.AddComponent<BackgroundMusicController>();
        controller.BMSound = new AudioClip { name = "BMSound" };
        controller.CrowedSound = new AudioClip { name = "CrowedSound" };

        GameObject header = new GameObject("Header");
        header.tag = "Header";
        Placeholders.Fill(header.AddComponent<HeaderMenuListener>(), 3);
        GameObject bridge = new GameObject("UFEBridge");
        bridge.AddComponent<UFEBridgeScript>().HeaderMenu = header;

        if (OpenMainMenu)
            Object.Instantiate(Resources.Load("Menus/MainMenu"));
    }
}
