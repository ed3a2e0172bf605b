/*
 * Harmony patches over game types that mute, dim or skip visual and audio effects: some prefixes
 * return false so the game's method never runs, and others change an argument or result. Postfixes
 * run after the game's own setup and then clear light colours, turn off particle emission,
 * deactivate effect objects or swap materials. State shared with the rest of the mod sits on
 * EpiVision.Instance: the F key toggles flashlightOn, and showing the overcharge bar sets
 * showOvercharge. Harmony applies every patch through its attribute. Only the EnemyOogly patches
 * depend on one another, because Start and later state methods each overwrite
 * spotlightMaxIntensity.
 */
using EpiVision;
using HarmonyLib;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;

namespace EpiVision.Patches
{
    [HarmonyPatch(typeof(ScreamDollValuable), nameof(ScreamDollValuable.SetState), new[] { typeof(ScreamDollValuable.States) })]
    public static class ScreamDollValuableSetState
    {
        // The argument is passed by ref, so the game's SetState sees Detect whatever state its
        // caller asked for. Every transition of the doll is redirected there.
        public static void Prefix(ref ScreamDollValuable.States state)
        {
            state = ScreamDollValuable.States.Detect;
        }
    }

    [HarmonyPatch(typeof(IceSawValuable), nameof(IceSawValuable.SetStateRPC))]
    public static class IceSawValuableSetStateRPC
    {
        /// <summary>
        /// Both the RPC entry point and the local SetState are patched, so either path that changes
        /// the saw's state ends in Idle.
        /// </summary>
        public static void Prefix(ref IceSawValuable.States state)
        {
            state = IceSawValuable.States.Idle;
        }
    }

    [HarmonyPatch(typeof(IceSawValuable), nameof(IceSawValuable.SetState))]
    public static class IceSawValuableSetState
    {
        public static void Prefix(ref IceSawValuable.States state)
        {
            state = IceSawValuable.States.Idle;
        }
    }

    [HarmonyPatch(typeof(TrapRadio), nameof(TrapRadio.RadioTrapActivated))]
    public static class TrapRadioRadioTrapActivated
    {
        /// <summary>
        /// Runs after the game's activation logic, so any setup it does still happens, but the trap
        /// is left marked inactive when it returns.
        /// </summary>
        public static void Postfix(TrapRadio __instance)
        {
            __instance.trapActive = false;
        }
    }

    [HarmonyPatch(typeof(ValuablePropSwitch), nameof(ValuablePropSwitch.Setup))]
    public static class ValuablePropSwitchSetup
    {
        public static void Postfix(ValuablePropSwitch __instance)
        {
            // Passing true includes inactive children, so sources that are switched on later are
            // already muted.
            List<AudioSource> audioSources = __instance.GetComponentsInChildren<AudioSource>(true).ToList();
            foreach (AudioSource audioSource in audioSources)
            {
                audioSource.mute = true;
            }
        }
    }

    [HarmonyPatch(typeof(PowerCrystalValuable), "GlowDim")]
    public static class PowerCrystalValuableGlowDim
    {
        /// <summary>
        /// A prefix that returns false makes Harmony skip the original method. The three
        /// PowerCrystalValuable glow methods are all blocked this way, so the crystal's glow never
        /// changes through them.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(PowerCrystalValuable), nameof(PowerCrystalValuable.GlowMed))]
    public static class PowerCrystalValuableGlowMed
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(PowerCrystalValuable), nameof(PowerCrystalValuable.GlowStrong))]
    public static class PowerCrystalValuableGlowStrong
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(GameDirector), nameof(GameDirector.Update))]
    public static class GameDirectorUpdate
    {
        public static void Postfix(GameDirector __instance)
        {
            // Checked after every GameDirector.Update, so one key press is handled once, in the
            // frame it happened.
            if (Keyboard.current[Key.F].wasPressedThisFrame)
            {
                List<PlayerAvatar> players = __instance.PlayerList;
                foreach (PlayerAvatar player in players)
                {
                    // In multiplayer only avatars owned by this client are changed; in single
                    // player every avatar in the list is processed.
                    if (SemiFunc.IsMultiplayer() && !player.photonView.IsMine)
                    {
                        continue;
                    }
                    // The colour is used when the flashlight turns on. When flashlightOn is
                    // already true the light is turning off, so the colour becomes clear.
                    Color color = new Color(1f, 0.6745f, 0.3821f, 1f);
                    if (EpiVision.Instance.flashlightOn)
                    {
                        color = Color.clear;
                    }
                    // The flashlight is reached by a path relative to the avatar's parent
                    // transform. Its spotlight is the Light that is recoloured and toggled.
                    Light spotlight = player.transform.parent.Find("Local Camera/Flashlight Target/Flashlight/").GetComponent<FlashlightController>().spotlight;
                    spotlight.color = color;
                    // Example: flashlightOn is false, so the spotlight gets the warm colour, is
                    // activated, and the flag below becomes true. The next press clears the
                    // colour, deactivates the light and sets the flag back to false.
                    spotlight.gameObject.SetActive(!EpiVision.Instance.flashlightOn);
                    // The shared flag flips once for each avatar processed in this loop.
                    EpiVision.Instance.flashlightOn = !EpiVision.Instance.flashlightOn;
                }
            }
        }
    }

    [HarmonyPatch(typeof(EnemyGnome), nameof(EnemyGnome.OnSpawn))]
    public static class EnemyGnomeOnSpawn
    {
        public static void Postfix(EnemyGnome __instance)
        {
            // Searches from the gnome's parent, including inactive objects, and sets every
            // CapsuleCollider below it to radius 2.
            List<CapsuleCollider> capsuleColliders = __instance.transform.parent.GetComponentsInChildren<CapsuleCollider>(true).ToList();
            foreach (CapsuleCollider collider in capsuleColliders)
            {
                collider.radius = 2;
            }
        }
    }

    [HarmonyPatch(typeof(ChargingStation), "ChargingEffects")]
    public static class ChargingStationChargingEffects
    {
        /// <summary>
        /// Every Light under the station, including inactive ones, gets a clear colour on each
        /// call. The original method is then skipped, so it cannot set its own colours afterwards.
        /// </summary>
        public static bool Prefix(ChargingStation __instance)
        {
            List<Light> lights = __instance.GetComponentsInChildren<Light>(true).ToList();
            foreach (Light light in lights)
            {
                light.color = Color.clear;
            }
            return false;
        }
    }

    [HarmonyPatch(typeof(ChargingStation), "Start")]
    public static class ChargingStationStart
    {
        /// <summary>
        /// The triple-underscore parameters are the private fields of the same names, injected by
        /// Harmony. Turning emission off stops new particles from both systems.
        /// </summary>
        public static void Postfix(ParticleSystem ___lightParticle, ParticleSystem ___fireflyParticles)
        {
            ParticleSystem.EmissionModule emission = ___lightParticle.emission;
            emission.enabled = false;
            ParticleSystem.EmissionModule emission2 = ___fireflyParticles.emission;
            emission2.enabled = false;
        }
    }

    [HarmonyPatch(typeof(Material), nameof(Material.SetColor), new[] { typeof(string), typeof(Color) })]
    public static class MaterialSetColor
    {
        // This patches Material.SetColor itself, so every call to it in the game passes through
        // this check.
        public static bool Prefix(string name, Material __instance)
        {
            // The call goes ahead unless both conditions hold: the property is _EmissionColor or
            // _Color, and the material name contains one of the three substrings. Example:
            // SetColor("_Color", c) on a material named "Mine (Instance)" is skipped, while
            // SetColor("_BaseColor", c) on the same material still runs.
            return (name != "_EmissionColor" && name != "_Color") || !(__instance.name.Contains("Charging Station") || __instance.name.Contains("Mine") || __instance.name.Contains("Floater Line"));
        }
    }

    [HarmonyPatch(typeof(ValuableBoombox), "Start")]
    public static class ValuableBoomboxStart
    {
        public static void Postfix(ValuableBoombox __instance)
        {
            // Disabling the component stops Unity from calling its Update and similar messages
            // from then on.
            __instance.enabled = false;
        }
    }

    [HarmonyPatch(typeof(MenuTextInput), "Start")]
    public static class MenuTextInputStart
    {
        public static void Postfix(MenuTextInput __instance)
        {
            // The cursor field can be null here, so it is only disabled when it is set.
            if (__instance.textCursor != null)
            {
                __instance.textCursor.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(MenuElementRegion), "Update")]
    public static class MenuElementRegionUpdate
    {
        public static void Postfix(MenuElementRegion __instance)
        {
            // Runs after every Update, so the panel is disabled again each frame even if the
            // original turned it back on.
            __instance.fadePanel.enabled = false;
        }
    }

    [HarmonyPatch(typeof(ValuableObject), nameof(ValuableObject.Discover), new[] { typeof(ValuableDiscoverGraphic.State) })]
    public static class ValuableObjectDiscover
    {
        // The object's name decides which branch runs. Each call creates a new Standard material,
        // so each discovery assigns a fresh one.
        public static void Postfix(ValuableObject __instance)
        {
            if (__instance.name.Contains("Gem Burger"))
            {
                Material redMaterial = new Material(Shader.Find("Standard"));
                redMaterial.color = new Color(1f, 0f, 0.7f, 1f);
                // The child path is used exactly as written, including its trailing space.
                Transform gemBurger = __instance.transform.Find("Object/Mesh/Gem ");
                gemBurger.GetComponent<MeshRenderer>().material = redMaterial;
            }
            if (__instance.name.Contains("Uranium"))
            {
                Material greenMaterial = new Material(Shader.Find("Standard"));
                greenMaterial.color = new Color(0f, 0.7f, 0f, 1f);
                // Without the true argument only active renderers are returned, and each one is
                // given the single green material.
                MeshRenderer[] renderers = __instance.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer rend in renderers)
                {
                    rend.material = greenMaterial;
                }
            }
        }
    }

    [HarmonyPatch(typeof(ItemGunMuzzleFlash), nameof(ItemGunMuzzleFlash.ActivateAllEffects))]
    public static class ItemGunMuzzleFlashActivateAllEffects
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(ItemGunBullet), nameof(ItemGunBullet.ActivateAll))]
    public static class ItemGunBulletActivateAll
    {
        public static void Postfix(ItemGunBullet __instance)
        {
            // Uses Unity's overloaded null test, which also catches destroyed objects.
            if (__instance != null)
            {
                Transform hitEffect = __instance.transform.Find("Hit Effect");
                // The Hit Light path has no null check. Each optional part after it is only
                // handled when Find returns it.
                Transform hitEffectLight = hitEffect.Find("Hit Light");
                Light hitLight = hitEffectLight.GetComponent<Light>();
                hitLight.color = Color.clear;
                Transform extraParticles = hitEffect.Find("Extra Particles");
                if (extraParticles != null)
                {
                    List<ParticleSystem> particles = extraParticles.GetComponentsInChildren<ParticleSystem>(true).ToList();
                    foreach (ParticleSystem particle in particles)
                    {
                        ParticleSystem.EmissionModule emission = particle.emission;
                        emission.enabled = false;
                    }
                    // Emission is turned off first and the object is then deactivated, so neither
                    // new nor already running particles show.
                    extraParticles.gameObject.SetActive(false);
                }
                Transform particlePrefabExplosion = hitEffect.Find("Part Prefab Explosion");
                if (particlePrefabExplosion != null)
                {
                    // Same two children that ParticlePrefabExplosionStart deactivates, handled
                    // here for the copy nested under the bullet's hit effect.
                    particlePrefabExplosion.Find("Point Light").gameObject.SetActive(false);
                    particlePrefabExplosion.Find("Fire").gameObject.SetActive(false);
                }
                Transform particleSparks = hitEffect.Find("Particle Sparks");
                if (particleSparks != null)
                {
                    ParticleSystem particle = particleSparks.GetComponent<ParticleSystem>();
                    ParticleSystem.EmissionModule emission = particle.emission;
                    emission.enabled = false;
                    particleSparks.gameObject.SetActive(false);
                }
                Transform particleSmoke = hitEffect.Find("Particle Smoke");
                if (particleSmoke != null)
                {
                    ParticleSystem particle = particleSmoke.GetComponent<ParticleSystem>();
                    ParticleSystem.EmissionModule emission = particle.emission;
                    emission.enabled = false;
                    particleSmoke.gameObject.SetActive(false);
                }
                Transform particleImpact = hitEffect.Find("Particle Impact");
                if (particleImpact != null)
                {
                    ParticleSystem particle = particleImpact.GetComponent<ParticleSystem>();
                    ParticleSystem.EmissionModule emission = particle.emission;
                    emission.enabled = false;
                    particleImpact.gameObject.SetActive(false);
                }
            }
        }
    }

    [HarmonyPatch(typeof(ItemGunBullet), "Update")]
    public static class ItemGunBulletUpdate
    {
        /// <summary>
        /// Runs every frame the bullet updates, so the hit light stays clear and the smoke stays
        /// off even if the game re-enables them.
        /// </summary>
        public static void Postfix(ItemGunBullet __instance)
        {
            if (__instance != null)
            {
                Transform hitEffect = __instance.transform.Find("Hit Effect");
                Transform hitEffectLight = hitEffect.Find("Hit Light");
                Light hitLight = hitEffectLight.GetComponent<Light>();
                hitLight.color = Color.clear;
                // Unlike ActivateAll, this looks for Extra Particles directly under the bullet,
                // not under Hit Effect.
                Transform extraParticles = __instance.transform.Find("Extra Particles");
                if (extraParticles != null)
                {
                    extraParticles.gameObject.SetActive(false);
                }
                Transform hitEffectSmoke = hitEffect.Find("Particle Smoke");
                ParticleSystem particle = hitEffectSmoke.GetComponent<ParticleSystem>();
                ParticleSystem.EmissionModule emission = particle.emission;
                emission.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(ValueScreen), nameof(ValueScreen.GlitchyText))]
    public static class ValueScreenGlitchyText
    {
        /// <summary>
        /// The original glitch routine is replaced. Its string result is taken from the screen's
        /// own TextMeshPro text instead.
        /// </summary>
        public static bool Prefix(ValueScreen __instance, ref string __result)
        {
            List<TMPro.TextMeshPro> textMeshes = __instance.GetComponentsInChildren<TMPro.TextMeshPro>(true).ToList();
            foreach (TMPro.TextMeshPro text in textMeshes)
            {
                // With several text components, the last one in hierarchy order wins. With none,
                // __result keeps the default Harmony gave it.
                __result = text.text;
            }

            return false;
        }
    }

    [HarmonyPatch(typeof(ValueScreen), "DisplayLogic")]
    public static class ValueScreenDisplayLogic
    {
        public static void Postfix(ValueScreen __instance)
        {
            // Applied after each DisplayLogic call, so the colour stays fixed whatever the
            // original just set.
            __instance.displayText.color = new Color(1f, 0.5529f, 0f, 1f);
        }
    }

    [HarmonyPatch(typeof(PhysGrabCart), nameof(PhysGrabCart.Start))]
    public static class PhysGrabCartStart
    {
        public static void Postfix(PhysGrabCart __instance)
        {
            // The thrust effect object is switched off once, when the cart starts.
            __instance.thrustEffect.gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(OverchargeRoundBarUI), "FlashColorLogic")]
    public static class OverchargeRoundBarUIFlashColorLogic
    {
        /// <summary>
        /// Skipping FlashColorLogic stops the bar from flashing between colours.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(OverchargeRoundBarUI), nameof(OverchargeRoundBarUI.Show))]
    public static class OverchargeRoundBarUIShow
    {
        public static void Postfix()
        {
            // Only a flag is set here, and the original Show still runs. Other mod code reads
            // showOvercharge.
            EpiVision.Instance.showOvercharge = true;
        }
    }

    [HarmonyPatch(typeof(OverchargeRoundBarUI), nameof(OverchargeRoundBarUI.Update))]
    public static class OverchargeRoundBarUIUpdate
    {
        public static void Postfix(OverchargeRoundBarUI __instance)
        {
            // Example: a fillAmount of 0.005 is at or below the 0.01 threshold, so the bar is
            // scaled to zero and its image disabled. At 0.5 it is restored to full scale and
            // enabled.
            if (__instance.roundBar.fillAmount > 0.01)
            {
                __instance.roundBarObject.transform.localScale = Vector3.one;
                __instance.roundBar.enabled = true;
            }
            else
            {
                __instance.roundBarObject.transform.localScale = Vector3.zero;
                __instance.roundBar.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(PlayerAvatarOverchargeVisuals), "Start")]
    public static class PlayerAvatarOverchargeVisualsStart
    {
        public static void Postfix(PlayerAvatarOverchargeVisuals __instance)
        {
            __instance.transform.Find("PlayerAvatar Overcharge Particles").gameObject.SetActive(false);
            __instance.transform.Find("PlayerAvatar Overcharge Light").gameObject.SetActive(false);
            // The children are deactivated first, then the component itself is disabled so its
            // Update can no longer drive them.
            __instance.enabled = false;
        }
    }

    [HarmonyPatch(typeof(PhysGrabBeam), nameof(PhysGrabBeam.Start))]
    public static class PhysGrabBeamStart
    {
        /// <summary>
        /// Returns true, so the original Start still runs after these four children of the private
        /// overchargeImpact transform are deactivated.
        /// </summary>
        public static bool Prefix(Transform ___overchargeImpact)
        {
            ___overchargeImpact.Find("Particle Shockwave 2").gameObject.SetActive(false);
            ___overchargeImpact.Find("Particle Cracks").gameObject.SetActive(false);
            ___overchargeImpact.Find("Particle Ding Red").gameObject.SetActive(false);
            ___overchargeImpact.Find("Particle Ding White").gameObject.SetActive(false);
            return true;
        }
    }

    [HarmonyPatch(typeof(GumballValuable), nameof(GumballValuable.InstantiateHypnosisLines))]
    public static class GumballValuableInstantiateHypnosisLines
    {
        public static void Postfix(GumballValuable __instance)
        {
            // The point light becomes a dim grey whenever the hypnosis lines are created.
            __instance.pointLight.color = new Color(0.25f, 0.25f, 0.25f);
            // Only the second particle system in the array is changed. Its size no longer
            // animates, and new particles start a faint light grey with 0.2 alpha.
            ParticleSystem.SizeOverLifetimeModule sizeOverLifetime = __instance.particles[1].sizeOverLifetime;
            sizeOverLifetime.enabled = false;
            ParticleSystem.MainModule main = __instance.particles[1].main;
            main.startColor = new Color(0.8585f, 0.8585f, 0.8585f, 0.2f);
        }
    }

    [HarmonyPatch(typeof(GumballValuable), "OpenEyes")]
    public static class GumballValuableOpenEyes
    {
        /// <summary>
        /// OpenEyes is skipped entirely.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(ItemCartLaser), nameof(ItemCartLaser.ShootParticles), new[] { typeof(bool) })]
    public static class ItemCartLaserShootParticles
    {
        public static bool Prefix(ItemCartLaser __instance)
        {
            // Deactivates the grandparent object of the first warning light, then skips the
            // particle burst.
            __instance.warningLight1Light.transform.parent.parent.gameObject.SetActive(false);
            return false;
        }
    }

    [HarmonyPatch(typeof(ItemCartCannon), nameof(ItemCartCannon.ShootParticlesPlay))]
    public static class ItemCartCannonShootParticlesPlay
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(TrafficLightValuable), nameof(TrafficLightValuable.IsFlickering))]
    public static class TrafficLightValuableIsFlickering
    {
        /// <summary>
        /// A postfix that overwrites the result, so the original still runs but every caller is
        /// told the light is not flickering.
        /// </summary>
        public static void Postfix(ref bool __result)
        {
            __result = false;
        }
    }

    [HarmonyPatch(typeof(TrafficLightValuable), "RedState")]
    public static class TrafficLightValuableRedState
    {
        public static void Postfix(TrafficLightValuable __instance)
        {
            // After each RedState call, zap particle emission and the zap light are turned off.
            ParticleSystem.EmissionModule emission = __instance.zapParticles.emission;
            emission.enabled = false;
            __instance.zapLight.enabled = false;
        }
    }

    [HarmonyPatch(typeof(ItemCartCannonMain), "StateActive")]
    public static class ItemCartCannonMainStateActive
    {
        public static void Prefix(ItemCartCannonMain __instance)
        {
            // A void prefix runs before the original and does not block it. Every Light under the
            // cannon, inactive ones included, is disabled each time StateActive runs.
            List<Light> lights = __instance.GetComponentsInChildren<Light>(true).ToList();
            foreach (Light light in lights)
            {
                light.enabled = false;
            }
            // The path keeps its internal space before the slash. A missing child is skipped.
            Transform particleImpact = __instance.transform.Find("Mesh/Item Cannon Moving Piece /Animation Event/Particle Impact (2)");
            if (particleImpact != null)
            {
                particleImpact.gameObject.SetActive(false);
            }
        }
    }

    [HarmonyPatch(typeof(ItemCartLaserBuildupMeter), "Start")]
    public static class ItemCartLaserBuildupMeterStart
    {
        public static void Prefix(ItemCartLaserBuildupMeter __instance)
        {
            // A void prefix does not stop the original Start, which still runs after the object is
            // deactivated.
            __instance.gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(ParticlePrefabExplosion), "Start")]
    public static class ParticlePrefabExplosionStart
    {
        public static void Postfix(ParticlePrefabExplosion __instance)
        {
            // Applies to every ParticlePrefabExplosion on its Start, which covers explosions
            // outside the bullet hit effect as well.
            __instance.transform.Find("Point Light").gameObject.SetActive(false);
            __instance.transform.Find("Fire").gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(SpiralOnScreen), nameof(SpiralOnScreen.FadeIn))]
    public static class SpiralOnScreenFadeIn
    {
        /// <summary>
        /// Blocking FadeIn keeps the on-screen spiral from fading in.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(ItemStunBaton), "PlayParticles")]
    public static class ItemStunBatonPlayParticles
    {
        public static void Prefix(ItemStunBaton __instance)
        {
            // Without the true argument only active particle systems are found. Emission is off
            // before PlayParticles starts them.
            List<ParticleSystem> particleEffects = __instance.stunBatonEffects.GetComponentsInChildren<ParticleSystem>().ToList();
            foreach (ParticleSystem particle in particleEffects)
            {
                ParticleSystem.EmissionModule emission = particle.emission;
                emission.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(ItemGunLaser), nameof(ItemGunLaser.Start))]
    public static class ItemGunLaserStart
    {
        public static void Postfix(ItemGunLaser __instance)
        {
            // The muzzle child and the build-up particle object are both deactivated once, at
            // Start.
            __instance.transform.Find("Gun Muzzle").gameObject.SetActive(false);
            __instance.particleBuildUp.gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(BatteryBarEffect), nameof(BatteryBarEffect.Start))]
    public static class BatteryBarEffectStart
    {
        public static void Postfix(BatteryBarEffect __instance)
        {
            // The whole object is deactivated right after its Start.
            __instance.gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(BatteryVisualLogic), "BatteryVisualBounce")]
    public static class BatteryVisualLogicBatteryVisualBounce
    {
        /// <summary>
        /// The bounce and charge visuals of the battery are skipped entirely.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(BatteryVisualLogic), "BatteryChargeVisuals")]
    public static class BatteryVisualLogicBatteryChargeVisuals
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(BatteryVisualLogic), "BatteryOutWarningVisuals")]
    public static class BatteryVisualLogicBatteryOutWarningVisuals
    {
        /// <summary>
        /// The private batteryIsOutWarning field is injected by Harmony. While it is true, a static
        /// out-of-battery marker with a red border is shown.
        /// </summary>
        public static void Postfix(BatteryVisualLogic __instance, bool ___batteryIsOutWarning)
        {
            if (___batteryIsOutWarning)
            {
                __instance.batteryOutVisual.SetActive(true);
                __instance.batteryBorderMain.color = Color.red;
            }
        }
    }

    [HarmonyPatch(typeof(GameDirector), nameof(GameDirector.Start))]
    public static class GameDirectorStart
    {
        public static void Postfix(GameDirector __instance)
        {
            // Only an AudioSource on the director's own object is muted, and only if one exists.
            AudioSource battery = __instance.gameObject.GetComponent<AudioSource>();
            if (battery != null)
            {
                battery.mute = true;
            }
        }
    }

    [HarmonyPatch(typeof(ArenaMessageUI), "ArenaText")]
    public static class ArenaMessageUIArenaText
    {
        /// <summary>
        /// ArenaText is skipped, so the arena message is never shown through it.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(MuseumLaserLogic), nameof(MuseumLaserLogic.SetLightIntensities), new[] { typeof(float) })]
    public static class MuseumLaserLogicSetLightIntensities
    {
        // Both the light intensity setter and the laser visuals of the museum laser are skipped.
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(MuseumLaserLogic), "LaserVisuals")]
    public static class MuseumLaserLogicLaserVisuals
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(MuseumLaserLogic), "StatePoweringUp")]
    public static class MuseumLaserLogicStart
    {
        public static void Postfix(MuseumLaserLogic __instance)
        {
            // Each time the powering-up state runs, every particle system under the laser,
            // inactive ones included, has its emission turned off.
            List<ParticleSystem> particles = __instance.GetComponentsInChildren<ParticleSystem>(true).ToList();
            foreach (ParticleSystem p in particles)
            {
                ParticleSystem.EmissionModule emission = p.emission;
                emission.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(ItemLadder), "FlickerBridge")]
    public static class ItemLadderFlickerBridge
    {
        /// <summary>
        /// FlickerBridge is skipped, so the ladder bridge does not flicker.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(DeathPitSaveEffect), nameof(DeathPitSaveEffect.Start))]
    public static class DeathPitSaveEffectStart
    {
        public static void Postfix(DeathPitSaveEffect __instance)
        {
            // Object.Destroy removes the effect's object at the end of the frame, straight after
            // its Start.
            Object.Destroy(__instance.gameObject);
        }
    }

    [HarmonyPatch(typeof(ItemOrb), "SphereAnimatePieces")]
    public static class ItemOrbSphereAnimatePieces
    {
        /// <summary>
        /// Skipping this method stops the orb's pieces from animating.
        /// </summary>
        public static bool Prefix(ItemOrb __instance)
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(ItemStunBaton), nameof(ItemStunBaton.Start))]
    public static class ItemStunBatonStart
    {
        public static void Postfix(ItemStunBaton __instance)
        {
            // Three named effect children of the baton are deactivated at Start.
            __instance.transform.Find("Particles").gameObject.SetActive(false);
            __instance.transform.Find("Particles Ground Hit").gameObject.SetActive(false);
            __instance.transform.Find("Extra Particles").gameObject.SetActive(false);
        }
    }

    [HarmonyPatch(typeof(Cauldron), nameof(Cauldron.Start))]
    public static class CauldronStart
    {
        /// <summary>
        /// Uses Harmony-injected private fields. The explosion's fire and impact children are
        /// deactivated and the green light is cleared.
        /// </summary>
        public static void Postfix(GameObject ___explosion, Light ___lightGreen)
        {
            ___explosion.transform.Find("Fire").gameObject.SetActive(false);
            ___explosion.transform.Find("Particle Impact").gameObject.SetActive(false);
            ___lightGreen.color = Color.clear;
        }
    }

    [HarmonyPatch(typeof(FlatScreenTV), nameof(FlatScreenTV.LateStart))]
    public static class FlatScreenTVLateStart
    {
        public static void Postfix(ref Transform ___regularPlane)
        {
            // Only the renderer of the private regularPlane transform is disabled. The object
            // stays active.
            ___regularPlane.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    [HarmonyPatch(typeof(EnemyTricycle), nameof(EnemyTricycle.OnSpawn))]
    public static class EnemyTricycleOnSpawn
    {
        public static void Postfix(EnemyTricycle __instance)
        {
            // Searches from the tricycle's parent, including inactive objects.
            List<MeshRenderer> meshRenderers = __instance.transform.parent.GetComponentsInChildren<MeshRenderer>(true).ToList();
            foreach (MeshRenderer meshRenderer in meshRenderers)
            {
                // Reading .material gives this renderer its own material instance. Its name is
                // matched against the substring, and a matching renderer is hidden.
                if (meshRenderer.material.name.Contains("BikeGirl"))
                {
                    meshRenderer.enabled = false;
                }
            }

            // The glitch particle object is switched off, then every particle system under the
            // main mesh object is deactivated.
            __instance.transform.parent.Find("Big Glitch Particles").gameObject.SetActive(false);
            List<ParticleSystem> particles = __instance.transform.parent.Find("Whole mesh CODE Main").GetComponentsInChildren<ParticleSystem>(true).ToList();
            foreach (ParticleSystem particle in particles)
            {
                particle.gameObject.SetActive(false);
            }
        }
    }

    [HarmonyPatch(typeof(EnemyTricycleVisuals), nameof(EnemyTricycleVisuals.ImpulseImpact), new[] { typeof(float) })]
    public static class EnemyTricycleVisualsImpulseImpact
    {
        // The tricycle's impact impulse, body shake and the shake impulses of its wheel and
        // handlebars are all skipped, so its visuals do not shake.
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemyTricycleVisuals), nameof(EnemyTricycleVisuals.ImpulseBodyShake), new[] { typeof(float), typeof(float) })]
    public static class EnemyTricycleVisualsImpulseBodyShake
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemyTricycleVisuals.TricycleWheel), nameof(EnemyTricycleVisuals.TricycleWheel.ApplyShakeImpulse), new[] { typeof(float), typeof(float) })]
    public static class TricycleWheelApplyShakeImpulse
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemyTricycleVisuals.TricycleHandlebars), nameof(EnemyTricycleVisuals.TricycleHandlebars.ApplyShakeImpulse), new[] { typeof(float), typeof(float) })]
    public static class TricycleHandlebarsApplyShakeImpulse
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.Start))]
    public static class EnemyOoglyStart
    {
        public static void Postfix(EnemyOogly __instance)
        {
            // Constant curves over time 0 to 100 fix the intro spotlight at 1 and the outro at 0,
            // so the spotlight no longer ramps in or out.
            __instance.animationCurveSpotlightIntro = AnimationCurve.Constant(0, 100, 1);
            __instance.animationCurveSpotlightOutro = AnimationCurve.Constant(0, 100, 0);
            // Only the first element of each particle list is deactivated. particlesEvilEyes is a
            // single object.
            __instance.particlesSpotlight[0].gameObject.SetActive(false);
            __instance.particlesSpotlight[0].gameObject.SetActive(false);
            __instance.particlesSpotlightEvil[0].gameObject.SetActive(false);
            __instance.particlesTeleportLoop[0].gameObject.SetActive(false);
            __instance.particlesTeleportEnd[0].gameObject.SetActive(false);
            __instance.particlesEvilEyes.gameObject.SetActive(false);
            __instance.particlesHitPlayer[0].gameObject.SetActive(false);
            // Starting value. The state patches below change it to 0 while wrestling and to 1.5
            // when leaving or finding the ceiling.
            __instance.spotlightMaxIntensity = 1f;
            __instance.transform.parent.Find("Visuals/Visuals/Teleport Rotation And Scale/Oogly/Head Look/Eyes/Point Light").gameObject.SetActive(false);

            Material darkGreenMaterial = new Material(Shader.Find("Standard"))
            {
                color = new Color(0f, 0.1f, 0f, 1f)
            };

            Material greenYellowMaterial = new Material(Shader.Find("Standard"))
            {
                color = new Color(0.075f, 0.05f, 0f, 1f)
            };

            MeshRenderer[] meshRenderers = __instance.transform.parent.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer meshRenderer in meshRenderers)
            {
                // Names are compared in lower case. Example: "EyeLeft" starts with "eye" and gets
                // the greenYellow material, "Pupil" matches neither branch and keeps its material,
                // and "Body" gets dark green.
                if (meshRenderer.name.ToLower().StartsWith("eye"))
                {
                    meshRenderer.material = greenYellowMaterial;
                }
                else if (!meshRenderer.name.ToLower().Contains("pupil"))
                {
                    meshRenderer.material = darkGreenMaterial;
                }
            }
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.StateTeleportIn))]
    public static class EnemyOoglyStateTeleportIn
    {
        public static void Postfix(EnemyOogly __instance)
        {
            // The count is checked first, so an empty list is left alone. Only the first entry is
            // deactivated.
            if (__instance.particlesTeleportIn.Count > 0)
            {
                __instance.particlesTeleportIn[0].gameObject.SetActive(false);
            }
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.StateTeleportOut))]
    public static class EnemyOoglyStateTeleportOut
    {
        public static void Postfix(EnemyOogly __instance)
        {
            if (__instance.particlesTeleportOut.Count > 0)
            {
                __instance.particlesTeleportOut[0].gameObject.SetActive(false);
            }
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.StateWrestlePlayer))]
    public static class EnemyOoglyStateWrestlePlayer
    {
        public static void Postfix(EnemyOogly __instance)
        {
            // The spotlight is forced to zero intensity while wrestling a player.
            __instance.spotlightMaxIntensity = 0;
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.StateLeave))]
    public static class EnemyOoglyStateLeave
    {
        public static void Postfix(EnemyOogly __instance)
        {
            // Leaving and finding the ceiling both set the same 1.5 intensity.
            __instance.spotlightMaxIntensity = 1.5f;
        }
    }

    [HarmonyPatch(typeof(EnemyOogly), nameof(EnemyOogly.StateFindCeiling))]
    public static class EnemyOoglyStateFindCeiling
    {
        public static void Postfix(EnemyOogly __instance)
        {
            __instance.spotlightMaxIntensity = 1.5f;
        }
    }
}
