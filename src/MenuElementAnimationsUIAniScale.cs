/*
 * Returning false skips MenuElementAnimations.UIAniScale, so menu elements never run this scale
 * animation.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MenuElementAnimations), "UIAniScale", [typeof(float), typeof(float), typeof(float)])]
public static class MenuElementAnimationsUIAniScale
{
    public static bool Prefix()
    {
        return false;
    }
}
