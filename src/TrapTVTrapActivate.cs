/*
 * After TrapTV.TrapActivate, the TVScreen object is deactivated, hiding whatever the trap shows.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(TrapTV), "TrapActivate")]
public static class TrapTVTrapActivate
{
    public static void Postfix(TrapTV __instance)
    {
        __instance.TVScreen.SetActive(false);
    }
}
