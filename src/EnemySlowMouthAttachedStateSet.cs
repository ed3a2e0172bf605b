/*
 * After each EnemySlowMouthAttached.StateSet, whatever the state, the puke capsule renderer is
 * disabled again.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(EnemySlowMouthAttached), "StateSet", [typeof(EnemySlowMouthAttached.State)])]
public static class EnemySlowMouthAttachedStateSet
{
    public static void Postfix(EnemySlowMouthAttached __instance)
    {
        __instance.pukeCapsuleRenderer.enabled = false;
    }
}
