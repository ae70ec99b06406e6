using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefab of each screen that the code opens with Instantiate(Resources.Load(path)), and the
/// fighting engine's battle GUI and after-battle screen, as the project's prefab assets hold them:
/// the root with its script and its fields filled (Placeholders), arrays at the screen's length,
/// and the children, names and tags that its code looks up.
/// </summary>
public static class Prefabs
{
    public static void Place()
    {
        Screen<WorldMapListener>("Menus/WorldMapMenu", 0, m =>
        {
            foreach (GameObject unlock in new[] { m.UnlockEurope, m.UnlockAsia, m.UnlockAustralia, m.UnlockSouthAmerica })
                Children(unlock, 2);
            foreach (GameObject popup in new[] { m.CongratsNorthAmerica, m.CongratsEurope, m.CongratsAsia, m.CongratsAustralia, m.CongratsSouthAmerica })
                popup.SetActive(false);
        });
        // 30 level buttons "1".."30" (image, animator, lock as child 0, stars).
        Screen<LevelsMenuListener>("Menus/LevelsMenuGeneric", 0, l =>
        {
            l.videoImage.name = "UnlockImage";
            l.locks = new GameObject[30];
            for (int i = 0; i < 30; i++)
            {
                GameObject button = Child(l.Content, (i + 1).ToString());
                button.transform.position = new Vector3(i, 0, 0);
                button.AddComponent<Image>();
                button.AddComponent<Animator>().enabled = false;
                l.locks[i] = Child(button, "Lock");
                Stars(button, "Stars");
            }
        });
        // Six combo cells (item "1".."6" as child 0, lock as child 1; Combo1's open), three slots
        // (background as child 0), the six combo moves.
        ComboSelectionMenuListener combos = Root<ComboSelectionMenuListener>("Menus/ComboSelectionMenu");
        combos.finalCells = Children(combos.gameObject, 3);
        Placeholders.Fill(combos, 6);
        for (int i = 0; i < 6; i++)
        {
            combos.SelectCells[i].AddComponent<DragAndDropCell>().enabled = i == 0;
            Child(combos.SelectCells[i], (i + 1).ToString()).AddComponent<DragAndDropItem>();
            Child(combos.SelectCells[i], "Lock").SetActive(i != 0);
        }
        foreach (GameObject slot in combos.finalCells)
        {
            slot.AddComponent<DragAndDropCell>();
            Child(slot, "Background");
        }
        combos.PlayerMoves = Enumerable.Range(1, 6).Select(i => new MoveInfo { name = "Combo" + i, animationClip = new AnimationClip { name = "Combo" + i } }).ToArray();
        Screen<ComboShowListener>("Menus/ComboShow", 6, s => Child(s.gameObject, "ParticlePoint").tag = "instantiate_point");
        Screen<GameModeListener>("Menus/GameModesMenu");
        // 30 rank buttons "1".."30": passed marker, lock (shown), two parts, two current markers, stars.
        Screen<RankMode>("Menus/RankLevelMenu", 30, m =>
        {
            for (int i = 0; i < 30; i++)
            {
                m.LevelsButtons[i].name = (i + 1).ToString();
                Children(m.LevelsButtons[i], 6, 1);
                Stars(m.LevelsButtons[i], "RankStars");
            }
        });
        Screen<MultiPlayerMenuListner>("Menus/MultiplayerMenu", 0, m =>
        {
            m.playerCoins.AddComponent<CoinCollectFx>();
            m.opponentsCoins.AddComponent<CoinCollectFx>();
        });
        // 12 fighter buttons "1".."12" (lock shown, two markers) in highlight cells.
        Screen<UserProfileData>("Menus/PlayerProfileMenu", 0, p => p.locks = Enumerable.Range(1, 12).Select(n =>
        {
            GameObject cell = Child(p.SelectPlayerButtons, "Cell" + n);
            cell.AddComponent<Animator>().enabled = false;
            return Children(Child(cell, n.ToString()), 3, 0)[0];
        }).ToArray());
        // Three items a category, "1".."3" (part, item with its own material, lock shown), and the
        // four category tabs, the gloves tab selected.
        Screen<PlayerCustomization>("Menus/PlayerCustomization", 3, p =>
        {
            p.Previous.name = "GlovesButton";
            p.Previous.AddComponent<Image>();
            foreach (string tab in new[] { "ShortsButton", "ShoesButton", "TattoosButton" })
                Child(p.gameObject, tab).AddComponent<Image>();
            foreach (GameObject[] items in new[] { p.GlovesButton, p.ShortsButton, p.ShoesButton, p.TattoosButton })
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].name = (i + 1).ToString();
                    Children(items[i], 3, 2)[1].AddComponent<MeshRenderer>().sharedMaterial = new Material { mainTexture = new Texture() };
                }
        });
        Screen<UpdateMenuScript>("Menus/UpdateMenu");
        Screen<SuddenDeathTournamentListener>("Menus/SuddenDeathTournament");
        Screen<AlertDialogManager>("SubMenus/AlertDialog");
        Screen<VersusMenuListener>("SubMenus/VersusMenu");
        // The fighters' names sit on panels of their own, which Start hides.
        Screen<WarmUpPlayersMenuListener>("SubMenus/WarmUpPlayersMenu", 0, w =>
        {
            foreach (Text label in new[] { w.player1Name, w.player2Name })
                label.transform.SetParent(Child(w.gameObject, label.name + "Panel").transform, false);
        });
        Screen<MiniWarmUpMenuListener>("SubMenus/MiniWarmUpMenu");
        Screen<KnockoutSummaryManager>("SubMenus/KnockoutEndSummary");
        Screen<WatchAddAlertDialogEditePlayer>("SubMenus/UnlockCharacterDialog");
        Screen<AddStaminaDialogListener>("SubMenus/AddStaminaDialog");
        Screen<CoinsVideoDialogManager>("SubMenus/UnlockLevelDialog");

        // The fighting engine's battle GUI: victories, 20 widgets, player 1's life bar.
        UFE.battleGUI = Screen<DefaultBattleGUI>("UFE/BattleGUI", 0, g =>
        {
            g.tag = "HUD";
            Children(g.gameObject, 20);
            g.player1GUI.lifeBar = Child(g.gameObject, "Player1Life").AddComponent<Image>();
        }).gameObject;
        // The after-battle screen: the title panel (badge as child 0, then the instruction), the
        // star panel, three coin images with a shown and a hidden part.
        UFE.afterBattleScreen = Screen<DefaultVersusModeAfterBattleScreen>("UFE/AfterBattleScreen", 3, s =>
        {
            GameObject title = Child(s.gameObject, "Title"), stars = Child(s.gameObject, "StarPanel");
            Child(title, "Badge");
            s.instruction.transform.SetParent(title.transform, false);
            foreach (GameObject star in new[] { s.star1, s.star2, s.star3 })
                star.transform.SetParent(stars.transform, false);
            foreach (GameObject coins in s.CoinsImage)
                Children(coins, 2);
        }).gameObject;
    }

    /// <summary>The prefab's root, placed under the path, with its script (not yet awake).</summary>
    static T Root<T>(string path) where T : MonoBehaviour
    {
        GameObject root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        StandIn.SetAsset(path, root);
        return root.AddComponent<T>();
    }

    static T Screen<T>(string path, int arrayLength = 0, Action<T> layout = null) where T : MonoBehaviour
    {
        T screen = Placeholders.Fill(Root<T>(path), arrayLength);
        layout?.Invoke(screen);
        return screen;
    }

    /// <summary>A level button's three stars, read under that key.</summary>
    static void Stars(GameObject button, string key)
    {
        Stars stars = Child(button, "Stars").AddComponent<Stars>();
        stars.StarsKey = key;
        stars.stars = Children(stars.gameObject, 3);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    /// <summary>Children named parent.i; when 'shown' is given only that one starts active.</summary>
    static GameObject[] Children(GameObject parent, int count, int shown = -1)
    {
        GameObject[] children = Enumerable.Range(0, count).Select(i => Child(parent, parent.name + "." + i)).ToArray();
        for (int i = 0; i < count; i++)
            children[i].SetActive(shown < 0 || i == shown);
        return children;
    }
}
