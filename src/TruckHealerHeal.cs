/*
 * The prefix returns false, so TruckHealer.Heal(PlayerAvatar) never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(TruckHealer), "Heal", [typeof(PlayerAvatar)])]
public static class TruckHealerHeal
{
    public static bool Prefix()
    {
        return false;
    }
}
