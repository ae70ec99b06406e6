using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using CharacterInfo = CharacterInfoEditor.CharacterInfo;

/// <summary>
/// The start: builds the start scene, runs the game and prints what the main menu shows; then
/// each input line is a player's input (see Apply), after which a second of frames runs (four
/// after a fight's end, the time the result screen takes to count) and the state is printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        StartScene.Install();
        StandIn.Run(1f);
        MainMenuListener menu = MainMenuListener.Share;
        Console.WriteLine("== Main menu: fighter " + menu.Player.name + ", sound slider " + menu.slider.value
            + ", banner " + (Banner() ? "shown" : "hidden"));
        PrintState();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (Type(line))
                PrintState();
    }

    /// <summary>One typed line: applied, then a second of frames runs (four after a fight's end).
    /// False for a blank line, which does nothing.</summary>
    public static bool Type(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return false;
        Console.WriteLine("> " + line);
        Apply(words);
        StandIn.Run(words[0] == "win" || words[0] == "lose" ? 4f : 1f);
        return true;
    }

    /// <summary>
    /// One line: "win [rounds] [life]" / "lose" end the running fight; "set Field Value" sets a
    /// slider, input field or text; "drag Cell Cell" moves a drag-and-drop item; else
    /// "Handler [Button]" is a click on the newest live screen that has the handler.
    /// </summary>
    public static void Apply(string[] words)
    {
        string Word(int i) => i < words.Length ? words[i] : null;
        if (words[0] == "win" || words[0] == "lose")
            EndFight(words[0] == "win", Word(1), Word(2));
        else if (words[0] == "set" && words.Length > 2)
            Set(words[1], string.Join(" ", words.Skip(2)));
        else if (words[0] == "drag" && words.Length > 2)
            Drag(words[1], words[2]);
        else
            Send(words[0], Word(1));
    }

    static void PrintState()
    {
        Console.WriteLine("coins: " + GameConstants.getCoins() + ", player: " + GameConstants.getPlayerName());
        Console.WriteLine("live screens: " + string.Join(", ", Roots().Select(root => root.name)));
        GameObject newest = Roots().LastOrDefault(root => root.name.EndsWith("(Clone)") && root.GetComponent<MonoBehaviour>() != null);
        if (newest != null)
            Console.WriteLine("texts: " + string.Join(" | ", newest.GetComponentsInChildren<Text>()
                .Where(label => label.enabled && label.text.Trim() != "").Select(label => label.text)));
    }

    static GameObject[] Roots()
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
    }

    static bool Banner()
    {
        return GoogleMobileAds.Api.BannerView.live.Exists(banner => banner.isVisible);
    }

    /// <summary>Ends the running fight as the engine would: for a win, the HUD first shows the
    /// rounds won (default 2) and player 1's life (default 1) that the fight left.</summary>
    static void EndFight(bool won, string rounds, string life)
    {
        if (UFE.currentScreen != "Battle")
        {
            Console.WriteLine("no fight is running");
            return;
        }
        if (won && DefaultBattleGUI.Share != null)
        {
            DefaultBattleGUI.Share.bar = rounds == null ? 2 : int.Parse(rounds);
            DefaultBattleGUI.Share.player1GUI.lifeBar.fillAmount = life == null ? 1 : float.Parse(life, CultureInfo.InvariantCulture);
        }
        CharacterInfo me = UFE.config.player1Character, enemy = UFE.config.player2Character;
        UFE.EndGame(won ? me : enemy, won ? enemy : me);
    }

    /// <summary>Sets the value or text of the field on the newest live screen that has it, as a drag or typing would.</summary>
    static void Set(string field, string value)
    {
        object target = Roots().Reverse().Select(root => Field(root, field)).FirstOrDefault(found => found != null);
        if (target is Slider slider)
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else if (target is InputField input)
            input.text = value;
        else if (target is Text text)
            text.text = value;
        else
            Console.WriteLine("no live screen has a field " + field);
    }

    /// <summary>Drops the item of one drag-and-drop cell (a field and index, e.g. SelectCells0) on
    /// another, as the cells do: a disabled cell takes no drop, a shown lock (the cell's "Lock"
    /// child) covers its item, and the dropped item becomes the cell's first child, swapping with
    /// the item there.</summary>
    static void Drag(string from, string to)
    {
        GameObject root = Roots().Reverse().FirstOrDefault(r => Field(r, from) is GameObject && Field(r, to) is GameObject);
        DragAndDropCell source = root == null ? null : ((GameObject)Field(root, from)).GetComponent<DragAndDropCell>();
        DragAndDropCell target = root == null ? null : ((GameObject)Field(root, to)).GetComponent<DragAndDropCell>();
        bool locked = source != null && source.gameObject.GetComponentsInChildren<Transform>(true).Any(t => t.name == "Lock" && t.gameObject.activeSelf);
        DragAndDropItem item = source != null && target != null && target.enabled && !locked ? source.GetItem() : null;
        if (item == null)
        {
            Console.WriteLine("nothing to drag from " + from + " to " + to);
            return;
        }
        source.SwapItemsNew(source, target);
        item.transform.SetSiblingIndex(0);
    }

    /// <summary>Sends the handler, as a click would, to the newest live screen that has it, with the button as its argument.</summary>
    static void Send(string handler, string button)
    {
        foreach (GameObject root in Roots().Reverse())
        {
            MethodInfo method = root.GetComponents<MonoBehaviour>()
                .Select(behaviour => behaviour.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                .FirstOrDefault(found => found != null);
            if (method != null)
            {
                ParameterInfo[] parameters = method.GetParameters();
                if (parameters.Length == 0)
                    root.SendMessage(handler);
                else
                    root.SendMessage(handler, Argument(root, parameters[0].ParameterType, button ?? ""));
                return;
            }
        }
        Console.WriteLine("no live screen has " + handler);
    }

    /// <summary>The clicked button: the screen's field of that name (or array field and index), else
    /// its child of that name, else a new object of that name; an asset argument is a blank asset.</summary>
    static object Argument(GameObject root, Type type, string button)
    {
        if (type == typeof(string))
            return button;
        if (type.IsValueType)
            return button == "" ? Activator.CreateInstance(type) : Convert.ChangeType(button, type, CultureInfo.InvariantCulture);
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = button;
            return asset;
        }
        object field = Field(root, button);
        GameObject target = field as GameObject ?? (field as Component)?.gameObject
            ?? root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == button)?.gameObject;
        if (target == null)
        {
            target = new GameObject(button);
            UnityEngine.Object.Destroy(target, 1f);
        }
        if (type == typeof(GameObject))
            return target;
        Component component = target.GetComponent(type);
        if (component != null)
            return component;
        component = target.AddComponent(type);
        PropertyInfo text = type.GetProperty("text");
        if (text != null && text.CanWrite)
            text.SetValue(component, button);
        return component;
    }

    /// <summary>The value of a public field of the screen's scripts, named as is or as an array field and index (SelectCells1).</summary>
    static object Field(GameObject root, string name)
    {
        string arrayName = name.TrimEnd("0123456789".ToCharArray());
        int index = arrayName == name ? 0 : int.Parse(name.Substring(arrayName.Length));
        foreach (MonoBehaviour behaviour in root.GetComponents<MonoBehaviour>())
        {
            FieldInfo field = behaviour.GetType().GetField(name);
            if (field != null && !field.FieldType.IsArray && field.GetValue(behaviour) is UnityEngine.Object value && value)
                return value;
            FieldInfo array = arrayName == name ? null : behaviour.GetType().GetField(arrayName);
            if (array != null && array.GetValue(behaviour) is Array items && index < items.Length)
                return items.GetValue(index);
        }
        return null;
    }
}
