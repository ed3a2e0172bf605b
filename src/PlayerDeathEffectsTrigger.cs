/*
 * Runs before PlayerDeathEffects.Trigger. It turns off emission on the weak bits, strong bits and
 * fire particles and makes the death light clear, so the original fires the effects already muted.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(PlayerDeathEffects), "Trigger")]
public static class PlayerDeathEffectsTrigger
{
    public static void Prefix(PlayerDeathEffects __instance)
    {
        var emission = __instance.bitWeakParticles.emission;
        emission.enabled = false;
        emission = __instance.bitStrongParticles.emission;
        emission.enabled = false;
        emission = __instance.fireParticles.emission;
        emission.enabled = false;
        // A clear colour keeps the light enabled but contributes nothing.
        __instance.deathLight.color = Color.clear;
    }
}
