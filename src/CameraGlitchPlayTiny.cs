/*
 * The prefix returns false, so CameraGlitch.PlayTiny never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayTiny")]
public static class CameraGlitchPlayTiny
{
    public static bool Prefix()
    {
        return false;
    }
}
