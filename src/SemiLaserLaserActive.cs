/*
 * After SemiLaser.LaserActive, the laser is made nearly invisible and its extras are removed. The
 * first child LineRenderer becomes fully clear and the second becomes faint black. All lights turn
 * clear, particle objects under the laser and its graceTransform are deactivated, and every
 * MeshRenderer is disabled.
 */
using HarmonyLib;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(SemiLaser), "LaserActive", [typeof(Vector3), typeof(Vector3), typeof(bool), typeof(float), typeof(float), typeof(float)])]
public static class SemiLaserLaserActive
{
    public static void Postfix(SemiLaser __instance)
    {
        List<LineRenderer> lineRenderers = __instance.GetComponentsInChildren<LineRenderer>(true).ToList();
        // Default line colour is black at alpha 0.05.
        Color laserLineColor = new(0f, 0f, 0f, 0.05f);
        // Lasers whose parent name contains either item name get an even fainter alpha of 0.01.
        // This requires a parent, since a null parent throws.
        if (__instance.transform.parent.name.Contains("Item Cart Laser") || __instance.transform.parent.name.Contains("Item Gun Laser"))
        {
            laserLineColor = new(0f, 0f, 0f, 0.01f);
        }

        // Only indices 0 and 1 are touched. Example: with three renderers, the third keeps its
        // colours, and with one renderer only the clear step runs.
        for (int i = 0; i < lineRenderers.Count; i++)
        {
            if (i == 0)
            {
                lineRenderers.ElementAt(i).startColor = Color.clear;
                lineRenderers.ElementAt(i).endColor = Color.clear;
            }
            else if (i == 1)
            {
                lineRenderers.ElementAt(i).startColor = laserLineColor;
                lineRenderers.ElementAt(i).endColor = laserLineColor;
            }
        }

        // includeInactive=true also catches lights that switch on later.
        foreach (var light in __instance.GetComponentsInChildren<Light>(true).ToList())
        {
            light.color = Color.clear;
        }

        List<ParticleSystem> particleSystems = __instance.GetComponentsInChildren<ParticleSystem>(true).ToList();
        // graceTransform may sit outside this hierarchy, so its particles are gathered separately.
        // Overlap would only deactivate an object twice.
        particleSystems.AddRange(__instance.graceTransform.GetComponentsInChildren<ParticleSystem>(true).ToList());

        foreach (var particleSystem in particleSystems)
        {
            particleSystem.gameObject.SetActive(false);
        }

        foreach (var meshRenderer in __instance.GetComponentsInChildren<MeshRenderer>(true).ToList())
        {
            meshRenderer.enabled = false;
        }
    }
}
