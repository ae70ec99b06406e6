using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: empty PlayerPrefs in a temporary file, the engine and the game's statics
/// as at launch, and the start scene from the start's builder (without the main menu unless
/// asked for).
/// </summary>
public abstract class GameTest : IDisposable
{
    static List<(FieldInfo field, object value)> launchStatics;
    readonly string prefsPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".prefs");
    protected readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest() : this(false) { }

    protected GameTest(bool openMainMenu)
    {
        Environment.SetEnvironmentVariable("GAME_PREFS_PATH", prefsPath);
        StandIn.Reset();
        RestoreStatics();
        Console.SetOut(output);
        StartScene.Install(openMainMenu);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        HttpClient.DefaultProxy = launchProxy;
        server?.Stop();
        StandIn.Reset();
        File.Delete(prefsPath);
    }

    /// <summary>The game and the stand-ins keep state in statics: every test starts from their
    /// values at launch (arrays copied, lists and dictionaries refilled).</summary>
    static void RestoreStatics()
    {
        IEnumerable<FieldInfo> fields = new[] { typeof(MainMenuListener).Assembly, typeof(GameObject).Assembly }
            .SelectMany(assembly => assembly.GetTypes())
            .Where(type => !type.IsGenericTypeDefinition)
            .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(field => !field.IsLiteral);
        if (launchStatics == null)
            launchStatics = fields.Select(field => (field, Copy(field.GetValue(null)))).ToList();
        foreach ((FieldInfo field, object value) in launchStatics)
        {
            object current = field.GetValue(null);
            if (current is IList list && value is ArrayList items && !(current is Array))
            {
                list.Clear();
                foreach (object item in items)
                    list.Add(item);
            }
            else if (current is IDictionary map && value is Hashtable entries)
            {
                map.Clear();
                foreach (DictionaryEntry entry in entries)
                    map.Add(entry.Key, entry.Value);
            }
            else if (!field.IsInitOnly && !(value is ArrayList) && !(value is Hashtable))
                field.SetValue(null, Copy(value));
        }
    }

    static object Copy(object value)
    {
        if (value is Array array)
            return array.Clone();
        if (value is IList list)
            return new ArrayList(list);
        if (value is IDictionary map)
            return new Hashtable(map);
        return value;
    }

    /// <summary>Opens the start's prefab of that path, as the game's Instantiate(Resources.Load(path)) does.</summary>
    protected static T Screen<T>(string path) where T : Component
    {
        return ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(path))).GetComponent<T>();
    }

    /// <summary>A script that no prefab of the start holds: the listener, placeholders for its fields, then Awake.</summary>
    protected static T Open<T>(Action<T> setup = null, int arrayLength = 0) where T : MonoBehaviour
    {
        GameObject root = new GameObject(typeof(T).Name);
        root.SetActive(false);
        T screen = Placeholders.Fill(root.AddComponent<T>(), arrayLength);
        setup?.Invoke(screen);
        root.SetActive(true);
        return screen;
    }

    /// <summary>Ends the running fight as the start's "win [rounds] [life]" / "lose" line does.</summary>
    protected static void EndFight(bool won, int rounds = 2, float life = 1)
    {
        Program.Apply(new[] { won ? "win" : "lose", rounds.ToString(), life.ToString(System.Globalization.CultureInfo.InvariantCulture) });
    }

    protected static void Run(float seconds = 1f) => StandIn.Run(seconds);

    static readonly IWebProxy launchProxy = HttpClient.DefaultProxy;
    TcpListener server;

    /// <summary>Online: every request (WWW goes through the proxy) is answered 200 by a listener on 127.0.0.1.</summary>
    protected void Online()
    {
        server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
        TcpListener listening = server;
        Task.Run(async () =>
        {
            while (true)
            {
                using TcpClient client = await listening.AcceptTcpClientAsync();
                NetworkStream stream = client.GetStream();
                await stream.ReadAsync(new byte[4096]);
                byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                await stream.WriteAsync(answer);
            }
        });
    }

    /// <summary>Offline: the proxy on 127.0.0.1 refuses every connection.</summary>
    protected static void Offline()
    {
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
    }

    protected static GameObject Live(string name) => GameObject.Find(name);
}
