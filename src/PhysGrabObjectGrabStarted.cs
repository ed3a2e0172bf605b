/*
 * After PhysGrabObject.GrabStarted, the grabbing PhysGrabber's loop sound volume is set to 0.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(PhysGrabObject), "GrabStarted", [typeof(PhysGrabber)])]
public static class PhysGrabObjectGrabStarted
{
    public static void Postfix(PhysGrabber player)
    {
        player.loopSound.Volume = 0;
    }
}
