/*
 * Harmony patches that strip visual and audio effects from the game's enemies, items, valuables,
 * level modules, post-processing and camera control. Each patch either skips its target method
 * outright, or runs beside it to deactivate child objects, turn off particle emission, disable or
 * darken lights, or mute audio. A Prefix returning false stops Harmony from running the original
 * method. A void Prefix makes its changes first and then lets the original run, while a Postfix
 * acts on state the original has just built. The patch classes share no state and need no call
 * order among themselves, but most lookups use hard-coded child names and paths.
 */
using BepInEx;
using HarmonyLib;
using Photon.Pun;
using System;
using System.Linq;
using System.Security.Policy;
using UnityEngine;

namespace EpiVision.Patches
{
    /// <summary>
    /// Attached after EnemySpinnyAnim.SetSpawn, so the cleanup is applied again on each spawn
    /// rather than once per object.
    /// </summary>
    [HarmonyPatch(typeof(EnemySpinnyAnim), "SetSpawn")]
    public static class EnemySpinnyAnimSetSpawn
    {
        public static void Postfix(EnemySpinnyAnim __instance)
        {
            // The same five child names are looked up under each of six particle containers, and
            // every Find result is used without a null check, so each child must exist.
            // SetActive(false) hides the child and everything beneath it, while the container
            // itself stays active.
            __instance.healParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.healParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.healParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.healParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.healParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.hurtParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.hurtParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.hurtParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.hurtParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.hurtParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.interruptParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.interruptParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.interruptParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.interruptParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.interruptParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.moneyPrizeParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.moneyPrizeParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.moneyPrizeParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.moneyPrizeParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.moneyPrizeParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.fullHealParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.fullHealParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.fullHealParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.fullHealParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.fullHealParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.deathParticle.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.deathParticle.transform.Find("Poppy Gleam").gameObject.SetActive(false);
            __instance.deathParticle.transform.Find("Smoke Gleam").gameObject.SetActive(false);
            __instance.deathParticle.transform.Find("Particles Gas Swirls").gameObject.SetActive(false);
            __instance.deathParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            // These two are deactivated as whole objects rather than by selected children.
            __instance.lightningParticle.gameObject.SetActive(false);
            __instance.lockInParticles.gameObject.SetActive(false);
            // Only these two named children of the smoke container are deactivated; its other
            // children are left as they are.
            __instance.fullHealSmokeParticle.transform.Find("Particles Gas Spit Lines").gameObject.SetActive(false);
            __instance.fullHealSmokeParticle.transform.Find("Locked in sparkle particles (1)").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The Type array picks the TurnLightColor overload that takes a single Color; any other
    /// overload with that name stays unpatched.
    /// </summary>
    [HarmonyPatch(typeof(EnemySpinnyAnim), "TurnLightColor", new Type[] { typeof(Color) })]
    public static class EnemySpinnyAnimTurnLightColor
    {
        // Returning false tells Harmony to skip the original method, so the call returns without
        // doing anything. Every bool Prefix in this document that returns false works the same
        // way.
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(EnemySpinnyAnim), "LightUpWheel")]
    public static class EnemySpinnyAnimLightUpWheel
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(EnemySpinnyAnim), "TurnOnAllColorsBright")]
    public static class EnemySpinnyAnimTurnOnAllColorsBright
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    /// <summary>
    /// This is the last of four skipped EnemySpinnyAnim methods; together with TurnLightColor,
    /// LightUpWheel and TurnOnAllColorsBright, none of these four entry points has any effect.
    /// </summary>
    [HarmonyPatch(typeof(EnemySpinnyAnim), "TurnOnAllColors")]
    public static class EnemySpinnyAnimTurnOnAllColors
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemyHeartHugger), "StateSpawn")]
    public static class EnemyHeartHuggerStateSpawn
    {
        /// <summary>
        /// Runs after the spawn state method. Deactivating the objects, rather than only stopping
        /// emission, also hides any particles that are already alive.
        /// </summary>
        public static void Postfix(EnemyHeartHugger __instance)
        {
            __instance.gasParticles.gameObject.SetActive(false);
            __instance.particlesShatteredDream.gameObject.SetActive(false);
        }
    }
    [HarmonyPatch(typeof(EnemyHeartHugger), "VisualStateAggroBreaker")]
    public static class EnemyHeartHuggerVisualStateAggroBreaker
    {
        /// <summary>
        /// Only this visual method is blocked on every call; EnemyHeartHugger's other state methods
        /// run normally.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(EnemyShadowAnim), "Awake")]
    public static class EnemyShadowAnimAwake
    {
        /// <summary>
        /// Only the 'Light Particle' child of the slap effect is hidden, while the shockwave
        /// particles are deactivated whole.
        /// </summary>
        public static void Postfix(EnemyShadowAnim __instance)
        {
            __instance.slapParticles.transform.Find("Light Particle").gameObject.SetActive(false);
            __instance.shockwaveParticles.gameObject.SetActive(false);
        }
    }
    [HarmonyPatch(typeof(SemiLine), "Start")]
    public static class SemiLineStart
    {
        /// <summary>
        /// A void Prefix cannot cancel Start: the object is deactivated first, and then the
        /// original Start body still runs for this call on the now-inactive object.
        /// </summary>
        public static void Prefix(SemiLine __instance)
        {
            __instance.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// This targets the networked overload with a PhotonMessageInfo argument; the next patch covers
    /// the single-argument SetState, so a state arriving through either entry point is overwritten.
    /// </summary>
    [HarmonyPatch(typeof(JackhammerValuable), "SetStateRPC", new Type[] { typeof(JackhammerValuable.States), typeof(PhotonMessageInfo) })]
    public static class JackhammerValuableSetStateRPC
    {
        // Because state is passed by ref, assigning it here replaces the argument the original
        // receives. A call that asks for any other state proceeds exactly as if Idle had been
        // requested.
        public static void Prefix(ref JackhammerValuable.States state)
        {
            state = JackhammerValuable.States.Idle;
        }
    }
    [HarmonyPatch(typeof(JackhammerValuable), "SetState", new Type[] { typeof(JackhammerValuable.States) })]
    public static class JackhammerValuableSetState
    {
        // Same rewrite as in the RPC patch. The two patches cover both entry points, so the state
        // reaching the original is Idle whichever path is taken.
        public static void Prefix(ref JackhammerValuable.States state)
        {
            state = JackhammerValuable.States.Idle;
        }
    }

    [HarmonyPatch(typeof(LevitationSphere), "StateStart")]
    public static class LevitationSphereStateStart
    {
        public static void Postfix(LevitationSphere __instance)
        {
            // Disables the levitation ball box rendering
            foreach (var renderer in __instance.GetComponentsInChildren<MeshRenderer>())
            {
                // GetComponentsInChildren is called without includeInactive, so renderers on
                // children that are inactive when StateStart runs are not found and stay enabled.
                // Disabling a renderer only stops drawing; colliders and scripts on those objects
                // keep working.
                renderer.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(ItemHealthPack), "Start")]
    public static class ItemHealthPackStart
    {
        public static void Postfix(ItemHealthPack __instance)
        {
            // Each entry of rejectParticles has its emission turned off. The systems stay active
            // but emit no new particles.
            foreach (var particle in __instance.rejectParticles)
            {
                // emission returns a struct handle onto the particle system. It has to be held in
                // a local before its enabled flag can be assigned, and that write goes through to
                // the system itself.
                var e = particle.emission;
                e.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(ValuableStarWand), "Awake")]
    public static class ValuableStarWandAwake
    {
        public static void Postfix(ValuableStarWand __instance)
        {
            // Passing true includes inactive children, so systems activated later are covered too.
            // The particle search is limited to the particle object, while the light search below
            // covers the whole wand.
            foreach (var particle in __instance.particle.GetComponentsInChildren<ParticleSystem>(true))
            {
                var e = particle.emission;
                e.enabled = false;
            }
            foreach (var light in __instance.GetComponentsInChildren<Light>(true))
            {
                // Disabling the Light component leaves its GameObject and any other components on
                // it running.
                light.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(ValuableFlashlight), "ImpactFlicker")]
    public static class ValuableFlashlightImpactFlicker
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    /// <summary>
    /// Each PostProcessing patch matches its target by the full parameter list, so only that exact
    /// signature is blocked. Calls to the lens distortion, bloom, saturation, contrast, resolution
    /// and grain overrides then change nothing.
    /// </summary>
    [HarmonyPatch(typeof(PostProcessing), "LensDistortionOverride", new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject) })]
    public static class PostProcessingLensDistortionOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(PostProcessing), "BloomOverride", new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject), typeof(int) })]
    public static class PostProcessingBloomOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(PostProcessing), "SaturationOverride", new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject), typeof(int) })]
    public static class PostProcessingSaturationOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(PostProcessing), "ContrastOverride", new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject), typeof(int) })]
    public static class PostProcessingContrastOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    /// <summary>
    /// Only the overload that takes two floats is matched here.
    /// </summary>
    [HarmonyPatch(typeof(PostProcessing), "ResolutionOverride", new Type[] { typeof(float), typeof(float) })]
    public static class PostProcessingResolutionOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(PostProcessing), "GrainIntensityOverride", new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(GameObject) })]
    public static class PostProcessingGrainIntensityOverride
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    /// <summary>
    /// This patch and the next two skip PhysGrabber.OverrideAimTransform,
    /// CameraPosition.OverridePosition and CameraAim.AimTargetSet. Calls from other code that would
    /// take over aim or camera placement through these methods have no effect.
    /// </summary>
    [HarmonyPatch(typeof(PhysGrabber), "OverrideAimTransform", new Type[] { typeof(UnityEngine.Transform), typeof(float) })]
    public static class PhysGrabberOverrideAimTransform
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(CameraPosition), "OverridePosition", new Type[] { typeof(UnityEngine.Vector3), typeof(float) })]
    public static class CameraPositionOverridePosition
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(CameraAim), "AimTargetSet", new Type[] { typeof(UnityEngine.Vector3), typeof(float), typeof(float), typeof(GameObject), typeof(int) })]
    public static class CameraAimAimTargetSet
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(CrystalBallValuable), "StateActive")]
    public static class CrystalBallValuableStateActive
    {
        /// <summary>
        /// The instance parameter is accepted, but the method returns false every time, so
        /// StateActive is skipped for every crystal ball.
        /// </summary>
        public static bool Prefix(CrystalBallValuable __instance)
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(Module), "Start")]
    public static class ModuleStart
    {
        public static void Postfix(Module __instance)
        {
            // string.Contains is case-sensitive and matches anywhere in the name. A module named,
            // for example, 'Module - Middle Stands (1)' qualifies, while names matching none of
            // the three substrings are left alone.
            if (__instance.name.Contains("Middle Stands")
                || __instance.name.Contains("Center Extract")
                || __instance.name.Contains("Corner Stands"))
            {
                // Transform.Find without a slash searches only direct children, so a LIGHTS object
                // nested deeper is not found.
                var light = __instance.transform.Find("LIGHTS");
                // A module of these kinds that has no direct LIGHTS child is passed over without
                // change.
                if (light != null)
                {
                    light.gameObject.SetActive(false);
                }
            }
        }
    }
    [HarmonyPatch(typeof(ItemVehicle), "Awake")]
    public static class ItemVehicleAwake
    {
        public static void Postfix(ItemVehicle __instance)
        {
            // The first thrust object serves as the check. When it is missing nothing is changed;
            // when it exists, the two other paths are used unchecked, so they must also exist.
            var thrust = __instance.gameObject.transform.Find("Mesh/Thrust Scale");
            if (thrust != null)
            {
                thrust.gameObject.SetActive(false);
                __instance.gameObject.transform.Find("Mesh/Thrust Scale (2)").gameObject.SetActive(false);
                __instance.gameObject.transform.Find("Mesh/Steering/Thrust Scale (1)").gameObject.SetActive(false);
            }
        }
    }
    [HarmonyPatch(typeof(ItemStaffVoid), "Start")]
    public static class ItemStaffVoidStart
    {
        public static void Postfix(ItemStaffVoid __instance)
        {
            ////staff stuff

            var smallLamp = __instance.transform.Find("Light - Small Lamp");
            // Every lookup in this method is used without a null check, so each named child or
            // path must exist under its parent when Start runs.
            smallLamp.gameObject.SetActive(false);

            var denyparticle = __instance.transform.Find("Deny Particles");
            denyparticle.gameObject.SetActive(false);

            var LoadedParticles = __instance.transform.Find("Loaded Particles");
            LoadedParticles.gameObject.SetActive(false);

            var chargeUpParticles = __instance.transform.Find("Charge Up Particles");
            chargeUpParticles.gameObject.SetActive(false);

            var particlein = __instance.transform.Find("Particles Wave (1)");
            particlein.gameObject.SetActive(false);

            ////staff projectile

            var pw = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Particle Wave");
            // These lookups go through projectilePrefab.Prefab rather than the staff's own
            // transform, so they change the object referenced there. Repeating this on each Start
            // changes nothing further, because SetActive(false) on an inactive object leaves it as
            // it is.
            pw.gameObject.SetActive(false);

            var light = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Light - Small Lamp");
            light.gameObject.SetActive(false);

            ////on-hit prefab

            var suckLoop = __instance.prefabToInstantiateOnHit.Prefab.gameObject.transform.Find("Buildup/Suck Particles Loop");
            // Paths containing a slash walk down the hierarchy, here from the on-hit object into
            // its 'Buildup' child.
            suckLoop.gameObject.SetActive(false);

            var suckLoop2 = __instance.prefabToInstantiateOnHit.Prefab.gameObject.transform.Find("Buildup/Suck Particles Loop 2");
            suckLoop2.gameObject.SetActive(false);

            var suck = __instance.prefabToInstantiateOnHit.Prefab.gameObject.transform.Find("Buildup/Suck Particles");
            suck.gameObject.SetActive(false);

            var suckBuildup = __instance.prefabToInstantiateOnHit.Prefab.gameObject.transform.Find("Buildup/Suck Particles Buildup");
            suckBuildup.gameObject.SetActive(false);

            var shockwave = __instance.prefabToInstantiateOnHit.Prefab.gameObject.transform.Find("Buildup/Particle Shockwave");
            shockwave.gameObject.SetActive(false);

            ////staff owner

            var Particles = __instance.transform.Find("Particles");
            // Deactivating 'Particles' also hides every child beneath it.
            Particles.gameObject.SetActive(false);
        }
    }
    [HarmonyPatch(typeof(ItemStaffVoid), "StateCharging")]
    public static class ItemStaffVoidStateCharging
    {
        public static void Postfix(ItemStaffVoid __instance)
        {
            // Muting silences these sources without stopping them, so their playback state is
            // unaffected. Because this runs after every StateCharging call, the mute is applied
            // again even if something unmutes a source in between.
            __instance.choir01Sound.Source.mute = true;
            __instance.choir02Sound.Source.mute = true;
            __instance.loadedHighSoundLoop.Source.mute = true;
        }
    }
    [HarmonyPatch(typeof(ItemStaffVoid), "LightningSFX")]
    public static class ItemStaffVoidLightningSFX
    {
        /// <summary>
        /// Skipped on every call, matching the same patch on the other two staff types below.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(ItemStaffTorque), "Awake")]
    public static class ItemStaffTorqueAwake
    {
        public static void Postfix(ItemStaffTorque __instance)
        {
            ////staff

            var denyparticle = __instance.transform.Find("Deny Particles");
            // Unlike the void staff, this runs after Awake. It ends by disabling every Light under
            // the staff, including lights on inactive children.
            denyparticle.gameObject.SetActive(false);

            var LoadedParticles = __instance.transform.Find("Loaded Particles");
            LoadedParticles.gameObject.SetActive(false);

            var chargeUpParticles = __instance.transform.Find("Charge Up Particles");
            chargeUpParticles.gameObject.SetActive(false);

            ////projectile

            var pw = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Particle Wave");
            pw.gameObject.SetActive(false);

            var light = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Light - Small Lamp");
            light.gameObject.SetActive(false);

            //// LIGHTS

            foreach (var light2 in __instance.GetComponentsInChildren<Light>(true).ToList())
            {
                // Only the Light component is disabled, so other components on the same object
                // keep running.
                light2.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(ItemStaffTorque), "StateCharging")]
    public static class ItemStaffTorqueStateCharging
    {
        public static void Postfix(ItemStaffTorque __instance)
        {
            __instance.choir01Sound.Source.mute = true;
            __instance.choir02Sound.Source.mute = true;
            __instance.loadedHighSoundLoop.Source.mute = true;
        }
    }
    [HarmonyPatch(typeof(ItemStaffTorque), "LightningSFX")]
    public static class ItemStaffTorqueLightningSFX
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(ItemStaffZeroGravity), "Start")]
    public static class ItemStaffZeroGravityStart
    {
        public static void Postfix(ItemStaffZeroGravity __instance)
        {
            var denyparticle = __instance.transform.Find("Deny Particles");
            denyparticle.gameObject.SetActive(false);

            var chargeUpParticles = __instance.transform.Find("Charge Up Particles");
            chargeUpParticles.gameObject.SetActive(false);

            // The lookup goes down to 'Particles Gas Spit Lines' and then back up to its parent,
            // so the whole 'Particles' group is deactivated. That child must exist for the lookup
            // to yield a transform.
            var wiggleparticle = __instance.transform.Find("Particles/Particles Gas Spit Lines").transform.parent;
            wiggleparticle.gameObject.SetActive(false);

            // The wings mesh is hidden by deactivating its object, which removes it from view on
            // this staff.
            var wings = __instance.transform.Find("Visuals/Meshes/Wings");
            wings.gameObject.SetActive(false);

            var pw = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Particle Wave");
            pw.gameObject.SetActive(false);

            var light = __instance.projectilePrefab.Prefab.gameObject.transform.Find("Light - Small Lamp");
            light.gameObject.SetActive(false);

            foreach (var light2 in __instance.GetComponentsInChildren<Light>(true).ToList())
            {
                // As on the torque staff, lights on inactive children are included and disabled
                // too.
                light2.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(ItemStaffZeroGravity), "StateCharging")]
    public static class ItemStaffZeroGravityStateCharging
    {
        public static void Postfix(ItemStaffZeroGravity __instance)
        {
            //// zero grav audio

            __instance.choir01Sound.Source.mute = true;
            // These are the same three sources as on the other staffs, muted after each
            // StateCharging call.
            __instance.choir02Sound.Source.mute = true;
            __instance.loadedHighSoundLoop.Source.mute = true;
        }
    }
    [HarmonyPatch(typeof(ItemStaffZeroGravity), "LightningSFX")]
    public static class ItemStaffZeroGravityLightningSFX
    {
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(SemiAffectTorque), "Start")]
    public static class SemiAffectTorqueStart
    {
        public static void Postfix(SemiAffectTorque __instance)
        {
            //// removes electricity from corrupted valuable 

            var particles = __instance.transform.gameObject.GetComponent<ParticleSystem>();
            // GetComponent looks only on the SemiAffectTorque object itself, so a particle system
            // on a child would not be found. Emission stops, but the system stays active.
            var e = particles.emission;
            e.enabled = false;
        }
    }
    [HarmonyPatch(typeof(CosmeticWorldObject), "BlinkLogic")]
    public static class CosmeticWorldObjectBlinkLogic
    {
        public static bool Prefix()
        {
            return false; // do NOT blink
        }
    }

    [HarmonyPatch(typeof(SlowProjectile), "Awake")]
    public static class SlowProjectileAwake
    {
        public static void Prefix(SlowProjectile __instance)
        {
            // As a Prefix, this runs before SlowProjectile's own Awake, so emission and lights are
            // already off when that Awake executes. Inactive children are included.
            foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true))
            {
                var e = particle.emission;
                e.enabled = false;
            }

            foreach (var light in __instance.GetComponentsInChildren<Light>(true))
            {
                light.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(ExtractionHalloweenBeams), "Setup")]
    public static class ExtractionHalloweenBeamsSetup
    {
        public static void Prefix(ExtractionHalloweenBeams __instance)
        {
            // Texture.mipMapBias shifts which mip level is sampled, and a large positive bias
            // pushes sampling toward the smallest mip available. The bias is set on the texture
            // object itself and is applied before Setup runs.
            __instance.beamMaterial.mainTexture.mipMapBias = 999f;
        }
    }
    [HarmonyPatch(typeof(ExtractionHalloweenBeams), "SummonFlashTick")]
    public static class ExtractionHalloweenBeamsSummonFlashTick
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(ExtractionHalloweenAudio), "Update")]
    public static class ExtractionHalloweenAudioUpdate
    {
        public static void Prefix(ExtractionHalloweenAudio __instance)
        {
            // The first Update still runs after this Prefix, because a void Prefix does not cancel
            // the call. After that, Unity stops calling Update on the disabled behaviour.
            __instance.enabled = false;
        }
    }

    [HarmonyPatch(typeof(ValuableDesertPopcornStand), "Awake")]
    public static class ValuableDesertPopcornStandAwake
    {
        public static void Prefix(ValuableDesertPopcornStand __instance)
        {
            //// no lights for desert pinata

            foreach (var light in __instance.GetComponentsInChildren<Light>(true).ToList())
            {
                // Color.clear has zero RGB, so these lights stay enabled but add no light unless
                // something assigns them a colour later. This Prefix runs before the stand's own
                // Awake.
                light.color = Color.clear;
            }
        }
    }

    [HarmonyPatch(typeof(ValuableDesertEnergyCrystalChunk), "VisualGlowLogic")]
    public static class ValuableDesertEnergyCrystalChunkVisualGlowLogic
    {
        /// <summary>
        /// Both crystal-chunk logic methods are skipped outright, and the Start patch below then
        /// turns off particle emission.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(ValuableDesertEnergyCrystalChunk), "WiggleCrystalsLogic")]
    public static class ValuableDesertEnergyCrystalChunkWiggleCrystalsLogic
    {
        public static bool Prefix()
        {
            return false;
        }
    }
    [HarmonyPatch(typeof(ValuableDesertEnergyCrystalChunk), "Start")]
    public static class ValuableDesertEnergyCrystalChunkStart
    {
        public static void Postfix(ValuableDesertEnergyCrystalChunk __instance)
        {
            //// no electricity for desert crystal chunk

            foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
            {
                // Emission is turned off for every system on the chunk and its children, including
                // inactive ones; the systems themselves stay active.
                var e = particle.emission;
                e.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(SemiAffectZeroGravity), "Start")]
    public static class SemiAffectZeroGravityStart
    {
        /// <summary>
        /// Runs before Start, and the Glitter child must exist directly under the object.
        /// </summary>
        public static void Prefix(SemiAffectZeroGravity __instance)
        {
            //// no glitter for zero grav float

            __instance.transform.Find("Glitter").gameObject.SetActive(false);
        }
    }
    [HarmonyPatch(typeof(ValuableDesertZeroGravCrystal), "Start")]
    public static class ValuableDesertZeroGravCrystalStart
    {
        public static void Postfix(ValuableDesertZeroGravCrystal __instance)
        {
            //// zero grav crystal audio

            foreach (var audio in __instance.GetComponentsInChildren<AudioSource>(true).ToList())
            {
                // A disabled AudioSource produces no sound. Every source under the crystal,
                // including those on inactive children, is disabled after its Start.
                audio.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(PlayerHealth), "EyeMaterialOverride", new Type[] { typeof(PlayerHealth.EyeOverrideState), typeof(float), typeof(int) })]
    public static class PlayerHealthEyeMaterialOverride
    {
        public static bool Prefix()
        {
            // Skipping this method means calls asking for an eye material override on PlayerHealth
            // leave the eyes unchanged.
            return false;
        }
    }
    [HarmonyPatch(typeof(ValuableDesertExplosiveTower), "Awake")
    ]
    public static class ValuableDesertExplosiveTowerAwake
    {
        public static void Postfix(ValuableDesertExplosiveTower __instance)
        {
            //// no electricity for dried out desert artefact

            foreach (var particle in __instance.GetComponentsInChildren<ParticleSystem>(true).ToList())
            {
                // This is the same emission shutdown as for the crystal chunk, applied here after
                // Awake.
                var e = particle.emission;
                e.enabled = false;
            }
        }
    }

    [HarmonyPatch(typeof(ParticleDistance), "Awake")]
    public static class ParticleDistanceAwake
    {
        public static void Prefix(ParticleDistance __instance)
        {
            // Matching is by object name, case-sensitive and anywhere in the name, so
            // 'Electricity' matches and 'electricity' does not. Other ParticleDistance objects
            // keep emitting.
            if (__instance.name.Contains("Electricity"))
            {
                // The particle system is expected on the same object as the ParticleDistance
                // component.
                var particles = __instance.GetComponent<ParticleSystem>();
                var e = particles.emission;
                e.enabled = false;
            }
        }
    }
    [HarmonyPatch(typeof(AnimatronicSceneActor), "ParticleImpulse")]
    public static class AnimatronicSceneActorAwake
    {
        /// <summary>
        /// Targets AnimatronicSceneActor.ParticleImpulse and skips it on every call.
        /// </summary>
        public static bool Prefix()
        {
            return false;
        }
    }

    [HarmonyPatch(typeof(EnemySnatcher), "DeathParticles")]
    public static class EnemySnatcherDeathParticles
    {
        public static bool Prefix()
        {
            // DeathParticles is skipped, and the Start patch below also turns off emission for the
            // snatcher's particle systems.
            return false;
        }
    }
    [HarmonyPatch(typeof(EnemySnatcher), "Start")]
    public static class EnemySnatcherStart
    {
        public static void Postfix(EnemySnatcher __instance)
        {
            // The search starts at the snatcher's parent, so it covers every particle system under
            // that parent, not only those under the snatcher's own transform.
            foreach (var particle in __instance.transform.parent.GetComponentsInChildren<ParticleSystem>(true).ToList())
            {
                var e = particle.emission;
                e.enabled = false;
            }

            // The three diamond parts are deactivated by name while the diamond object itself
            // stays active. Each chained Find step must find its child.
            var tp = __instance.transform.parent.Find("Visuals").Find("Snatcher Teleport Diamond");
            tp.Find("Core").gameObject.SetActive(false);
            tp.Find("Shell A").gameObject.SetActive(false);
            tp.Find("Shell B").gameObject.SetActive(false);
        }
    }
    [HarmonyPatch(typeof(EnemySnatcherDeathVisual), "Awake")
    ]
    public static class EnemySnatcherDeathVisualAwake
    {
        public static void Prefix(EnemySnatcherDeathVisual __instance)
        {
            // removes the impact portal when successfully killing the beast
            if (__instance.transform.name.Contains("Impact"))
            {
                // This happens in a Prefix, before this object's own Awake runs. Objects whose
                // name lacks 'Impact' are left untouched.
                __instance.gameObject.SetActive(false);
            }
        }
    }
}
