/*
 * Runs before the Object.Instantiate(Object, Vector3, Quaternion) overload and edits the source
 * GameObject before it is cloned. Clones inherit the disabled particles, lights and renderers, and
 * because the source itself is changed, the edits persist for later instantiations. Three
 * independent checks decide what to strip: the teleport effect prefab, names containing
 * "Explosion" or "Shockwave", and names containing "Uranium".
 */
using HarmonyLib;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(UnityEngine.Object), nameof(UnityEngine.Object.Instantiate), [typeof(UnityEngine.Object), typeof(Vector3), typeof(Quaternion)])]
public static class ObjectInstantiate
{
	public static void Prefix(ref UnityEngine.Object original)
    {
        // The bool cast uses Unity's own truth test, which also rejects destroyed objects that are
        // not reference-null.
        if (original == null || !(bool)original) return;
        // Originals that are components or other assets rather than GameObjects are left
        // untouched.
        GameObject instance = original as GameObject;
        if (instance == null)
        {
            return;
        }

        // Reference comparison, so only that exact asset matches, not copies of it.
        if (original == AssetManager.instance.prefabTeleportEffect)
        {
            foreach (var particleSystem in instance.GetComponentsInChildren<ParticleSystem>(true))
            {
                var emission = particleSystem.emission;
                emission.enabled = false;
            }
        }

        if (original.name.Contains("Explosion") || original.name.Contains("Shockwave"))
        {
            foreach (var particleSystem in instance.GetComponentsInChildren<ParticleSystem>(true))
            {
                // Child systems named exactly "Smoke" keep emitting. Every other system on a
                // matching object stops.
                if (particleSystem.name != "Smoke")
                {
                    var emission = particleSystem.emission;
                    emission.enabled = false;
                }
            }

            foreach (var light in instance.GetComponentsInChildren<Light>(true).ToList())
            {
                light.enabled = false;
            }

            foreach (var meshRenderer in instance.GetComponentsInChildren<MeshRenderer>(true).ToList())
            {
                // Only renderers on objects named exactly "Sphere" are hidden.
                if (meshRenderer.name == "Sphere")
                {
                    meshRenderer.enabled = false;
                }
            }
        }

        // instance and original are the same object, so this is the same name seen by the earlier
        // check.
        if (instance.name.Contains("Uranium"))
        {
            IEnumerable<ParticleSystem> particles = instance.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var particle in particles)
            {
                var emission = particle.emission;
                emission.enabled = false;
            }
        }
    }
}
