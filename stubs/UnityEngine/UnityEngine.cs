// A plain stand-in for the Unity engine: only the members that the scripts and the start call. No
// physics engine and no renderer; MonoBehaviour.Frame does the engine's part of a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 up => new Vector2(0, 1);
    public static Vector2 operator *(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
    public static Vector2 operator *(float d, Vector2 a) => d * (Vector3)a;
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => default;
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -1 * b;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;

    public void Normalize()
    {
        float magnitude = MathF.Sqrt(x * x + y * y + z * z);
        this = magnitude > 1E-05f ? this * (1 / magnitude) : zero;
    }
}

public record struct Rect(float x, float y, float width, float height);

public enum SendMessageOptions
{
    RequireReceiver
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
}

public static class Random
{
    static readonly System.Random random = new();

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float time, deltaTime, fixedDeltaTime = 0.02f;
}

public static class Screen
{
    public static int width = 800, height = 600;
}

public static class Input
{
    public static Dictionary<string, float> axes = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class GUISkin
{
}

public static class GUI
{
    public static GUISkin skin;
    // This frame's texts; the caption the host clicks.
    public static List<string> shown = new();
    public static string clicked;

    public static void Label(Rect position, string text) => shown.Add(text);

    public static bool Button(Rect position, string text)
    {
        Label(position, text);
        // Clicks come only from GUI.clicked, which Frame clears after OnGUI, not from the mouse as
        // in Unity.
        return text == clicked;
    }
}

public class GameObject
{
    internal static readonly List<GameObject> all = new();
    internal readonly List<Component> components = new();
    public string name, tag;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        all.Add(this);
    }

    public static GameObject Find(string name) => all.Find(g => g.name == name);
    public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.tag == tag);

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value, SendMessageOptions options)
    {
        // Unity only logs an error when RequireReceiver finds no method; this stub throws
        // MissingMethodException.
        if (components.OfType<MonoBehaviour>().Count(b => b.Call(methodName, value)) == 0)
            throw new MissingMethodException(name + " has no receiver for " + methodName);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;

    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;

    public void Translate(Vector3 translation) => position += translation;
}

public class Camera : Component
{
    /// <summary>
    /// A field the host sets, unlike Unity's read-only Camera.main, which looks up the camera
    /// tagged MainCamera.
    /// </summary>
    public static Camera main;

    // Orthographic at the origin, 5 units from the screen's centre to its top.
    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x * 2 - Screen.width) * 5 / Screen.height, (p.y * 2 - Screen.height) * 5 / Screen.height, p.z);
}

public class Rigidbody2D : Component
{
    /// <summary>
    /// Nothing here moves a body by its velocity, unlike Unity's physics; the host loop moves only
    /// the ball.
    /// </summary>
    public Vector2 velocity;

    // Mass 1, for one physics step.
    public void AddForce(Vector2 force) => velocity = (Vector3)velocity + Time.fixedDeltaTime * force;
}

public class Collider2D : Component
{
    public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
}

public class Collision2D
{
    public Collider2D collider;
}

public class Collision
{
    public GameObject gameObject;
}

public class AudioSource : Component
{
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        Console.WriteLine("sound of " + name + " plays");
    }
}

public class MonoBehaviour : Component
{
    static readonly List<(MonoBehaviour target, string methodName, float time)> invoked = new();
    static readonly HashSet<MonoBehaviour> started = new();

    public void Invoke(string methodName, float time) => invoked.Add((this, methodName, Time.time + time));

    internal bool Call(string methodName, object value = null)
    {
        MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
        return method != null;
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        GUI.shown.Clear();
        List<MonoBehaviour> behaviours = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(started.Add))
            behaviour.Call("Start");
        foreach (var due in invoked.FindAll(i => i.time <= Time.time))
        {
            invoked.Remove(due);
            due.target.Call(due.methodName);
        }
        // Each message runs once per frame, whereas Unity may call OnGUI several times per frame,
        // once per GUI event.
        foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
            behaviours.ForEach(b => b.Call(message));
        GUI.clicked = null;
    }
}
