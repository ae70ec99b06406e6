// Stand-in for the Unity engine's player loop (UnityEngine): no Unity API, the calls a host (the start,
// the tests) makes to run frames, place assets and scenes and set input, and the engine's bookkeeping:
// lifecycle messages, coroutines, Invokes, timers, deferred destroys and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class StandIn
{
    // ---- the host's calls ----

    /// <summary>Runs round(seconds / 0.02) frames of 0.02 s.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0, n = (int)Math.Round(seconds / 0.02); i < n; i++) Frame();
    }

    /// <summary>Runs the action after that much engine time (scaled unless said otherwise).</summary>
    public static void Schedule(float seconds, Action action, bool unscaled = false)
    {
        timers.Add(new Timer { action = action, unscaled = unscaled, due = (unscaled ? Time.unscaled : Time.scaled) + seconds, rate = -1 });
    }

    /// <summary>Places an asset for Resources.Load; a GameObject becomes a prefab (out of the live scene).</summary>
    public static void SetAsset(string path, Object asset)
    {
        if (asset is GameObject g) { g.transform.Link(null); g.asset = true; }
        assets[path] = asset;
    }

    /// <summary>The builder SceneManager.LoadScene(name) runs; LoadScene(i) runs the i-th registered.</summary>
    public static void RegisterScene(string name, Action build)
    {
        scenes.RemoveAll(s => s.name == name);
        scenes.Add((name, build));
    }

    /// <summary>Destroys every object at once and clears assets, scenes, timers, input, time,
    /// analytics events and the PlayerPrefs cache.</summary>
    public static void Reset()
    {
        foreach (GameObject g in objects.ToArray()) if (g.Live && g.transform.parent == null) DestroyNow(g);
        foreach (GameObject g in objects) g.destroyed = true;
        objects.Clear(); coroutines.Clear(); timers.Clear(); destroys.Clear(); assets.Clear(); placeholders.Clear();
        scenes.Clear(); activeScene = -1; buttons.Clear(); guiClicks.Clear(); touches = 0; Shader.found.Clear();
        frame = 0; Time.scaled = Time.unscaled = fixedTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.deltaTime = 0;
        screenWidth = 1280; screenHeight = 720;
        UnityEngine.Analytics.Analytics.Events.Clear();
        PlayerPrefs.Drop();
    }

    public static void SetKey(KeyCode key, bool down) => SetButton(key, down);
    public static void SetMouseButton(int button, bool down) => SetButton("mouse" + button, down);
    public static void SetTouches(int count) => touches = count;
    /// <summary>The next GUI.Button drawn with this label (in the next frame's OnGUI) returns true once.</summary>
    public static void ClickGuiButton(string label) => guiClicks.Add(label);
    public static void SetScreenSize(int width, int height) { screenWidth = width; screenHeight = height; }

    // ---- engine state ----

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static int frame, touches, screenWidth = 1280, screenHeight = 720;
    internal static readonly HashSet<string> guiClicks = new HashSet<string>();
    internal static readonly Dictionary<object, (bool down, int downFrame)> buttons = new Dictionary<object, (bool, int)>();
    internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
    internal static int activeScene = -1;
    static readonly List<Coroutine> coroutines = new List<Coroutine>();
    static readonly List<Timer> timers = new List<Timer>();
    static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
    static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(), placeholders = new Dictionary<string, Object>();
    static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
    static double fixedTime;

    class Timer { public MonoBehaviour owner; public string method; public Action action; public double due; public float rate; public bool unscaled; }

    static void SetButton(object key, bool down)
    {
        buttons.TryGetValue(key, out var s);
        if (s.down != down) buttons[key] = (down, down ? frame + 1 : s.downFrame);
    }

    static void Frame()
    {
        frame++;
        // Every frame here advances exactly 0.02 s times timeScale, and unscaled time grows by a
        // fixed 0.02 s, unlike Unity, where deltaTime is the measured real time of the previous
        // frame.
        Time.deltaTime = 0.02f * Time.timeScale;
        Time.scaled += Time.deltaTime;
        Time.unscaled += 0.02;
        for (int pass = 0; pass < 10; pass++)
        {
            var pending = Behaviours().Where(b => !b.started).ToList();
            if (pending.Count == 0) break;
            foreach (var b in pending) if (!b.started && Usable(b)) { b.started = true; Message(b, "Start"); }
        }
        // FixedUpdate runs at most ten times in one frame in this stub, unlike Unity, which limits
        // the catch-up by Time.maximumDeltaTime rather than by a count of steps.
        for (int n = 0; Time.fixedDeltaTime > 0 && n < 10 && fixedTime + Time.fixedDeltaTime <= Time.scaled + 1e-6; n++)
        {
            fixedTime += Time.fixedDeltaTime;
            Broadcast("FixedUpdate");
        }
        Broadcast("Update");
        foreach (var c in coroutines.ToArray())
        {
            if (c.done) continue;
            if (!Object.Alive(c.owner) || !c.owner.gameObject.activeInHierarchy) c.done = true;
            else if (c.Ready()) Step(c);
        }
        coroutines.RemoveAll(c => c.done);
        foreach (var t in timers.ToArray())
        {
            if (!timers.Contains(t)) continue;
            if (t.action == null && !Object.Alive(t.owner)) { timers.Remove(t); continue; }
            if ((t.unscaled ? Time.unscaled : Time.scaled) + 1e-6 < t.due) continue;
            if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
            if (t.action != null) Guard(t.action);
            else if (!Call(t.owner, t.method, null)) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
        }
        // OnGUI is sent once per frame in this stub, unlike Unity, which calls it several times a
        // frame: for layout, for repaint and for each input event.
        Broadcast("OnGUI");
        guiClicks.Clear();
        for (int pass = 0; pass < 10; pass++)
        {
            var due = destroys.Where(d => d.due <= Time.scaled + 1e-6).ToList();
            if (due.Count == 0) break;
            destroys.RemoveAll(d => d.due <= Time.scaled + 1e-6);
            foreach (var d in due) DestroyNow(d.obj);
        }
    }

    // ---- messages ----

    static List<MonoBehaviour> Behaviours()
    {
        var list = new List<MonoBehaviour>();
        foreach (var g in objects.ToArray())
            if (g.Live && g.activeInHierarchy)
                foreach (var c in g.components) if (c is MonoBehaviour b && b.enabled && b.awoken) list.Add(b);
        return list;
    }

    static bool Usable(MonoBehaviour b) => Object.Alive(b) && b.enabled && b.gameObject.Live && b.gameObject.activeInHierarchy;

    static void Broadcast(string message)
    {
        foreach (var b in Behaviours()) if (b.started && Usable(b)) Message(b, message);
    }

    internal static MethodInfo[] Methods(Type type, string name)
    {
        if (methodCache.TryGetValue((type, name), out var found)) return found;
        var list = new List<MethodInfo>();
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            list.AddRange(t.GetMethods(Declared).Where(m => m.Name == name && !m.IsGenericMethodDefinition));
        return methodCache[(type, name)] = list.ToArray();
    }

    /// <summary>Calls the named method with these arguments (null: none) whatever its access;
    /// an IEnumerator it returns runs as a coroutine. False when there is no such method.</summary>
    internal static bool Call(MonoBehaviour b, string name, object[] args)
    {
        int count = args?.Length ?? 0;
        var m = Methods(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == count);
        if (m == null) return false;
        object result = null;
        try { result = m.Invoke(b, args); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        if (result is IEnumerator routine) StartCoroutine(b, routine, name);
        return true;
    }

    internal static void Message(MonoBehaviour b, string name) => Call(b, name, null);

    static void Guard(Action action)
    {
        try { action(); } catch (Exception e) { Debug.LogException(e); }
    }

    /// <summary>Awake, then OnEnable if enabled: on AddComponent/Instantiate, or when first active.</summary>
    internal static void Wake(Component c)
    {
        c.awoken = true;
        if (!(c is MonoBehaviour b)) return;
        Message(b, "Awake");
        if (b.enabled && Usable(b)) Message(b, "OnEnable");
    }

    /// <summary>Applies a change to go's activity or parent and sends OnEnable/OnDisable (and deferred
    /// Awakes) to the objects under it whose active-in-hierarchy state changed.</summary>
    internal static void Reactivate(GameObject go, Action change)
    {
        var tree = go.Subtree().ToList();
        var was = tree.Select(g => g.Live && g.activeInHierarchy).ToList();
        change();
        for (int i = 0; i < tree.Count; i++)
        {
            bool now = tree[i].Live && tree[i].activeInHierarchy;
            if (now == was[i]) continue;
            foreach (var c in tree[i].components.ToArray())
            {
                if (now && !c.awoken) Wake(c);
                else if (c is MonoBehaviour b && b.awoken)
                {
                    if (!now) StopCoroutines(b, null);
                    if (b.enabled) Message(b, now ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    internal static void EnabledChanged(Behaviour b)
    {
        if (b is MonoBehaviour m && m.awoken && b.gameObject.Live && b.gameObject.activeInHierarchy) Message(m, b.enabled ? "OnEnable" : "OnDisable");
    }

    internal static void Send(GameObject go, string name, object value)
    {
        if (!go.activeInHierarchy) return;
        bool received = false;
        foreach (var c in go.components.ToArray())
        {
            if (!(c is MonoBehaviour b)) continue;
            var ms = Methods(b.GetType(), name);
            var m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) continue;
            received = true;
            Call(b, name, m.GetParameters().Length == 1 ? new[] { value } : null);
        }
        if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
    }

    // ---- coroutines and Invokes ----

    internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
    {
        if (routine == null) return null;
        if (!owner.gameObject.activeInHierarchy)
        {
            Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
            return null;
        }
        var c = new Coroutine { owner = owner, name = name };
        c.stack.Push(routine);
        coroutines.Add(c);
        Step(c);
        return c;
    }

    static void Step(Coroutine c)
    {
        c.stepped = frame;
        while (c.stack.Count > 0)
        {
            var top = c.stack.Peek();
            bool moved;
            try { moved = top.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); break; }
            if (!moved) { c.stack.Pop(); continue; }
            c.wait = top.Current;
            if (c.wait is IEnumerator nested) { c.stack.Push(nested); continue; }
            if (c.wait is WaitForSeconds w) c.until = Time.scaled + w.seconds;
            return;
        }
        c.done = true;
    }

    internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
    {
        foreach (var c in coroutines) if (c.owner == (object)owner && (which == null || which(c))) c.done = true;
    }

    internal static void Invoke(MonoBehaviour owner, string method, float time, float rate) =>
        timers.Add(new Timer { owner = owner, method = method, due = Time.scaled + time, rate = rate });

    internal static void CancelInvoke(MonoBehaviour owner, string method) =>
        timers.RemoveAll(t => t.owner == (object)owner && (method == null || t.method == method));

    // ---- destroy ----

    internal static void Destroy(Object obj, float delay)
    {
        if (Object.Alive(obj)) destroys.Add((obj, Time.scaled + delay));
    }

    internal static void DestroyNow(Object obj)
    {
        if (!Object.Alive(obj)) return;
        if (obj is GameObject go)
        {
            var tree = go.Subtree().ToList();
            bool live = go.Live;
            foreach (var g in tree) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour b && live && b.awoken && b.enabled && g.activeInHierarchy) Message(b, "OnDisable");
            foreach (var g in tree) foreach (var c in g.components.ToArray()) Unhook(c, live);
            go.transform.Link(null);
            foreach (var g in tree) { g.destroyed = true; objects.Remove(g); }
        }
        else if (obj is Component c && !(c is Transform))
        {
            if (c is MonoBehaviour b && c.gameObject.Live && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Message(b, "OnDisable");
            Unhook(c, c.gameObject.Live);
            c.gameObject.components.Remove(c);
        }
        else if (!(obj is Component)) obj.destroyed = true;
    }

    static void Unhook(Component c, bool live)
    {
        if (c is MonoBehaviour b)
        {
            if (live && b.awoken) Message(b, "OnDestroy");
            StopCoroutines(b, null);
            CancelInvoke(b, null);
        }
        c.destroyed = true;
    }

    // ---- Instantiate ----

    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

    internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
    {
        if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
        if (original is Component oc)
            return ((GameObject)Clone(oc.gameObject, position, rotation)).components[oc.gameObject.components.IndexOf(oc)];
        if (!(original is GameObject source))
        {
            var copy = (Object)memberwiseClone.Invoke(original, null);
            CopyFields(original, copy, typeof(Object), map, 0);
            copy.name = original.name + "(Clone)";
            return copy;
        }
        var root = CopyTree(source, map);
        foreach (var pair in map.ToList())
            if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, typeof(Component), map, 0);
        root.name = source.name + "(Clone)";
        if (position.HasValue) root.transform.position = position.Value;
        if (rotation.HasValue) root.transform.rotation = rotation.Value;
        foreach (var g in root.Subtree().ToList())
            if (g.Live && g.activeInHierarchy) foreach (var c in g.components.ToArray()) if (!c.awoken) Wake(c);
        return root;
    }

    static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
    {
        var g = new GameObject(source.name) { tag = source.tag };
        g.active = source.active;
        map[source] = g;
        map[source.transform] = g.transform;
        g.transform.localPosition = source.transform.localPosition;
        g.transform.localRotation = source.transform.localRotation;
        g.transform.localScale = source.transform.localScale;
        foreach (var c in source.components)
            if (!(c is Transform)) g.Attach((Component)(map[c] = Activator.CreateInstance(c.GetType(), true)));
        foreach (var child in source.transform.children) CopyTree(child.gameObject, map).transform.Link(g.transform);
        return g;
    }

    /// <summary>Copies every instance field declared below 'stop' (for components: all fields of the
    /// script's classes, whatever their access), pointing references into the cloned hierarchy at
    /// their copies; arrays, lists, dictionaries and the game's [Serializable] classes are copied.</summary>
    static void CopyFields(object from, object to, Type stop, Dictionary<object, object> map, int depth)
    {
        // Every instance field is copied here, including private, non-serialized and dictionary
        // fields, unlike Unity, whose Instantiate copies only serialized fields and leaves the
        // others as a new instance has them.
        for (Type t = from.GetType(); t != null && t != stop && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(Declared))
                f.SetValue(to, Map(f.GetValue(from), map, depth));
    }

    static object Map(object v, Dictionary<object, object> map, int depth)
    {
        if (v == null || v is string || v.GetType().IsValueType || depth > 8) return v;
        if (map.TryGetValue(v, out var mapped)) return mapped;
        if (v is Object) return v;
        var type = v.GetType();
        if (v is Array a)
        {
            var copy = (Array)a.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(a.GetValue(i), map, depth + 1), i);
            return copy;
        }
        if (type.IsGenericType && type.Assembly == typeof(object).Assembly && v is IList list)
        {
            var copy = (IList)Activator.CreateInstance(type);
            foreach (var x in list) copy.Add(Map(x, map, depth + 1));
            return copy;
        }
        if (type.IsGenericType && type.Assembly == typeof(object).Assembly && v is IDictionary dict)
        {
            var copy = (IDictionary)Activator.CreateInstance(type);
            foreach (DictionaryEntry e in dict) copy[Map(e.Key, map, depth + 1)] = Map(e.Value, map, depth + 1);
            return copy;
        }
        if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate) && type.Assembly != typeof(object).Assembly)
        {
            var copy = memberwiseClone.Invoke(v, null);
            CopyFields(v, copy, typeof(object), map, depth + 1);
            return copy;
        }
        return v;
    }

    // ---- assets and scenes ----

    internal static Object Load(string path, Type type)
    {
        if (assets.TryGetValue(path, out var asset))
        {
            if (type.IsInstanceOfType(asset)) return asset;
            if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
        }
        // A path with no placed asset, or with one of an unsuitable type, gives a blank
        // placeholder in this stub, and null only for an abstract type, unlike Unity, where
        // Resources.Load returns null when nothing is found.
        string key = path + "|" + type.FullName;
        if (placeholders.TryGetValue(key, out var made)) return made;
        string name = path.Substring(path.LastIndexOf('/') + 1);
        if (type.IsAbstract) return null;
        if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            var g = new GameObject(name) { asset = true };
            made = type == typeof(Object) || type == typeof(GameObject) ? g : g.AddComponent(type);
        }
        else
        {
            made = (Object)Activator.CreateInstance(type, true);
            made.name = name;
        }
        return placeholders[key] = made;
    }

    internal static void LoadScene(int index, string label)
    {
        if (index < 0 || index >= scenes.Count)
        {
            Debug.LogError("Scene '" + label + "' couldn't be loaded because it has not been added to the build settings");
            return;
        }
        // The old roots are destroyed and the new scene is built at once in this stub, unlike
        // Unity, where LoadScene completes in the next frame; here, code after the call already
        // sees the new scene.
        foreach (var g in objects.ToArray()) if (g.Live && g.transform.parent == null && !g.keep) DestroyNow(g);
        activeScene = index;
        scenes[index].build?.Invoke();
    }
}
