/*
 * The prefix returns false, so CameraGlitch.PlayShortHeal never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayShortHeal")]
public static class CameraGlitchPlayShortHeal
{
    public static bool Prefix()
    {
        return false;
    }
}
