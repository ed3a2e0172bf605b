/*
 * After every ValuableWizardTimeGlass.SetStateRPC, whatever the state, each object holding a child
 * ParticleSystem is deactivated again, inactive ones included. That includes the instance's own
 * object if it has one.
 */
using HarmonyLib;
using Photon.Pun;
using System.Linq;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ValuableWizardTimeGlass), "SetStateRPC", [typeof(ValuableWizardTimeGlass.States), typeof(PhotonMessageInfo)])]
public static class ValuableWizardTimeGlassSetStateRPC
{
    public static void Postfix(ValuableWizardTimeGlass __instance)
    {
        foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
        {
            particle.gameObject.SetActive(false);
        }
    }
}
