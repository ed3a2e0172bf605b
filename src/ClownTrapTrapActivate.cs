/*
 * After ClownTrap.TrapActivate, turns off the _EMISSION keyword on each active child
 * MeshRenderer's material.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ClownTrap), "TrapActivate")]
public static class ClownTrapTrapActivate
{
    public static void Postfix(ClownTrap __instance)
    {
        foreach (var meshRenderer in __instance.GetComponentsInChildren<MeshRenderer>())
        {
            // Reading .material gives the renderer its own material instance, so other users of
            // the shared material keep emission.
            meshRenderer.material.DisableKeyword("_EMISSION");
        }
    }
}
