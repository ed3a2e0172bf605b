/*
 * Returning false skips RenderTextureMain.ChangeSize(float, float, float), so the size is never
 * changed.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(RenderTextureMain), "ChangeSize", [typeof(float), typeof(float), typeof(float)])]
public static class RenderTextureMainChangeSize
{
    public static bool Prefix()
    {
        return false;
    }
}
