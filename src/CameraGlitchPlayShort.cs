/*
 * The prefix returns false, so CameraGlitch.PlayShort never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayShort")]
public static class CameraGlitchPlayShort
{
    public static bool Prefix()
    {
        return false;
    }
}
