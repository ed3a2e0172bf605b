/*
 * Returning false skips MenuElementAnimations.UIAniNudgeY, so menu elements never get nudged
 * vertically.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(MenuElementAnimations), "UIAniNudgeY", [typeof(float), typeof(float), typeof(float)])]
public static class MenuElementAnimationsUIAniNudgeY
{
    public static bool Prefix()
    {
        return false;
    }
}
