/*
 * The prefix returns false, so CameraGlitch.PlayLongHurt never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayLongHurt")]
public static class CameraGlitchPlayLongHurt
{
    public static bool Prefix()
    {
        return false;
    }
}
