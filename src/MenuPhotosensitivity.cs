/*
 * Harmony patches for menu, tutorial, loading and flashlight effects. A prefix that returns false
 * makes Harmony skip the original method, while a postfix runs after it and adjusts the objects it
 * touched or found. Many postfixes locate objects by fixed scene-hierarchy paths through
 * GameObject.Find or Transform.Find. These return null when the path is missing (and
 * GameObject.Find also returns null for inactive objects), and the next call then throws. The
 * loading and spawn postfixes check EpiVision's settings themselves to choose which parts run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace EpiVision.Patches;

/// <summary>
/// The type array selects the three-float overload. Returning false skips it, so no spring scale
/// effect runs on any SemiUI.
/// </summary>
[HarmonyPatch(typeof(SemiUI), nameof(SemiUI.SemiUISpringScale), new [] { typeof(float), typeof(float), typeof(float) })]
public static class SemiUISpringScale {
    public static bool Prefix() {
        return false;
    }
}

[HarmonyPatch(typeof(SemiUI), nameof(SemiUI.SemiUITextFlashColor), new [] { typeof(Color), typeof(float) })]
public static class SemiUITextFlashColor {
    public static bool Prefix() {
        return false;
    }
}

[HarmonyPatch(typeof(MenuSelectionBox), nameof(MenuSelectionBox.MenuSelectionBoxSetTarget), new [] {
    typeof(Vector3), typeof(Vector3), typeof(MenuPage), typeof(bool), typeof(MenuScrollBox),
    typeof(MenuElementCosmeticCategoryScroll), typeof(Vector2), typeof(MenuSelectionBoxColor)
})]
public static class MenuSelectionBoxSetTarget {
    // The array must match the original signature exactly, parameter for parameter, or Harmony
    // cannot find the method to patch.
    public static bool Prefix() {
        return false;
    }
}

/// <summary>
/// Both attributes target this one class, so ShakeX and ShakeY each run normally and the postfix
/// then resets every shake effect at once.
/// </summary>
[HarmonyPatch(typeof(SemiUI), nameof(SemiUI.SemiUISpringShakeX), new [] { typeof(float), typeof(float), typeof(float) })]
[HarmonyPatch(typeof(SemiUI), nameof(SemiUI.SemiUISpringShakeY), new [] { typeof(float), typeof(float), typeof(float) })]
public static class SemiUISemiUISpringShakeY {
    public static void Postfix(SemiUI __instance) {
        __instance.SemiUIResetAllShakeEffects();
    }
}

[HarmonyPatch(typeof(MenuManager), nameof(MenuManager.PageOpen), new [] { typeof(MenuPageIndex), typeof(bool) })]
public static class PageOpen {
    // __result is the page PageOpen returned. Only a page whose name contains Saves has its
    // save-info panel image hidden.
    public static void Postfix(ref MenuPage __result) {
        if (__result.name.Contains("Saves")) {
            __result.transform.Find("Save File Info/Panel")
                .gameObject.GetComponent<Image>().enabled = false;
        }
    }
}

[HarmonyPatch(typeof(DataDirector), nameof(DataDirector.LoadSettings))]
public static class DataDirectorLoadSettings {
    public static void Postfix(DataDirector __instance) {
        // Runs TutorialPlayed on the director every time settings finish loading.
        __instance.TutorialPlayed();
    }
}

/// <summary>
/// The empty Type array selects the parameterless overload.
/// </summary>
[HarmonyPatch(typeof(LoadingUI), nameof(LoadingUI.LevelAnimationStart), new Type[] {  })]
public static class LoadingUILevelAnimationStart {
    public static void Postfix() {
        if (EpiVision.PhotosensitivitySetting.Value || EpiVision.MotionSensitivitySetting.Value) {
            // The overlay is turned off for either setting, the three extra paths only for
            // photosensitivity. With only motion sensitivity on, one object is deactivated; with
            // photosensitivity on, four are.
            List<string> effectablesToDisable = [ "Game Director/Post Processing/Post Processing Overlay" ];
            if (EpiVision.PhotosensitivitySetting.Value) {
                string[] postFx = [
                    "Game Director/Post Processing/Post Processing Main",
                    "UI/HUD/HUD Canvas/HUD/Menu Selection Outline/Menu Selection Box/RawImage",
                    "UI/HUD/HUD Canvas/Render Texture Video"
                ];
                effectablesToDisable.AddRange(postFx);
            }

            foreach (var path in effectablesToDisable) {
                var effectableObject = GameObject.Find(path);
                effectableObject.SetActive(false);
            }

            // ActiveSet(true) comes before the lookup and ActiveSet(false) after it, because
            // GameObject.Find does not return inactive objects. In between, updateRate is set to 0
            // on the dirt finder camera.
            Map.Instance.ActiveSet(true);
            var mapDirtCamera = GameObject.Find("Map/Active/Player/Dirt Finder Map Camera").GetComponent<CameraUpdate>();
            mapDirtCamera.updateRate = 0;
            Map.Instance.ActiveSet(false);
        }

        if (EpiVision.TurnLightsBackOnSetting.Value) {
            var levelTransform = GameObject.Find("Level Generator/Level").transform;
            // The true argument includes inactive children, so lights under disabled parts of the
            // level are also set to intensity 4.
            var propLights = levelTransform.GetComponentsInChildren<PropLight>(true);
            foreach (var propLight in propLights) {
                propLight.gameObject.GetComponent<Light>().intensity = 4f;
            }
        }
    }
}

[HarmonyPatch(typeof(FlashlightController), nameof(FlashlightController.LightOn), new Type[] {  })]
public static class FlashlightControllerLightOn {
    public static void Postfix(FlashlightController __instance) {
        if (EpiVision.PhotosensitivitySetting.Value) {
            __instance.lightOnSpeed = 999f;
        }
        
        // && binds tighter than ||, so the spotlight goes clear in two cases. The first is a
        // remote player's light in multiplayer with photosensitivity on. The second is the local
        // light, or any light in single player, with flashlight toggling on while flashlightOn is
        // false. Example: single player, toggle on and flashlightOn false gives clear.
        if (SemiFunc.IsMultiplayer() && !__instance.PlayerAvatar.photonView.IsMine &&
            EpiVision.PhotosensitivitySetting.Value || (
                (!SemiFunc.IsMultiplayer() || __instance.PlayerAvatar.photonView.IsMine) &&
                EpiVision.ToggleFlashlightSetting.Value && !EpiVision.Instance.flashlightOn
            )) {
            __instance.spotlight.color = Color.clear;
        }
    }
}

[HarmonyPatch(typeof(TutorialDoor), nameof(TutorialDoor.Start))]
public static class TutorialDoorStart {
    public static void Postfix(TutorialDoor __instance) {
        // The tutorial video, latch, screen and particles are hidden here; each Find path must
        // exist or the postfix throws.
        GameObject.Find("UI/HUD/HUD Canvas/HUD/Game Hud/Tutorial/videoTransform/videoImage").SetActive(false);
        
        __instance.transform.Find("Door Animation/Tutorial Door").localScale = new Vector3(1, 70, 999);
        
        __instance.transform.Find("Door Animation/Latch/Fill Bar/Bleep").gameObject.SetActive(false);
        __instance.transform.Find("Door Animation/Latch/Fill Bar (1)/Bleep (1)").gameObject.SetActive(false);
        
        __instance.transform.Find("Light Particle").gameObject.SetActive(false);
        __instance.transform.Find("Light Particle2").gameObject.SetActive(false);
        __instance.emojiScreenGlitch.GetComponent<MeshRenderer>().enabled = false;
        __instance.transform.Find("Door Animation/Latch").gameObject.SetActive(false);
        __instance.transform.Find("Door Animation/ScreenTransform").gameObject.SetActive(false);
    }
}

[HarmonyPatch(typeof(LevelGenerator), nameof(LevelGenerator.PlayerSpawn))]
public static class LevelGeneratorPlayerSpawn {
    public static void Postfix() {
        if (EpiVision.ToggleFlashlightSetting.Value) {
            // Each spawn starts with flashlightOn false and every FlashlightLightAim object,
            // inactive ones included, deactivated.
            EpiVision.Instance.flashlightOn = false;
            var flashlights = Object.FindObjectsOfType<FlashlightLightAim>(true);
            foreach (var flashlight in flashlights) {
                flashlight.gameObject.SetActive(false);
            }
        }

        if (EpiVision.PhotosensitivitySetting.Value) {
            var crouchNoises = Object.FindObjectsOfType<CameraCrouchNoise>(true);
            foreach (var crouchNoise in crouchNoises) {
                crouchNoise.enabled = false;
            }

            var beams = Object.FindObjectsOfType<PhysGrabBeam>(true);
            foreach (var beam in beams) {
                // Grab beams keep a faint white line at alpha 0.1, while the overcharge line is
                // made fully transparent.
                beam.gameObject.GetComponent<LineRenderer>().startColor = new Color(1f, 1f, 1f, 0.1f);
                beam.gameObject.GetComponent<LineRenderer>().endColor = new Color(1f, 1f, 1f, 0.1f);

                beam.lineRendererOverCharge.startColor = Color.clear;
                beam.lineRendererOverCharge.endColor = Color.clear;
            }
        }

        if (EpiVision.MusicogenicSetting.Value) {
            var fireplaces = Object.FindObjectsOfType<Fireplace>(true);
            foreach (var fireplace in fireplaces) {
                // Every AudioSource under each Fireplace, including inactive children, is
                // disabled.
                var fireChildren = fireplace.GetComponentsInChildren<AudioSource>(true).ToList();
                foreach (var audioSource in fireChildren) {
                    audioSource.enabled = false;
                }
            }
        }
    }
}

[HarmonyPatch(typeof(PlayerAvatar), nameof(PlayerAvatar.FlashlightFlicker), new [] { typeof(float) })]
public static class PlayerAvatarFlashlightFlicker {
    // Returning false skips the avatar flicker entirely; FlashlightControllerFlickerSet does the
    // same for the controller's own flicker.
    public static bool Prefix() {
        return false;
    }
}

[HarmonyPatch(typeof(FlashlightController), nameof(FlashlightController.FlickerSet), new [] { typeof(float) })]
public static class FlashlightControllerFlickerSet {
    public static bool Prefix() {
        return false;
    }
}
