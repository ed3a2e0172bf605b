/*
 * After SlowWalkerAttack.Start, emission is disabled on child particle systems whose names appear
 * in a fixed list. All child lights are disabled and all child audio sources are muted, inactive
 * ones included.
 */
using HarmonyLib;
using System.Linq;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(SlowWalkerAttack), "Start")]
public static class SlowWalkerAttackStart
{
    public static void Postfix(SlowWalkerAttack __instance)
    {
        // Matching is exact and case-sensitive: a system called "Particle Cracks 2" would keep
        // emitting.
        var particleNames = new[] { "Particle Cracks Buildup", "Particle Cracks Suck In", "Particle Shockwave", "Particle Ding", "Particle Ding Red", "Particle Ding White", "Particle Cracks", "Particle Shockwave 2", "VacuumSphere", "Particle Cracks Suck In Loop", "Suck Particles Loop" };
        foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
        {
            if (particleNames.Contains(particle.name))
            {
                var emission = particle.emission;
                emission.enabled = false;
            }
        }

        foreach (var light in __instance.GetComponentsInChildren<Light>(true).ToList())
        {
            light.enabled = false;
        }

        foreach (var audioSource in __instance.GetComponentsInChildren<AudioSource>(true).ToList())
        {
            // Every audio source is muted, not just those belonging to the listed particle
            // effects.
            audioSource.mute = true;
        }
    }
}
