/*
 * Runs before ScreamDollValuable.SetStateRPC and overwrites the incoming state argument. The
 * original therefore always receives Normal, whatever was sent.
 */
using HarmonyLib;
using Photon.Pun;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ScreamDollValuable), "SetStateRPC", [typeof(ScreamDollValuable.States), typeof(PhotonMessageInfo)])]
public static class ScreamDollValuableSetStateRPC
{
    public static void Prefix(ref ScreamDollValuable.States state)
    {
        state = ScreamDollValuable.States.Normal;
    }
}
