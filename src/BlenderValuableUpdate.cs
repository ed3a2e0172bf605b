/*
 * The Harmony prefix returns false, so BlenderValuable.Update never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(BlenderValuable), "Update")]
public static class BlenderValuableUpdate
{
    public static bool Prefix()
    {
        return false;
    }
}
