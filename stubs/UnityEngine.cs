// A plain stand-in for the Unity engine, which cannot run here: what src/ and example/ call.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Numerics;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static KeyCode[] held = [], last = [];

    // One frame of the player loop, with these keys held.
    public static void Step(params KeyCode[] keys)
    {
        last = held;
        held = keys;
        foreach (var script in Live().Where(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }
        if (Time.timeScale > 0)
        {
            Array.ForEach(Live(), s => s.Call("FixedUpdate"));
            foreach (var body in All<Rigidbody>())
            {
                body.transform.position += body.velocity * Time.deltaTime;
                body.velocity *= 1 - body.drag * Time.deltaTime;
            }
        }
        Time.time += Time.deltaTime;
        Array.ForEach(Live(), s => s.Call("Update"));
        foreach (var script in Live())
        {
            script.routines.RemoveAll(r => !(r.Current is WaitForSeconds w && Time.time < w.until) && !r.MoveNext());
        }
    }

    internal static IEnumerable<T> All<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>());
    static MonoBehaviour[] Live() => All<MonoBehaviour>().Where(s => s.enabled).ToArray();
}

public class GameObject
{
    public string name;
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string value) => tag == value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    internal List<IEnumerator> routines = new();

    internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    public static void print(object message) => Debug.Log(message);

    public void StartCoroutine(string methodName)
    {
        var routine = (IEnumerator)Call(methodName);
        if (routine.MoveNext())
        {
            routines.Add(routine);
        }
    }
}

public class WaitForSeconds
{
    internal float until;

    /// <summary>
    /// The deadline is fixed when the object is built, while Unity starts timing when the coroutine
    /// yields it.
    /// </summary>
    public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Identity;
    public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);

    public void Rotate(Vector3 eulerAngles) => rotation *= Quaternion.CreateFromYawPitchRoll(Radians(eulerAngles.Y), Radians(eulerAngles.X), Radians(eulerAngles.Z));

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turn = Quaternion.CreateFromAxisAngle(axis, Radians(angle));
        position = point + Vector3.Transform(position - point, turn);
        rotation = turn * rotation;
    }

    static float Radians(float degrees) => degrees * MathF.PI / 180;
}

// Vector3 is System.Numerics' own, with Unity's names for what the scripts use.
public static class Vector3Names
{
    extension(Vector3 vector)
    {
        public float magnitude => vector.Length();
    }

    extension(Vector3)
    {
        public static Vector3 up => Vector3.UnitY;
        public static Vector3 back => -Vector3.UnitZ;
    }
}

public struct Color
{
    public static Color red, magenta;
}

public struct RaycastHit
{
    public Vector3 point, normal;
}

/// <summary>
/// Only two keys exist here, where Unity's KeyCode has many more, so other key names in Play's
/// input fall through to the button lookup.
/// </summary>
public enum KeyCode
{
    F,
    Escape
}

public static class Input
{
    public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    public static bool GetKeyUp(KeyCode key) => Engine.last.Contains(key) && !GetKey(key);
}

public static class Time
{
    public const float fixedDeltaTime = 0.02f;
    public static float timeScale = 1;
    public static float deltaTime => fixedDeltaTime * timeScale;
    public static float time;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float drag;

    // For a body of mass 1.
    public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
}

public class SphereCollider : Component
{
    public float radius = 0.5f;
}

public static class Physics
{
    /// <summary>
    /// Only SphereColliders are tested here, unlike Unity, which casts against every collider.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
    {
        hit = default;
        var ray = Vector3.Normalize(direction);
        foreach (var sphere in Engine.All<SphereCollider>())
        {
            var centre = sphere.transform.position - origin;
            var along = Vector3.Dot(centre, ray);
            // NaN where the ray misses.
            var distance = along - MathF.Sqrt(sphere.radius * sphere.radius - centre.LengthSquared() + along * along);
            if (distance >= 0 && distance <= maxDistance)
            {
                maxDistance = distance;
                hit.point = origin + ray * distance;
                hit.normal = (ray * distance - centre) / sphere.radius;
            }
        }
        // A hit's normal is never zero.
        return hit.normal != default;
    }
}

public class Camera : Behaviour
{
    /// <summary>
    /// This checks only that the object is active, not the Camera's enabled flag, unlike Unity,
    /// which returns the first enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.gameObject.CompareTag("MainCamera"));
}

public class AudioClip
{
    public string name;
}

// No sound device: each call writes a line.
public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Say("plays " + clip.name);
    public void Pause() => Say("paused");
    public void UnPause() => Say("unpaused");
    void Say(string what) => Debug.Log($"{gameObject.name} {what}");
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);

    // There is no renderer.
    public static void DrawRay(Vector3 start, Vector3 direction, Color color)
    {
    }
}

public static class Application
{
    public static bool isPlaying { get; private set; } = true;

    public static void OpenURL(string url) => Debug.Log($"opens {url}");

    public static void Quit()
    {
        Debug.Log("quits");
        isPlaying = false;
    }
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values are kept in memory only, unlike Unity, which saves PlayerPrefs between runs.
    /// </summary>
    static Dictionary<string, string> values = new();

    public static void SetString(string key, string value) => values[key] = value;
    public static string GetString(string key) => values.GetValueOrDefault(key, "");
}
