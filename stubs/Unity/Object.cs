// Stand-in for Unity's Object and GameObject (UnityEngine): names, the destroyed-equals-null rule,
// Instantiate, Destroy, DontDestroyOnLoad, the Find family, components, activity and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine;

public class Object
{
    string objectName;
    internal bool destroyed;

    public string name { get => GetName(); set => SetName(value); }
    internal virtual string GetName() => objectName;
    internal virtual void SetName(string value) => objectName = value;

    internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
    public static implicit operator bool(Object o) => Alive(o);
    public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
    public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
    public override string ToString() => name + " (" + GetType().FullName + ")";

    /// <summary>Clones a GameObject with its children and components (see StandIn.Clone), or makes a
    /// shallow copy of any other object; the clone is named original.name + "(Clone)".</summary>
    public static Object Instantiate(Object original) => StandIn.Clone(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => StandIn.Clone(original, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)StandIn.Clone(original, null, null);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)StandIn.Clone(original, position, rotation);

    /// <summary>Takes effect at the end of the frame, or after the delay (scaled engine time).</summary>
    public static void Destroy(Object obj, float t = 0f) => StandIn.Destroy(obj, t);

    public static void DontDestroyOnLoad(Object target)
    {
        var g = target is Component c ? c.gameObject : target as GameObject;
        if (Alive(g)) g.transform.root.gameObject.keep = true;
    }

    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

    public static Object[] FindObjectsOfType(Type type)
    {
        var found = new List<Object>();
        foreach (var g in GameObject.LiveActive())
        {
            if (type.IsInstanceOfType(g)) found.Add(g);
            found.AddRange(g.components.Where(type.IsInstanceOfType));
        }
        return found.ToArray();
    }
}

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool active = true, asset, keep;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = new Transform();
        Attach(transform);
        StandIn.objects.Add(this);
        foreach (var t in components) AddComponent(t);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    /// <summary>
    /// Any string is accepted as a tag in this stub, unlike Unity, which throws a UnityException
    /// when the tag has not been defined in the tag manager.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>In the live scene: not destroyed and not part of an asset (prefab).</summary>
    internal bool Live => !destroyed && !transform.root.gameObject.asset;

    public void SetActive(bool value)
    {
        if (value != active) StandIn.Reactivate(this, () => active = value);
    }

    internal void Attach(Component c)
    {
        c.gameObject = this;
        components.Add(c);
    }

    internal IEnumerable<GameObject> Subtree()
    {
        yield return this;
        foreach (var child in transform.children.ToArray())
            foreach (var g in child.gameObject.Subtree()) yield return g;
    }

    internal static IEnumerable<GameObject> LiveActive() => StandIn.objects.ToArray().Where(g => g.Live && g.activeInHierarchy);

    /// <summary>Adds the component (and those its RequireComponent asks for); Awake and OnEnable run
    /// now if the object is live and active, else when it first becomes active.</summary>
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type componentType)
    {
        foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
        var c = (Component)Activator.CreateInstance(componentType, true);
        Attach(c);
        if (Live && activeInHierarchy) StandIn.Wake(c);
        return c;
    }

    public T GetComponent<T>() => components.Where(Alive).OfType<T>().FirstOrDefault();
    public Component GetComponent(Type type) => components.FirstOrDefault(c => Alive(c) && type.IsInstanceOfType(c));
    public T[] GetComponents<T>() => components.Where(Alive).OfType<T>().ToArray();
    public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
        Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

    /// <summary>Calls the method on every MonoBehaviour of the object, whatever its access.</summary>
    public void SendMessage(string methodName) => StandIn.Send(this, methodName, null);
    public void SendMessage(string methodName, object value) => StandIn.Send(this, methodName, value);

    /// <summary>
    /// The name is compared whole here, so a path such as "Parent/Child" finds nothing in this
    /// stub, unlike Unity, which walks the hierarchy when the name contains '/'.
    /// </summary>
    public static GameObject Find(string name) => LiveActive().FirstOrDefault(g => g.name == name);
    /// <summary>
    /// A tag that is not defined gives null here, or an empty array below, in this stub, unlike
    /// Unity, which throws a UnityException for an undefined tag.
    /// </summary>
    public static GameObject FindGameObjectWithTag(string tag) => LiveActive().FirstOrDefault(g => g.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => LiveActive().Where(g => g.tag == tag).ToArray();
}
