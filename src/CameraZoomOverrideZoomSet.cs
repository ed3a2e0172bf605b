/*
 * Returning false skips CameraZoom.OverrideZoomSet, but only the six-parameter overload named in
 * the attribute.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraZoom), "OverrideZoomSet", [typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject), typeof(int)])]
public static class CameraZoomOverrideZoomSet
{
    public static bool Prefix()
    {
        return false;
    }
}
