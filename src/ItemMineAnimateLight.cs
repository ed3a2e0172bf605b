/*
 * The prefix returns false, so ItemMine.AnimateLight never runs.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ItemMine), "AnimateLight")]
public static class ItemMineAnimateLight
{
    public static bool Prefix()
    {
        return false;
    }
}
