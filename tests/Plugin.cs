using System;
using System.IO;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EpiVision.Tests;

/// <summary>
/// Loads the plugin as BepInEx does, in a fresh folder and an empty scene, with the given lines
/// saved in section Accessibility of its config file (none: no file); disposing unpatches it.
/// </summary>
public sealed class Plugin : IDisposable
{
    public const string ConfigPath = "BepInEx/config/" + EpiVision.PLUGIN_GUID + ".cfg";

    public Plugin(params string[] savedLines)
    {
        string folder = Path.Combine(Path.GetTempPath(), "epivision-" + Guid.NewGuid());
        Directory.CreateDirectory(Path.Combine(folder, "BepInEx", "config"));
        Directory.SetCurrentDirectory(folder);
        if (savedLines.Length > 0)
        {
            File.WriteAllLines(ConfigPath, savedLines.Prepend("[Accessibility]"));
        }
        SceneManager.LoadScene("Test");
        SemiFunc.isMultiplayer = false;
        Keyboard.current = new Keyboard();
        Instance = new GameObject("BepInEx_Manager").AddComponent<EpiVision>();
    }

    public EpiVision Instance { get; }

    public static bool Patched(Type type, string method, params Type[] parameters)
    {
        MethodInfo original = AccessTools.Method(type, method, parameters.Length == 0 ? null : parameters);
        return Harmony.GetPatchInfo(original)?.Owners.Contains(EpiVision.PLUGIN_GUID) == true;
    }

    /// <summary>
    /// Whether each named method of type carries the plugin's prefix and that prefix skips it.
    /// </summary>
    public static bool Skipped(Type type, params string[] methods)
    {
        return methods.All(method => Prefix(type, method, null) == false);
    }

    /// <summary>
    /// What the plugin's prefix on the method answers for instance (null where it has none).
    /// </summary>
    public static bool? Prefix(Type type, string method, object instance)
    {
        Patch prefix = Harmony.GetPatchInfo(AccessTools.Method(type, method))?.Prefixes.SingleOrDefault(patch => patch.owner == EpiVision.PLUGIN_GUID);
        object[] arguments = new object[prefix?.PatchMethod.GetParameters().Length ?? 0];
        if (instance != null)
        {
            arguments[0] = instance;
        }
        return (bool?)prefix?.PatchMethod.Invoke(null, arguments);
    }

    /// <summary>
    /// Finds or makes the objects along a '/'-separated path under parent (from the roots where null).
    /// </summary>
    public static GameObject Make(GameObject parent, string path)
    {
        foreach (string name in path.Split('/'))
        {
            Transform found = parent == null ? GameObject.Find(name)?.transform : parent.transform.Find(name);
            GameObject next = found != null ? found.gameObject : new GameObject(name);
            if (parent != null && found == null)
            {
                next.transform.parent = parent.transform;
            }
            parent = next;
        }
        return parent;
    }

    public static T Add<T>(GameObject parent, string path) where T : Component, new()
    {
        return Make(parent, path).AddComponent<T>();
    }

    /// <summary>
    /// Adds T to a new inactive object, sets it up, then activates the object so that Awake runs.
    /// </summary>
    public static T Awoken<T>(string name, System.Action<T> setUp) where T : MonoBehaviour, new()
    {
        GameObject gameObject = Plugin.Make(null, name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        setUp(component);
        gameObject.SetActive(true);
        return component;
    }

    public void Dispose()
    {
        new Harmony(EpiVision.PLUGIN_GUID).UnpatchAll(EpiVision.PLUGIN_GUID);
    }
}
