/*
 * After ExtractionCompletedAllCheck, raises the flag that makes ExtractionPointHitCeiling restore
 * light intensity.
 */
using HarmonyLib;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(RoundDirector), "ExtractionCompletedAllCheck")]
public static class RoundDirectorExtractionCompletedAllCheck
{
    public static void Postfix()
    {
        EpiVision.Instance.turnLightsBackOn = true;
    }
}
