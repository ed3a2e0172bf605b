/*
 * After StartRoom.Start, deactivates the "Audio Loop Distance" object at either of two hierarchy
 * paths. Each path is optional and null-checked, so a room may have one, both or neither.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(StartRoom), "Start")]
public static class StartRoomStart
{
    public static void Postfix(StartRoom __instance)
    {
        var music1 = __instance.transform.Find("Truck Shop/Audio Loop Distance");
        if (music1 != null)
        {
            music1.gameObject.SetActive(false);
        }
        var music2 = __instance.transform.Find("Grass/Truck Shop/Audio Loop Distance");
        if (music2 != null)
        {
            music2.gameObject.SetActive(false);
        }
    }
}
