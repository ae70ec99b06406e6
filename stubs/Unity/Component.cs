// Stand-in for Unity's Component, Behaviour, MonoBehaviour, Coroutine and yield instructions
// (UnityEngine), and the script attributes the game uses. The engine's side of messages,
// coroutines and Invokes is in StandIn.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override string GetName() => gameObject?.name;
        internal override void SetName(string value) => gameObject.name = value;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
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
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    /// <summary>Message methods (Awake, Start, Update, OnEnable...) are found by reflection whatever their access.</summary>
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var ms = StandIn.Methods(GetType(), methodName);
            var m = ms.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)) ?? ms.FirstOrDefault(x => x.GetParameters().Length == 1);
            if (m != null) return StandIn.StartCoroutine(this, m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator, methodName);
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        public void StopCoroutine(string methodName) => StandIn.StopCoroutines(this, c => c.name == methodName);
        public void StopCoroutine(IEnumerator routine) => StandIn.StopCoroutines(this, c => c.routine == routine);
        public void StopCoroutine(Coroutine routine) => StandIn.StopCoroutines(this, c => c == (object)routine);
        public void StopAllCoroutines() => StandIn.StopCoroutines(this, null);

        /// <summary>Invokes run on scaled time; they stop when the behaviour is destroyed.</summary>
        public void Invoke(string methodName, float time) => StandIn.Invoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StandIn.Invoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => StandIn.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => StandIn.CancelInvoke(this, methodName);
        public bool IsInvoking() => StandIn.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => StandIn.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    /// <summary>A running coroutine: a stack of nested routines and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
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
                case WaitForSecondsRealtime _: return Time.unscaled + 1e-6 >= until;
                default: return true;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) => m_Type1 = requiredComponent2;
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) => m_Type2 = requiredComponent3;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
