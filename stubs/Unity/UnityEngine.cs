// Stand-in for UnityEngine's scene objects (Object, GameObject, Component, Transform) and value types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal static readonly List<GameObject> SceneRoots = new List<GameObject>();
    internal bool destroyed;
    private string objectName = "";

    public virtual string name
    {
        get { return objectName; }
        set { objectName = value; }
    }

    public static implicit operator bool(Object exists)
    {
        return exists != null && !exists.destroyed;
    }

    /// <summary>
    /// Destruction happens at once here: the object and every component below it are marked
    /// destroyed and the object is unparented. Unity instead defers destruction until the end of
    /// the current frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        GameObject gameObject = obj as GameObject;
        if (gameObject == null)
        {
            obj.destroyed = true;
            return;
        }
        gameObject.transform.parent = null;
        SceneRoots.Remove(gameObject);
        foreach (Component component in gameObject.GetComponentsInChildren<Component>(true))
        {
            component.destroyed = true;
            component.gameObject.destroyed = true;
        }
    }

    /// <summary>
    /// Copies a GameObject, or a component's GameObject, with its children and components; fields
    /// that point into the copied hierarchy are pointed at their copies, as Unity does.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        // This stub ignores position and rotation and keeps every name unchanged, and a null
        // original gives null. Unity places the copy at the given position and rotation, appends
        // "(Clone)" to the root's name, and throws on a null original.
        GameObject source = original as GameObject ?? (original as Component)?.gameObject;
        if (source == null)
        {
            return null;
        }
        Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
        GameObject copy = CopyHierarchy(source, null, copies);
        foreach (Object component in copies.Values.Where(c => c is Component && c is not Transform))
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(component) is Object target && copies.TryGetValue(target, out Object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                }
            }
        }
        return copies[original];
    }

    private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
    {
        GameObject copy = new GameObject(source.name);
        copy.transform.parent = parent;
        copy.activeSelf = source.activeSelf;
        copy.transform.localScale = source.transform.localScale;
        copies[source] = copy;
        copies[source.transform] = copy.transform;
        foreach (Component component in source.components.Skip(1))
        {
            // The clone copies MonoBehaviour's private awoken flag, and no Awake runs on any copy.
            // Unity calls Awake on the instantiated active behaviours.
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
            copies[component] = clone;
        }
        foreach (Transform child in source.transform.children)
        {
            CopyHierarchy(child.gameObject, copy.transform, copies);
        }
        return copy;
    }

    public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Component
    {
        return SceneRoots.ToList().SelectMany(root => root.GetComponentsInChildren<T>(includeInactive)).ToArray();
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    private bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        SceneRoots.Add(this);
    }

    public Transform transform { get; }

    public GameObject gameObject => this;

    public bool activeSelf
    {
        get { return active; }
        internal set { active = value; }
    }

    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Activating an object runs the Awake of its components that have not woken yet.
    /// </summary>
    public void SetActive(bool value)
    {
        // Only Awake runs on activation in this stub; unlike Unity, OnEnable and OnDisable are
        // never called.
        active = value;
        foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>())
        {
            behaviour.AwakeOnce();
        }
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        if (component is MonoBehaviour behaviour && activeInHierarchy)
        {
            behaviour.AwakeOnce();
        }
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        List<T> found = new List<T>();
        Collect(transform, includeInactive, found);
        return found.ToArray();
    }

    private static void Collect<T>(Transform node, bool includeInactive, List<T> found)
    {
        if (!includeInactive && !node.gameObject.activeInHierarchy)
        {
            return;
        }
        found.AddRange(node.gameObject.components.OfType<T>());
        foreach (Transform child in node.children)
        {
            Collect(child, includeInactive, found);
        }
    }

    /// <summary>
    /// Follows a '/'-separated path from an active root object through active children.
    /// </summary>
    public static GameObject Find(string name)
    {
        string[] names = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
        // A name without '/' is matched against scene roots only. Unity's GameObject.Find searches
        // the whole active hierarchy for such a name.
        Transform found = SceneRoots.Where(root => root.activeSelf && root.name == names[0]).Select(root => root.transform).FirstOrDefault();
        foreach (string childName in names.Skip(1))
        {
            found = found?.children.FirstOrDefault(child => child.gameObject.activeSelf && child.name == childName);
        }
        return found?.gameObject;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public override string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        return gameObject.GetComponentsInChildren<T>(includeInactive);
    }
}

public class Behaviour : Component
{
    public bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour
{
    private bool awoken;

    internal void AwakeOnce()
    {
        if (awoken)
        {
            return;
        }
        awoken = true;
        GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            parentTransform?.children.Remove(this);
            SceneRoots.Remove(gameObject);
            parentTransform = value;
            if (value == null)
            {
                SceneRoots.Add(gameObject);
            }
            else
            {
                value.children.Add(this);
            }
        }
    }

    public Vector3 localScale { get; set; } = Vector3.one;

    public int childCount => children.Count;

    public Transform GetChild(int index)
    {
        return children[index];
    }

    /// <summary>
    /// Follows a '/'-separated path of exact child names, inactive children included.
    /// </summary>
    public Transform Find(string n)
    {
        Transform found = this;
        foreach (string childName in n.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            found = found?.children.FirstOrDefault(child => child.name == childName);
        }
        return found;
    }
}

public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 one => new Vector3(1f, 1f, 1f);

    public static Vector3 zero => new Vector3(0f, 0f, 0f);
}

/// <summary>
/// Vector2 and Quaternion hold no fields in this stub, unlike Unity's.
/// </summary>
public struct Vector2
{
}

public struct Quaternion
{
}

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public Color(float r, float g, float b) : this(r, g, b, 1f)
    {
    }

    public static Color clear => new Color(0f, 0f, 0f, 0f);

    public static Color black => new Color(0f, 0f, 0f, 1f);

    public static Color red => new Color(1f, 0f, 0f, 1f);
}

public class AnimationCurve
{
    private readonly float startTime;
    private readonly float startValue;
    private readonly float endTime;
    private readonly float endValue;

    private AnimationCurve(float timeStart, float valueStart, float timeEnd, float valueEnd)
    {
        startTime = timeStart;
        startValue = valueStart;
        endTime = timeEnd;
        endValue = valueEnd;
    }

    public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
    {
        return new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);
    }

    public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
    {
        return new AnimationCurve(timeStart, value, timeEnd, value);
    }

    public float Evaluate(float time)
    {
        float t = Math.Clamp((time - startTime) / (endTime - startTime), 0f, 1f);
        return startValue + (endValue - startValue) * t;
    }
}
