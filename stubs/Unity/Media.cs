// Stand-in for Unity's rendering, animation, audio and platform types (UnityEngine): Material, Shader,
// Texture, Sprite, Mesh, CanvasRenderer, Renderer, MeshRenderer, ParticleSystem, Camera, Animator,
// RuntimeAnimatorController, AnimatorOverrideController, AnimationClip, AudioClip, AudioSource,
// Collision and AndroidJavaObject. Nothing is drawn or heard: each holds the values set on it and
// records what it was asked to play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Shader : Object
{
    internal static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
    /// <summary>The shader of that name (the same object for the same name).</summary>
    public static Shader Find(string name) => found.TryGetValue(name, out var s) ? s : found[name] = new Shader { name = name };
}

public class Texture : Object { }
public class Sprite : Object { }
public class Mesh : Object { }

public class Material : Object
{
    readonly Dictionary<string, object> properties = new Dictionary<string, object>();
    public Material() { }
    public Material(Shader shader) => this.shader = shader;
    public Material(Material source) { name = source.name; shader = source.shader; properties = new Dictionary<string, object>(source.properties); }

    public Shader shader { get; set; }
    public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
    public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
    public void SetColor(string name, Color value) => properties["color:" + name] = value;
    public Color GetColor(string name) => properties.TryGetValue("color:" + name, out var v) ? (Color)v : Color.white;
    public void SetTexture(string name, Texture value) => properties["texture:" + name] = value;
    public Texture GetTexture(string name) => properties.TryGetValue("texture:" + name, out var v) ? (Texture)v : null;
    public void SetTextureOffset(string name, Vector2 value) => properties["offset:" + name] = value;
    public Vector2 GetTextureOffset(string name) => properties.TryGetValue("offset:" + name, out var v) ? (Vector2)v : new Vector2(0, 0);
    public void SetTextureScale(string name, Vector2 value) => properties["scale:" + name] = value;
    public Vector2 GetTextureScale(string name) => properties.TryGetValue("scale:" + name, out var v) ? (Vector2)v : new Vector2(1, 1);
}

public class CanvasRenderer : Component
{
    readonly List<Material> materials = new List<Material>();
    public Mesh mesh { get; private set; }
    public void SetMesh(Mesh mesh) => this.mesh = mesh;
    public int materialCount
    {
        get => materials.Count;
        set { while (materials.Count < value) materials.Add(null); if (materials.Count > value) materials.RemoveRange(value, materials.Count - value); }
    }
    public void SetMaterial(Material material, int index) => materials[index] = material;
}

public class Renderer : Component
{
    Material shared;
    bool own;
    public Material sharedMaterial { get => shared; set { shared = value; own = false; } }
    /// <summary>As in Unity: the first read replaces a shared material with this renderer's own copy.</summary>
    public Material material
    {
        get { if (!own && shared != null) { shared = new Material(shared) { name = shared.name + " (Instance)" }; own = true; } return shared; }
        set { shared = value; own = true; }
    }
}

public class MeshRenderer : Renderer { }

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }
    public void Play(bool withChildren = true) => isPlaying = true;
    public void Stop(bool withChildren = true) => isPlaying = false;
}

public class Camera : Behaviour
{
    public float fieldOfView = 60, nearClipPlane = 0.3f;
    /// <summary>The enabled Camera of the first live, active object tagged "MainCamera".</summary>
    public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
}

public class RuntimeAnimatorController : Object { }
public class AnimationClip : Object { }
public class AudioClip : Object { }

/// <summary>Clips by the name of the clip they replace.</summary>
public class AnimatorOverrideController : RuntimeAnimatorController
{
    readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();
    public AnimatorOverrideController() { }
    public AnimatorOverrideController(RuntimeAnimatorController controller) => runtimeAnimatorController = controller;
    public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    public AnimationClip this[string name]
    {
        get => overrides.TryGetValue(name, out var clip) ? clip : null;
        set => overrides[name] = value;
    }
}

public struct AnimatorStateInfo
{
    internal string state;
    public bool IsName(string name) => state == name;
}

/// <summary>Records the state asked to play and the parameters set.</summary>
public class Animator : Behaviour
{
    readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
    string state;
    public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    public bool applyRootMotion { get; set; }
    public void Play(string stateName) => state = stateName;
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    public void SetFloat(string name, float value) => parameters[name] = value;
    public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
}

/// <summary>Play/Stop set isPlaying; PlayOneShot records the clips in oneShots.</summary>
public class AudioSource : Behaviour
{
    public AudioClip clip { get; set; }
    public bool isPlaying { get; private set; }
    public readonly List<AudioClip> oneShots = new List<AudioClip>();
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
    public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
}

public class Collision
{
    public GameObject gameObject { get; set; }
}

/// <summary>No Android here: it prints the Java class and each call.</summary>
public class AndroidJavaObject : IDisposable
{
    readonly string className;
    public AndroidJavaObject(string className, params object[] args)
    {
        this.className = className;
        Console.WriteLine("AndroidJavaObject " + className);
    }
    public void CallStatic(string methodName, params object[] args) => Console.WriteLine("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
    /// <summary>No Java reference is held, so there is nothing to release.</summary>
    public void Dispose() { }
}
