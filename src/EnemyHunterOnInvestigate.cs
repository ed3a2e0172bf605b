/*
 * After EnemyHunter.OnInvestigate, deactivates the "Shoot Effect" and "Hit Effect" objects under
 * "Always Active".
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(EnemyHunter), "OnInvestigate")]
public static class EnemyHunterOnInvestigate
{
    public static void Postfix(EnemyHunter __instance)
    {
        // Paths are resolved from the hunter's grandparent. If a path is missing, Find returns
        // null and this line throws.
        __instance.transform.parent.parent.Find("Always Active/Shoot Effect").gameObject.SetActive(false);
        __instance.transform.parent.parent.Find("Always Active/Hit Effect").gameObject.SetActive(false);
    }
}
