/*
 * Returning false skips SlowWalkerSparkEffect.ToggleSparkEffect, so sparks are never toggled.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(SlowWalkerSparkEffect), "ToggleSparkEffect")]
public static class SlowWalkerSparkEffectToggleSparkEffect
{
    public static bool Prefix()
    {
        return false;
    }
}
