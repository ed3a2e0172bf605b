/*
 * Returning false from this prefix skips CameraAim.AimTargetSoftSet, but only the six-parameter
 * overload listed in the attribute.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(CameraAim), "AimTargetSoftSet", [typeof(Vector3), typeof(float), typeof(float), typeof(float), typeof(GameObject), typeof(int)])]
public static class CameraAimAimTargetSoftSet
{
    public static bool Prefix()
    {
        return false;
    }
}
