// Stand-in for the Unity engine (see README.md): what src/ calls, and Engine, the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class HideInInspector : Attribute { }

public class RequireComponent(Type type) : Attribute
{
    public Type type = type;
}

public class Transform
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.Euler(0, 0, 0);

    // A child follows its parent; the scripts move only roots.
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        // Setting position stores the value as localPosition even under a parent in this stub,
        // unlike Unity, which converts the world position into the parent's space.
        set => localPosition = value;
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = value;
    }

    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class GameObject
{
    public string name;
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>().Where(r => !components.Exists(r.type.IsInstanceOfType)))
        {
            AddComponent(required.type);
        }
        Component component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName) => components.ToList().ForEach(c => Engine.Call(c, methodName));
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(string methodName) => Engine.Resume((IEnumerator)Engine.Call(this, methodName));
}

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float deltaTime;
}

public enum KeyCode { LeftShift }

// Keyboard and mouse: what the host holds down.
public static class Input
{
    public static Dictionary<string, float> axes = new();
    public static HashSet<KeyCode> keys = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => keys.Contains(key);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible;
}

public class CharacterController : Component
{
    public bool isGrounded;

    public void Move(Vector3 motion)
    {
        Vector3 next = transform.position + motion;
        // This stub's only floor is y = 0 and isGrounded comes from it, unlike Unity's
        // CharacterController, which collides with the scene's colliders.
        isGrounded = next.y <= 0;
        transform.position = new Vector3(next.x, isGrounded ? 0 : next.y, next.z);
    }
}

public class AudioSource : Component
{
    public bool isPlaying;

    /// <summary>
    /// isPlaying stays true until Stop in this stub, unlike Unity, where it turns false when the
    /// clip finishes.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Camera : Component { }

// Kept for as long as the program runs.
public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory and Engine.Boot clears them, unlike Unity's PlayerPrefs, which
    /// are saved between runs.
    /// </summary>
    internal static Dictionary<string, int> values = new();

    public static bool HasKey(string key) => values.ContainsKey(key);
    public static int GetInt(string key) => values.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => values[key] = value;
}

public static class Engine
{
    public static List<GameObject> objects = new();
    public static double time;
    internal static int scene, pendingScene;
    static Action[] scenes;
    static List<(IEnumerator routine, double resumeAt)> waiting = new();

    // Starts the program with its scenes in build order, each the code that creates its objects.
    public static void Boot(params Action[] buildOrder)
    {
        scenes = buildOrder;
        PlayerPrefs.values.Clear();
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
        Load(0);
    }

    static void Load(int index)
    {
        objects.Clear();
        waiting.Clear();
        scene = index;
        pendingScene = -1;
        scenes[index]();
    }

    // Start for new scripts, Update for all, the coroutines whose wait is over, then a pending load.
    public static void Frame(float deltaTime)
    {
        List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        time += deltaTime;
        Time.deltaTime = deltaTime;
        behaviours.ForEach(b => Call(b, "Update"));
        var due = waiting.FindAll(w => w.resumeAt <= time);
        waiting.RemoveAll(due.Contains);
        due.ForEach(w => Resume(w.routine));
        if (pendingScene >= 0)
        {
            Load(pendingScene);
        }
    }

    // Runs a coroutine up to its next yield.
    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            waiting.Add((routine, time + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    // By name, public or not, as Unity does.
    internal static object Call(object target, string methodName) =>
        target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
}
