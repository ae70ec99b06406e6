// Stand-in for Unity's Time, Input, KeyCode, Screen, Application, NetworkReachability, GUI, GUIStyle,
// TextAnchor and Debug (UnityEngine): engine clocks advanced by StandIn.Run, input and screen state
// set by the host through StandIn, and logging to standard output.
using System;
using System.Net.NetworkInformation;

namespace UnityEngine;

public static class Time
{
    internal static double scaled, unscaled;
    public static float time => (float)scaled;
    public static float deltaTime { get; internal set; }
    public static float fixedDeltaTime { get; set; } = 0.02f;
    public static float timeScale { get; set; } = 1;
}

public enum KeyCode { None = 0, Escape = 27 }

/// <summary>Keys, mouse buttons and touches as the host set them (StandIn.SetKey...); a press
/// counts as Down during the next frame.</summary>
public static class Input
{
    public static bool GetKeyDown(KeyCode key) => StandIn.buttons.TryGetValue(key, out var s) && s.downFrame == StandIn.frame;
    public static bool GetMouseButton(int button) => StandIn.buttons.TryGetValue("mouse" + button, out var s) && s.down;
    public static int touchCount => StandIn.touches;
}

public static class Screen
{
    public static int width => StandIn.screenWidth;
    public static int height => StandIn.screenHeight;
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application
{
    public static string identifier => "com.DefaultCompany.FightingGame";
    public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
    public static NetworkReachability internetReachability =>
        NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    public static void Quit() => Console.WriteLine("Application.Quit");
}

public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

public class GUIStyleState
{
    public Color textColor;
}

public class GUIStyle
{
    public int fontSize;
    public TextAnchor alignment;
    public GUIStyleState normal = new GUIStyleState();
}

public class GUISkin : Object
{
    public GUIStyle button = new GUIStyle();
}

/// <summary>Immediate-mode GUI: a button "is clicked" when the host called StandIn.ClickGuiButton with its label.</summary>
public static class GUI
{
    public static GUISkin skin { get; set; } = new GUISkin();
    public static bool Button(Rect position, string text) => StandIn.guiClicks.Remove(text);
    public static bool Button(Rect position, string text, GUIStyle style) => StandIn.guiClicks.Remove(text);
}

public static class Debug
{
    static string Text(object message) => message?.ToString() ?? "Null";
    public static void Log(object message) => Console.WriteLine(Text(message));
    public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));
    public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
}
