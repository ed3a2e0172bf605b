/*
 * Returning false skips MenuElementAnimations.UIAniNudgeX, so menu elements never get nudged
 * horizontally.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MenuElementAnimations), "UIAniNudgeX", [typeof(float), typeof(float), typeof(float)])]
public static class MenuElementAnimationsUIAniNudgeX
{
    public static bool Prefix()
    {
        return false;
    }
}
