/*
 * The prefix returns false, so PlayerHealth.MaterialEffectOverride(Effect) never runs locally.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(PlayerHealth), "MaterialEffectOverride", [typeof(PlayerHealth.Effect)])]
public static class PlayerHealthMaterialEffectOverride
{
    public static bool Prefix()
    {
        return false;
    }
}
