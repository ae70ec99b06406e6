// Stands in for the iTween animation library: Hash, ScaleFrom, ScaleTo, MoveTo and FadeTo.
// Keys are read in any case. The end value is applied once "time" (default 1 s) plus "delay" has
// passed, in scaled time or, with "ignoretimescale", unscaled time; no easing in between.
// "oncomplete" is then sent to "oncompletetarget" (or the tweened object) with "oncompleteparams".
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 end = Target(args, "scale", t.localScale);
        Finish(target, args, () => t.localScale = end);
    }

    /// <summary>Starts from the given scale at once and returns to the object's own scale.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 own = t.localScale;
        t.localScale = Target(args, "scale", own);
        Finish(target, args, () => t.localScale = own);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = Get(args, "islocal") is bool && (bool)Get(args, "islocal");
        Vector3 end = Target(args, "position", local ? t.localPosition : t.position);
        Finish(target, args, () => { if (local) t.localPosition = end; else t.position = end; });
    }

    /// <summary>Fades the alpha of the object's Image, Text or renderer material.</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        object a = Get(args, "alpha") ?? Get(args, "amount");
        float alpha = a == null ? 0f : Convert.ToSingle(a);
        Finish(target, args, () =>
        {
            Graphic graphic = target.GetComponent<Graphic>();
            Renderer renderer = target.GetComponent<Renderer>();
            if (graphic != null) { Color c = graphic.color; c.a = alpha; graphic.color = c; }
            if (renderer != null && renderer.material != null) { Color c = renderer.material.color; c.a = alpha; renderer.material.color = c; }
        });
    }

    private static object Get(Hashtable args, string key)
    {
        foreach (DictionaryEntry e in args)
            if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        return null;
    }

    private static float Number(Hashtable args, string key, float fallback)
    {
        object v = Get(args, key);
        return v == null ? fallback : Convert.ToSingle(v);
    }

    /// <summary>The Vector3 under key, else x/y/z over the current value.</summary>
    private static Vector3 Target(Hashtable args, string key, Vector3 current)
    {
        object v = Get(args, key);
        if (v is Vector3) return (Vector3)v;
        return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
    }

    private static void Finish(GameObject target, Hashtable args, Action apply)
    {
        float seconds = Number(args, "time", 1f) + Number(args, "delay", 0f);
        bool unscaled = Get(args, "ignoretimescale") is bool && (bool)Get(args, "ignoretimescale");
        Action end = () =>
        {
            if (target == null) return;
            apply();
            string message = Get(args, "oncomplete") as string;
            if (message == null) return;
            GameObject receiver = Get(args, "oncompletetarget") as GameObject ?? target;
            object parameter = Get(args, "oncompleteparams");
            if (receiver == null) return;
            if (parameter == null) receiver.SendMessage(message);
            else receiver.SendMessage(message, parameter);
        };
        if (seconds <= 0f) end();
        else StandIn.Schedule(seconds, end, unscaled);
    }
}
