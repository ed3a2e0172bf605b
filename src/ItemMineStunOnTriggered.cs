/*
 * Runs before ItemMineStun.OnTriggered, so flash and lightning emission are already off when the
 * original plays them.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ItemMineStun), "OnTriggered")]
public static class ItemMineStunOnTriggered
{
    public static void Prefix(ItemMineStun __instance)
    {
        // Module structs write through to their particle system, so the local copy can be reused
        // for both.
        var emission = __instance.particleFlash.emission;
        emission.enabled = false;
        emission = __instance.particleLightning.emission;
        emission.enabled = false;
    }
}
