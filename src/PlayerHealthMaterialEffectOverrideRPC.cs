/*
 * Returning false skips the networked MaterialEffectOverrideRPC as well, so effects received from
 * other clients are ignored too.
 */
using HarmonyLib;
using Photon.Pun;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(PlayerHealth), "MaterialEffectOverrideRPC", [typeof(int), typeof(PhotonMessageInfo)])]
public static class PlayerHealthMaterialEffectOverrideRPC
{
    public static bool Prefix()
    {
        return false;
    }
}
