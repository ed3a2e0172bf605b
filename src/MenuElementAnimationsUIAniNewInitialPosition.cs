/*
 * Returning false skips MenuElementAnimations.UIAniNewInitialPosition(Vector2), so that menu
 * animation never happens.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MenuElementAnimations), "UIAniNewInitialPosition", [typeof(Vector2)])]
public static class MenuElementAnimationsUIAniNewInitialPosition
{
    public static bool Prefix()
    {
        return false;
    }
}
