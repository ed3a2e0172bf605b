/*
 * The prefix returns false, so IceSawValuable.TrapActivate never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(IceSawValuable), "TrapActivate")]
public static class IceSawValuableTrapActivate
{
    public static bool Prefix()
    {
        return false;
    }
}
