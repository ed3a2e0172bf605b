/*
 * After SemiPuke.Start, the child system named "Puke Bits" is kept but recoloured black in its
 * start colour and trail gradients. Every other child particle object and every light object is
 * deactivated.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(SemiPuke), "Start")]
public static class SemiPukeStart
{
    public static void Postfix(SemiPuke __instance)
    {
        foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true))
        {
            if (particle.name == "Puke Bits")
            {
                var color = Color.black;
                // Module and gradient values are structs. Edits are made on copies, and the trail
                // colours are assigned back explicitly.
                var main = particle.main;
                var trails = particle.trails;
                var colorOverLifetime = trails.colorOverLifetime;
                // Setting color, colorMin and colorMax makes the colour black whichever
                // MinMaxGradient mode is active.
                colorOverLifetime.color = color;
                colorOverLifetime.colorMin = color;
                colorOverLifetime.colorMax = color;
                // Writes the edited copy back into the trails module.
                trails.colorOverLifetime = colorOverLifetime;
                var colorOverTrail = trails.colorOverTrail;
                colorOverTrail.color = color;
                colorOverTrail.colorMin = color;
                colorOverTrail.colorMax = color;
                trails.colorOverTrail = colorOverTrail;
                main.startColor = color;
            }
            else
            {
                // Particles with any other name are hidden by deactivating their objects.
                particle.gameObject.SetActive(false);
            }
        }

        // Lights are deactivated at object level, which also hides any other components on the
        // same objects.
        foreach (var light in __instance.GetComponentsInChildren<Light>(true))
        {
            light.gameObject.SetActive(false);
        }
    }
}
