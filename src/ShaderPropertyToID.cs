/*
 * Intercepts Shader.PropertyToID. For the name "_ColorOverlayAmount" it returns 0 instead of the
 * engine's ID and skips the original; every other name passes through unchanged.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(UnityEngine.Shader), nameof(UnityEngine.Shader.PropertyToID))]
public static class ShaderPropertyToID
{
    public static bool Prefix(string name, ref int __result)
    {
        if (name == "_ColorOverlayAmount")
        {
            __result = 0;
            return false;
        }
        else
        {
            return true;
        }
    }
}
