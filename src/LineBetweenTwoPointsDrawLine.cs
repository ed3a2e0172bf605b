/*
 * Returning false skips LineBetweenTwoPoints.DrawLine(Vector3, Vector3), so no line is drawn.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(LineBetweenTwoPoints), "DrawLine", [typeof(Vector3), typeof(Vector3)])]
public static class LineBetweenTwoPointsDrawLine
{
    public static bool Prefix()
    {
        return false;
    }
}
