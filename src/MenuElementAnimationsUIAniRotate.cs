/*
 * Returning false skips MenuElementAnimations.UIAniRotate, so menu elements never run this
 * rotation animation.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MenuElementAnimations), "UIAniRotate", [typeof(float), typeof(float), typeof(float)])]
public static class MenuElementAnimationsUIAniRotate
{
    public static bool Prefix()
    {
        return false;
    }
}
