/*
 * Runs after every FloaterAttackLogic.StateSet call, whatever the new state. It deactivates the
 * sphere effects, the up and down particles and the object held in linePrefab, so each state
 * change hides them again.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(FloaterAttackLogic), "StateSet", [typeof(FloaterAttackLogic.FloaterAttackState)])]
public static class EnemyFloaterOnSpawn
{
    public static void Postfix(FloaterAttackLogic __instance)
    {
        __instance.sphereEffects.gameObject.SetActive(false);
        __instance.upParticle.gameObject.SetActive(false);
        __instance.downParticle.gameObject.SetActive(false);
        __instance.linePrefab.gameObject.SetActive(false);
    }
}
