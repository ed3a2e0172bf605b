/*
 * Before ItemUpgrade.PlayerUpgrade, disables every child Light and deactivates every child
 * ParticleSystem's object, inactive ones included. The prefix returns true, so the original still
 * runs afterwards.
 */
using HarmonyLib;
using System.Linq;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ItemUpgrade), "PlayerUpgrade")]
public static class ItemUpgradePlayerUpgrade
{
    public static bool Prefix(ItemUpgrade __instance)
    {
        // ToList snapshots the array before any state is changed.
        foreach (var light in __instance.GetComponentsInChildren<Light>(true).ToList())
        {
            light.enabled = false;    
        }
        foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
        {
            particle.gameObject.SetActive(false);
        }
        // true lets the original method run after the effects are hidden.
        return true;
    }
}
