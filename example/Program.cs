using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;

// BepInEx's part: the plugin is added to a new GameObject, which runs its Awake.
EpiVision.EpiVision plugin = new GameObject("BepInEx_Manager").AddComponent<EpiVision.EpiVision>();

Console.WriteLine($"Loaded {EpiVision.EpiVision.PLUGIN_NAME} {EpiVision.EpiVision.PLUGIN_VERSION}");
Console.WriteLine($"Config file: {plugin.Config.ConfigFilePath}");
Console.WriteLine($"Game methods patched: {new Harmony(EpiVision.EpiVision.PLUGIN_GUID).GetPatchedMethods().Count()}");
