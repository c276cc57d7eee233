// A plain stand-in for the Unity engine: only what src/ calls, plus a small host surface
// (Engine, Input.Hold, SceneManager.onLoad and the fields that record what was asked) to lay out a scene and play it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // A destroyed object compares equal to null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => o != null;

    public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));

    /// <summary>
    /// Only a GameObject original works here, since a component original makes prefab null.
    /// Components are copied shallowly with MemberwiseClone, so list and reference fields are
    /// shared with the original, and child objects are not copied. Unity clones the whole object
    /// with its children and also accepts a component.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var prefab = original as GameObject;
        var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, layer = prefab.layer };
        clone.SetActive(prefab.activeSelf);
        clone.transform.position = position;
        clone.transform.eulerAngles = rotation.eulerAngles;
        foreach (var c in prefab.components.Skip(1))
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return clone as T;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    public Transform transform;
    internal List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    // A prefab is kept out of the running scene.
    public GameObject(string name = "GameObject", bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab) Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        // No Awake or OnEnable is ever called in this stub, unlike Unity, which calls both as the
        // component is added. Start waits for the next Frame.
        var c = new T { gameObject = this, name = name };
        components.Add(c);
        return c;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() where T : Component => GetComponent<T>() ?? Engine.objects
        .Where(o => o.transform.parent == transform && o.activeSelf)
        .Select(o => o.transform.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        // World position here ignores the parents' rotation and scale, which Unity applies.
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }
}

public class RectTransform : Transform { }
public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine)
    {
        var r = new Engine.Routine { owner = this, body = routine };
        if (Engine.Resume(r)) Engine.routines.Add(r);
    }
}

// The host: the running scene and one frame of it, with a fixed step.
public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
    internal static List<Routine> routines = new List<Routine>();
    static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
    static int frame;

    internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float at; public int frame; }

    internal static bool Resume(Routine r)
    {
        if (!r.body.MoveNext()) return false;
        r.at = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        r.frame = frame;
        return true;
    }

    // The enabled behaviours of this kind on active objects.
    internal static List<T> Live<T>() where T : Behaviour =>
        objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().Where(b => b.enabled).ToList();

    public static void Clear()
    {
        foreach (var o in objects.ToList()) Kill(o);
        destroys.Clear();
        routines.Clear();
        touching.Clear();
    }

    static void Kill(Object o)
    {
        o.destroyed = true;
        if (o is GameObject g)
        {
            objects.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
        }
        else if (o is Component c) c.gameObject.components.Remove(c);
    }

    static void Call(MonoBehaviour b, string method, params object[] args) => b.GetType()
        .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);

    static void Send(Component to, string method, object arg)
    {
        foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg);
    }

    public static void Frame()
    {
        var scripts = Live<MonoBehaviour>();
        foreach (var b in scripts.Where(b => !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        // Each FixedUpdate runs exactly once per frame, before contacts. Unity may run it zero or
        // several times in a frame.
        foreach (var b in scripts) Call(b, "FixedUpdate");

        var boxes = Live<BoxCollider2D>();
        var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        foreach (var a in boxes)
            foreach (var b in boxes)
            {
                Vector3 pa = a.transform.position, pb = b.transform.position;
                if (a.gameObject == b.gameObject || Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y) continue;
                now.Add((a, b));
                // Contacts here need no Rigidbody2D, unlike Unity. Overlapping trigger pairs get
                // OnTriggerStay2D every frame but never OnTriggerEnter2D, and solid pairs get only
                // OnCollisionEnter2D.
                if (a.isTrigger || b.isTrigger) Send(a, "OnTriggerStay2D", b);
                else if (!touching.Contains((a, b))) Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            }
        foreach (var (a, b) in touching.Except(now))
            if (a.isTrigger || b.isTrigger) Send(a, "OnTriggerExit2D", b);
        touching = now;

        foreach (var b in scripts) Call(b, "Update");
        foreach (var r in routines.ToList())
            if (r.owner == null || r.frame < frame && Time.time >= r.at && !Resume(r)) routines.Remove(r);
        foreach (var d in destroys.ToList())
            if (d.at <= Time.time)
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
        Time.time += Time.deltaTime;
        frame++;
        Input.down.Clear();
    }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new Vector3(0, 1);
    public static Vector3 right => new Vector3(1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion identity => new Quaternion();
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
}

public struct Color
{
    public float r, g, b, a;
    public static Color green => new Color { g = 1, a = 1 };
}

public static class Mathf
{
    /// <summary>
    /// Negative t gives other values than Unity, whose PingPong wraps with Repeat rather than C# %.
    /// </summary>
    public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
}

public static class Time { public static float time, deltaTime = 0.02f; }

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class Application
{
    public static bool quitCalled;
    public static void Quit() => quitCalled = true;
}

public enum KeyCode { Space, E, R, Mouse0 }

public static class Input
{
    static float horizontal;
    static List<KeyCode> held = new List<KeyCode>();
    internal static List<KeyCode> down = new List<KeyCode>();

    // The host holds these keys and the Horizontal axis until it calls Hold again.
    public static void Hold(float axis, params KeyCode[] keys)
    {
        horizontal = axis;
        down = keys.Except(held).ToList();
        held = keys.ToList();
    }

    /// <summary>
    /// Unity eases the keyboard Horizontal axis toward its target. Here it takes the held value at
    /// once.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
    public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
}

public struct LayerMask
{
    public int value;
    public static implicit operator int(LayerMask mask) => mask.value;
    public static implicit operator LayerMask(int value) => new LayerMask { value = value };
}

public struct RaycastHit2D { public Collider2D collider; }

public static class Physics2D
{
    public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
    {
        var hit = new RaycastHit2D();
        float first = 2;
        foreach (var c in Engine.Live<BoxCollider2D>())
        {
            float t0 = 0, t1 = 1;
            Vector3 p = c.transform.position;
            Slab(origin.x, direction.x * distance, p.x, c.size.x, ref t0, ref t1);
            Slab(origin.y, direction.y * distance, p.y, c.size.y, ref t0, ref t1);
            if ((layerMask >> c.gameObject.layer & 1) != 0 && t0 <= t1 && t0 < first)
            {
                first = t0;
                hit.collider = c;
            }
        }
        return hit;
    }

    // Narrows [t0, t1], the part of the segment inside the box along one axis.
    static void Slab(float origin, float d, float center, float size, ref float t0, ref float t1)
    {
        float lo = center - size / 2 - origin, hi = center + size / 2 - origin;
        if (d == 0)
        {
            if (lo > 0 || hi < 0) t0 = 2;
            return;
        }
        t0 = Math.Max(t0, Math.Min(lo / d, hi / d));
        t1 = Math.Min(t1, Math.Max(lo / d, hi / d));
    }
}

public class Collider2D : Behaviour { public bool isTrigger; }
public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
public class Collision2D { public GameObject gameObject; }

public class Rigidbody2D : Component
{
    public bool isKinematic;
    public Vector2 velocity;
    /// <summary>
    /// The force is added straight to velocity, with no mass or time step. Nothing here moves a
    /// body by its velocity or by gravity.
    /// </summary>
    public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
}

public class SpriteRenderer : Behaviour { }

public class Animator : Behaviour
{
    public Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public List<string> triggers = new List<string>();
    public void SetBool(string name, bool value) => bools[name] = value;
    public void SetTrigger(string name) => triggers.Add(name);
}

public class AudioSource : Behaviour
{
    public List<AudioClip> played = new List<AudioClip>();
    public void PlayOneShot(AudioClip clip) => played.Add(clip);
}

public class AudioClip : Object { }

public class TextAsset : Object
{
    public string text;
    public TextAsset(string text) => this.text = text;
}

public enum TextAlignment { Left, Center, Right }

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute { }
