using System;
using System.Linq;
using System.Reflection;
using BepInEx;
using HarmonyLib;
using UnityEngine;

// BepInEx's part: the plugin is added to a new GameObject, which runs its Awake.
EpiVision.EpiVision plugin = new GameObject("BepInEx_Manager").AddComponent<EpiVision.EpiVision>();

BepInPlugin metadata = typeof(EpiVision.EpiVision).GetCustomAttribute<BepInPlugin>()!;
Console.WriteLine($"Loaded {metadata.Name} {metadata.Version}");
Console.WriteLine($"Config file: {plugin.Config.ConfigFilePath}");
Console.WriteLine($"Game methods patched: {new Harmony(metadata.GUID).GetPatchedMethods().Count()}");
