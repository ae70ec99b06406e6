// Stand-in for Unity's Component, Behaviour, MonoBehaviour, Coroutine and yield instructions
// (UnityEngine), and the script attributes the game uses. The engine's side of messages,
// coroutines and Invokes is in StandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Component : Object
{
    internal bool awoken, started;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    internal override string GetName() => gameObject?.name;
    internal override void SetName(string value) => gameObject.name = value;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public Component GetComponent(Type type) => gameObject.GetComponent(type);
    public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
    public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
}

public class Behaviour : Component
{
    bool isEnabled = true;

    /// <summary>Setting it sends OnEnable/OnDisable when the object is active.</summary>
    public bool enabled
    {
        get => isEnabled;
        set { if (value != isEnabled) { isEnabled = value; StandIn.EnabledChanged(this); } }
    }
}

/// <summary>Message methods (Awake, Start, Update, OnEnable...) are found by reflection whatever their access.</summary>
public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine, null);
    public Coroutine StartCoroutine(string methodName)
    {
        var m = StandIn.Methods(GetType(), methodName).FirstOrDefault(x => x.GetParameters().Length == 0);
        if (m != null) return StandIn.StartCoroutine(this, m.Invoke(this, null) as IEnumerator, methodName);
        Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
        return null;
    }
    public void StopCoroutine(string methodName) => StandIn.StopCoroutines(this, c => c.name == methodName);
    public void StopAllCoroutines() => StandIn.StopCoroutines(this, null);

    /// <summary>Invokes run on scaled time; they stop when the behaviour is destroyed.</summary>
    public void Invoke(string methodName, float time) => StandIn.Invoke(this, methodName, time, -1);
    public void InvokeRepeating(string methodName, float time, float repeatRate) => StandIn.Invoke(this, methodName, time, repeatRate);
    public void CancelInvoke() => StandIn.CancelInvoke(this, null);
    public void CancelInvoke(string methodName) => StandIn.CancelInvoke(this, methodName);

    public static void print(object message) => Debug.Log(message);
}

public class YieldInstruction { }

/// <summary>A running coroutine: a stack of nested routines and what the top one waits for.</summary>
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal string name;
    internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
    internal object wait;
    internal double until;
    internal int stepped;
    internal bool done;

    internal bool Ready()
    {
        if (stepped == StandIn.frame) return false;
        switch (wait)
        {
            case WWW www: www.Wait(); return true;
            case Coroutine other: return other.done;
            case WaitForSeconds _: return Time.scaled + 1e-6 >= until;
            default: return true;
        }
    }
}

public sealed class WaitForSeconds : YieldInstruction
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
    public Type m_Type0;
    public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class ExecuteInEditMode : Attribute { }
