/*
 * After ExtractionPoint.ButtonPress, two independent config flags are checked. The
 * photosensitivity flag hides the emoji glitch screen, straightens the tube slam curve, switches
 * off spotlights and lights, caps screen text size and removes suck particles. The musicogenic
 * flag silences the three alarm sounds.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace EpiVision.Patches;

[HarmonyPatch(typeof(ExtractionPoint), "ButtonPress")]
public static class ExtractionPointButtonPress
{
    public static void Postfix(ExtractionPoint __instance)
    {
        if (EpiVision.PhotosensitivitySetting.Value)
        {
            // Emoji screen
            __instance.emojiScreenGlitch.GetComponent<MeshRenderer>().enabled = false;

            // A linear curve from (0,0) to (100,100) has slope 1. Evaluating it at 0.5 gives 0.5,
            // so the slam follows time evenly with no easing.
            __instance.tubeSlamDown = AnimationCurve.Linear(0, 0, 100, 100);

            // Spotlights
            __instance.gameObject.transform.Find("Scale/Platform/Spotlight Head 1/Light - Spotlight 1").gameObject.SetActive(false);
            
            __instance.gameObject.transform.Find("Scale/Platform/Spotlight Head 2/Light - Spotlight 2").gameObject.SetActive(false);
            
            // fontSizeMax caps TextMeshPro auto-sizing at 10. The same cap is applied to the tube
            // screen text below.
            __instance.gameObject.transform.Find("Scale/Platform/Screen/Display Wide/Text").GetComponent<TextMeshPro>().fontSizeMax = 10;
            
            __instance.gameObject.transform.Find("Scale/Extraction Tube/Tube Screen/Text").GetComponent<TextMeshPro>().fontSizeMax = 10;
            
            __instance.gameObject.transform.Find("Scale/Extraction Tube/Tube Screen/Light - Button Light (1)").GetComponent<Light>().enabled = false;

            // Color.clear has every channel at 0, so the light stays enabled but adds nothing.
            __instance.gameObject.transform.Find("Scale/Extraction Tube/Light - Surplus Reward").GetComponent<Light>().color = Color.clear;

            __instance.gameObject.transform.Find("Scale/Suck Particles").gameObject.SetActive(false);
        }

        // Checked separately from the photosensitivity flag, so either setting can apply alone.
        if (EpiVision.MusicogenicSetting.Value)
        {
            __instance.soundAlarm.Volume = 0;
            __instance.soundAlarmGlobal.Volume = 0;
            __instance.soundAlarmFinal.Volume = 0;
        }
    }
}
