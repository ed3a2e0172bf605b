/*
 * After EnemyBang.OnSpawn, disables particle emission on every child ParticleSystem, including
 * inactive ones.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(EnemyBang), "OnSpawn")]
public static class EnemyBangOnSpawn
{
    public static void Postfix(EnemyBang __instance)
    {
        foreach (var particleSystem in __instance.GetComponentsInChildren<ParticleSystem>(true))
        {
            // The emission module is a struct view onto the system, so setting enabled on this
            // local copy still takes effect.
            var emission = particleSystem.emission;
            emission.enabled = false;
        }
    }
}
