/*
 * Restores level lighting after ExtractionPoint.HitCeiling while the shared turnLightsBackOn flag
 * is set. RoundDirectorExtractionCompletedAllCheck raises that flag. Every PropLight's Light is
 * forced to intensity 4, and the flag clears only on a pass where no light was found at 0.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ExtractionPoint), "HitCeiling")]
public static class ExtractionPointHitCeiling
{
    public static void Postfix()
    {
        if (EpiVision.Instance.turnLightsBackOn)
        {
            Transform transform = GameObject.Find("Level Generator/Level").transform;
            // Tracks whether every light was already non-zero before this pass.
            bool lightSetToNormal = true;
            foreach (var propLight in transform.GetComponentsInChildren<PropLight>(true))
            {
                // Example: intensities 0 and 2 leave the flag false, so both become 4 and the next
                // HitCeiling repeats. A later pass that sees 4 and 4 clears the flag.
                if (propLight.gameObject.GetComponent<Light>().intensity == 0)
                {
                    lightSetToNormal = false;
                }
                // Every PropLight, inactive ones included, needs a Light on the same object.
                // Otherwise GetComponent returns null and this throws.
                propLight.gameObject.GetComponent<Light>().intensity = 4;
            }
            if (lightSetToNormal)
            {
                EpiVision.Instance.turnLightsBackOn = false;
            }
        }
    }
}
