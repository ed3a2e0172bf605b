/*
 * The prefix returns false, so CameraGlitch.PlayLong never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayLong")]
public static class CameraGlitchPlayLong
{
    public static bool Prefix()
    {
        return false;
    }
}
