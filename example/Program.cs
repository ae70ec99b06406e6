using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the start scene, runs the game and prints what the main menu shows; then
/// each input line "Handler [ButtonName]" is sent to the live screens and a second of frames runs.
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
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            Console.WriteLine("> " + line);
            Send(words[0], words.Length > 1 ? words[1] : null);
            StandIn.Run(1f);
            PrintState();
        }
    }

    static void PrintState()
    {
        Console.WriteLine("coins: " + GameConstants.getCoins() + ", player: " + GameConstants.getPlayerName());
        Console.WriteLine("live screens: " + string.Join(", ", Roots().Select(root => root.name)));
    }

    static GameObject[] Roots()
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
    }

    static bool Banner()
    {
        return GoogleMobileAds.Api.BannerView.live.Exists(banner => banner.isVisible);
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
                    root.SendMessage(handler, Argument(parameters[0].ParameterType, button ?? ""));
                return;
            }
        }
    }

    static object Argument(Type type, string button)
    {
        if (type == typeof(string))
            return button;
        if (type.IsValueType)
            return button == "" ? Activator.CreateInstance(type) : Convert.ChangeType(button, type);
        GameObject target = new GameObject(button);
        UnityEngine.Object.Destroy(target, 1f);
        if (type == typeof(GameObject))
            return target;
        Component component = target.AddComponent(type);
        PropertyInfo text = type.GetProperty("text");
        if (text != null && text.CanWrite)
            text.SetValue(component, button);
        return component;
    }
}
