/*
 * Returning false skips RenderTextureMain.Shake(float), so no shake occurs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(RenderTextureMain), "Shake", [typeof(float)])]
public static class RenderTextureMainShake
{
    public static bool Prefix()
    {
        return false;
    }
}
