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

    public static bool Patched(Type type, string method)
    {
        return Harmony.GetPatchInfo(AccessTools.Method(type, method))?.Owners.Contains(EpiVision.PLUGIN_GUID) == true;
    }

    public static void AssertSkipped(Type type, params string[] methods)
    {
        Assert.All(methods, method => Assert.False(Prefix(type, method, null) ?? true, method));
    }

    public static void AssertOff(Component owner, params string[] paths)
    {
        Assert.All(paths, path => Assert.False(owner.transform.Find(path).gameObject.activeSelf, path));
    }

    // What the plugin's prefix on the method answers for instance (null where it has none).
    public static bool? Prefix(Type type, string method, object instance)
    {
        Patch prefix = Harmony.GetPatchInfo(AccessTools.Method(type, method))?.Prefixes.SingleOrDefault(patch => patch.owner == EpiVision.PLUGIN_GUID);
        return (bool?)prefix?.PatchMethod.Invoke(null, prefix.PatchMethod.GetParameters().Length > 0 ? [instance] : []);
    }

    // Finds or makes the objects along a '/'-separated path under parent (from the roots where null).
    public static GameObject Make(UnityEngine.Object parent, string path)
    {
        GameObject node = parent as GameObject ?? (parent as Component)?.gameObject;
        foreach (string name in path.Split('/'))
        {
            Transform found = node == null ? GameObject.Find(name)?.transform : node.transform.Find(name);
            GameObject next = found != null ? found.gameObject : new GameObject(name);
            if (node != null && found == null)
            {
                next.transform.parent = node.transform;
            }
            node = next;
        }
        return node;
    }

    public static T Add<T>(UnityEngine.Object parent, string path) where T : Component, new()
    {
        return Make(parent, path).AddComponent<T>();
    }

    /// <summary>
    /// Adds T to a new inactive object, sets it up, then activates the object so that Awake runs.
    /// </summary>
    public static T Awoken<T>(string name, System.Action<T> setUp) where T : MonoBehaviour, new()
    {
        GameObject gameObject = Make(null, name);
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
