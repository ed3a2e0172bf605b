/*
 * After AudioLowPassLogic.Setup runs, objects are restyled by name substring. Any name containing
 * "Grenade" gets one shared plain Standard material on its "Mesh" child. The listed item names
 * have every direct child of their "Drone" child deactivated.
 */
using HarmonyLib;
using UnityEngine;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(AudioLowPassLogic), "Setup")]
public static class AudioLowPassLogicSetup
{
    private static Material plainMaterial;

    public static void Postfix(AudioLowPassLogic __instance)
    {
        if (__instance.name.Contains("Grenade"))
        {
            // Every grenade mesh shares one plain Standard material, made on the first Setup.
            if (plainMaterial == null)
            {
                plainMaterial = new Material(Shader.Find("Standard"));
            }
            // Needs a child named "Mesh" with a MeshRenderer. Otherwise Find returns null and the
            // call chain throws.
            __instance.transform.Find("Mesh").GetComponent<MeshRenderer>().material = plainMaterial;
        }

        // Independent of the grenade check, so a name matching both gets both changes.
        if (__instance.name.Contains("Torque") || __instance.name.Contains("Feather") || __instance.name.Contains("Item Drone Zero Gravity") || __instance.name.Contains("Item Drone Battery"))
        {
            Transform drone = __instance.transform.Find("Drone");
            // Only the immediate children are switched off; the "Drone" transform itself stays
            // active.
            for (int i = 0; i < drone.childCount; i++)
            {
                drone.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
