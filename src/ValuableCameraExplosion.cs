/*
 * Runs before ValuableCamera.Explosion and deactivates the objects holding any child Light or
 * ParticleSystem, inactive ones included. GetComponentsInChildren includes the instance's own
 * object, so a Light or ParticleSystem there would deactivate the valuable itself.
 */
using HarmonyLib;
using System.Linq;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ValuableCamera), "Explosion")]
public static class ValuableCameraExplosion
{
    public static void Prefix(ValuableCamera __instance)
    {
        // ToList snapshots the results before any objects are deactivated.
        foreach (var light in __instance.GetComponentsInChildren<Light>(true).ToList())
        {
            if (light.gameObject != null)
            {
                light.gameObject.SetActive(false);
            }
        }
        foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
        {
            if (particle.gameObject != null)
            {
                particle.gameObject.SetActive(false);
            }
        }
    }
}
