/*
 * The prefix returns false, so CameraGlitch.PlayLongHeal never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraGlitch), "PlayLongHeal")]
public static class CameraGlitchPlayLongHeal
{
    public static bool Prefix()
    {
        return false;
    }
}
