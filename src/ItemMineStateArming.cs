/*
 * After ItemMine.StateArming, the "Light - Small Lamp" child is deactivated, along with the
 * "Trigger Direction" child if present.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ItemMine), "StateArming")]
public static class ItemMineStateArming
{
    public static void Postfix(ItemMine __instance)
    {
        // This child is required, since a null from Find throws here.
        __instance.transform.Find("Light - Small Lamp").gameObject.SetActive(false);
        var triggerDirection = __instance.transform.Find("Trigger Direction");
        // "Trigger Direction" may be absent, so it is null-checked.
        if (triggerDirection != null)
        {
            triggerDirection.gameObject.SetActive(false);
        }
    }
}
