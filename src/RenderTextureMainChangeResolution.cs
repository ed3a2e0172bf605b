/*
 * Returning false skips RenderTextureMain.ChangeResolution(float, float, float), so the resolution
 * is never changed this way.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(RenderTextureMain), "ChangeResolution", [typeof(float), typeof(float), typeof(float)])]
public static class RenderTextureMainChangeResolution
{
    public static bool Prefix()
    {
        return false;
    }
}
