/*
 * The prefix returns false, so CameraGlitch.PlayShortHurt never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayShortHurt")]
public static class CameraGlitchPlayShortHurt
{
    public static bool Prefix()
    {
        return false;
    }
}
