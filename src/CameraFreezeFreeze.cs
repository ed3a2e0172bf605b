/*
 * The prefix returns false, so CameraFreeze.Freeze(float) never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraFreeze), "Freeze", [typeof(float)])]
public static class CameraFreezeFreeze
{
    public static bool Prefix()
    {
        return false;
    }
}
