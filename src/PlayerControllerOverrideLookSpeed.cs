/*
 * Returning false skips PlayerController.OverrideLookSpeed, so the four-float look-speed override
 * never applies.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(PlayerController), "OverrideLookSpeed", [typeof(float), typeof(float), typeof(float), typeof(float)])]
public static class PlayerControllerOverrideLookSpeed
{
    public static bool Prefix()
    {
        return false;
    }
}
