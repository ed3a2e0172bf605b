/*
 * The prefix returns false, so CameraGlitch.PlayUpgrade never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayUpgrade")]
public static class CameraGlitchPlayUpgrade
{
    public static bool Prefix()
    {
        return false;
    }
}
