/*
 * After ExtractionPointSurplusRPC, hides the extraction tube by disabling every MeshRenderer under
 * "Scale/Extraction Tube".
 */
using HarmonyLib;
using Photon.Pun;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ExtractionPoint), "ExtractionPointSurplusRPC", [typeof(int), typeof(PhotonMessageInfo)])]
public static class ExtractionPointExtractionPointSurplusRPC
{
    public static void Postfix(ExtractionPoint __instance)
    {
        // Without includeInactive, renderers on inactive objects are skipped and keep their
        // enabled state.
        foreach (var meshRenderer in __instance.transform.Find("Scale/Extraction Tube").GetComponentsInChildren<MeshRenderer>())
        {
            meshRenderer.enabled = false;
        }
   }
}
