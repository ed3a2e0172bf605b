/*
 * After ParticleScriptExplosion.Spawn, deactivates the light and fire particle objects of the
 * returned ParticlePrefabExplosion.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ParticleScriptExplosion), "Spawn", [typeof(Vector3), typeof(float), typeof(int), typeof(int), typeof(float), typeof(bool), typeof(bool), typeof(float), typeof(float)])]
public static class ParticleScriptExplosionSpawn
{
    /// <summary>
    /// __result is the object Spawn returned. A null return would make these lines throw.
    /// </summary>
    public static void Postfix(ParticleScriptExplosion __instance, ref ParticlePrefabExplosion __result)
    {
        __result.light.gameObject.SetActive(false);
        __result.particleFire.gameObject.SetActive(false);
    }
}
