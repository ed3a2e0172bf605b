/*
 * Binds five boolean accessibility settings in the BepInEx config file and, on load, applies
 * Harmony patch classes grouped by those settings. Awake binds every entry before calling Patch,
 * because Patch reads each entry's Value and would hit a null entry otherwise. Patch reads the
 * settings once per call, so a group that was off when it ran stays unpatched until it runs again.
 * Patch classes share state through the static entries, Logger and Instance, and through the
 * public flags on the plugin instance. Several patches are applied under combined conditions and
 * then check the settings again inside their own code.
 */
using BepInEx;
using BepInEx.Configuration;
using BepInEx.Logging;
using EpiVision.Patches;
using HarmonyLib;

namespace EpiVision;

/// <summary>
/// BepInEx reads this attribute to identify the plugin and then creates the component, so Awake
/// runs once at load.
/// </summary>
[BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
public class EpiVision : BaseUnityPlugin {
    /// <summary>
    /// Also used as the Harmony instance id in Patch, so every patch applied here is owned by that
    /// id.
    /// </summary>
    public const string PLUGIN_GUID = "brinodor.EpilepsySafeREPO";
    public const string PLUGIN_NAME = "EpilepsySafeREPO";
    public const string PLUGIN_VERSION = "1.0.0";
    /// <summary>
    /// Set in Awake. The null! initializer only silences nullable warnings, so reading this before
    /// Awake yields null.
    /// </summary>
    public static EpiVision Instance { get; private set; } = null!;
    /// <summary>
    /// Hides the inherited instance Logger with a static one, so static patch classes can log
    /// through EpiVision.Logger once Awake has copied base.Logger into it.
    /// </summary>
    internal new static ManualLogSource Logger { get; private set; } = null!;
    internal static Harmony? Harmony { get; set; }

    /// <summary>
    /// Static so patch classes can read the current values directly. Each is null until its
    /// Config.Bind call in Awake runs.
    /// </summary>
    public static ConfigEntry<bool> PhotosensitivitySetting;
    public static ConfigEntry<bool> MusicogenicSetting;
    public static ConfigEntry<bool> MotionSensitivitySetting;
    public static ConfigEntry<bool> ToggleFlashlightSetting;
    public static ConfigEntry<bool> TurnLightsBackOnSetting;
    public bool turnLightsBackOn = false;
    /// <summary>
    /// Run-time flags on the plugin instance, reached by patch classes through Instance. When
    /// flashlight toggling is on, flashlightOn is reset to false on every player spawn. While it is
    /// false, the local player's spotlight colour is set to clear each time the light turns on.
    /// </summary>
    public bool flashlightOn = false;
    public bool showOvercharge = false;

    /// <summary>
    /// Binds the settings, publishes the logger and instance, then patches, in that order. Every
    /// Bind defaults to true, so a fresh config file turns all five features on. Bind reuses the
    /// stored value when the section and key already exist.
    /// </summary>
    private void Awake() {
        // Section and key together identify the entry in the config file. Renaming either creates
        // a new entry at its default instead of reading the old value.
        PhotosensitivitySetting = Config.Bind(
            "Accessibility",
            "Photosensitivity features",
            true,
            new ConfigDescription("Removes flashing or very bright effects, as well as animations like shaking and spinning")
        );
        MusicogenicSetting = Config.Bind(
            "Accessibility",
            "Musicogenic sensitivity features",
            true,
            new ConfigDescription("Mutes deep, beeping, buzzing, or droning sounds")
        );
        MotionSensitivitySetting = Config.Bind(
            "Accessibility",
            "Motion sensitivity features",
            true,
            new ConfigDescription("Disables effects that swing or spin the camera or change its look speed")
        );
        // Read by the flashlight postfix and the spawn postfix at run time, not only at load,
        // since both are patched under combined conditions.
        ToggleFlashlightSetting = Config.Bind(
            "Accessibility",
            "Toggle flashlight",
            true,
            new ConfigDescription("Allows the player's flashlight to be turned on and off by pressing the F key")
        );
        // Read both at load time by Patch and at level load by LoadingUILevelAnimationStart, which
        // raises the PropLight intensities when it is true.
        TurnLightsBackOnSetting = Config.Bind(
            "Accessibility",
            "Turn lights back on",
            true,
            new ConfigDescription("After the last extraction point turns all the lights off, turn them back on a few seconds later")
        );

        // Instance is assigned before Patch so that patched game methods which read
        // EpiVision.Instance, such as the flashlight postfix reading flashlightOn, do not see the
        // null initializer.
        Logger = base.Logger;
        Instance = this;
        Patch();
    }

    internal static void Patch() {
        // A new Harmony instance keyed by the plugin GUID. Each PatchAll(typeof(...)) below
        // applies only the patch attributes declared on that one class, not every class in the
        // assembly.
        Harmony = new Harmony(PLUGIN_GUID);

        // Largest group, applied only when photosensitivity is on at load. The classes of this
        // group whose code appears here either skip an effect method with a prefix that returns
        // false, or let it run and then hide, reset or recolour objects in a postfix.
        if (PhotosensitivitySetting.Value) {
            // With photosensitivity off and motion sensitivity on, none of the lines in this block
            // run, yet CameraZoomOverrideZoomSet is still patched further down.
            Harmony.PatchAll(typeof(SemiUISpringScale));
            Harmony.PatchAll(typeof(SemiUITextFlashColor));
            Harmony.PatchAll(typeof(MenuSelectionBoxSetTarget));
            Harmony.PatchAll(typeof(PageOpen));
            Harmony.PatchAll(typeof(SemiUISemiUISpringShakeY));
            Harmony.PatchAll(typeof(DataDirectorLoadSettings));
            Harmony.PatchAll(typeof(TutorialDoorStart));
            Harmony.PatchAll(typeof(PlayerAvatarFlashlightFlicker));
            Harmony.PatchAll(typeof(FlashlightControllerFlickerSet));
            Harmony.PatchAll(typeof(RenderTextureMainChangeResolution));
            Harmony.PatchAll(typeof(RenderTextureMainShake));
            Harmony.PatchAll(typeof(RenderTextureMainChangeSize));
            Harmony.PatchAll(typeof(CameraFreezeFreeze));
            Harmony.PatchAll(typeof(CameraGlitchPlayLong));
            Harmony.PatchAll(typeof(CameraGlitchPlayLongHeal));
            Harmony.PatchAll(typeof(CameraGlitchPlayLongHurt));
            Harmony.PatchAll(typeof(CameraGlitchPlayShort));
            Harmony.PatchAll(typeof(CameraGlitchPlayShortHeal));
            Harmony.PatchAll(typeof(CameraGlitchPlayShortHurt));
            Harmony.PatchAll(typeof(CameraGlitchPlayTiny));
            Harmony.PatchAll(typeof(CameraGlitchPlayUpgrade));
            Harmony.PatchAll(typeof(TruckHealerHeal));
            Harmony.PatchAll(typeof(ItemMineStateArming));
            Harmony.PatchAll(typeof(ItemMineAnimateLight));
            Harmony.PatchAll(typeof(ExtractionPointExtractionPointSurplusRPC));
            Harmony.PatchAll(typeof(MenuElementAnimationsUIAniNewInitialPosition));
            Harmony.PatchAll(typeof(MenuElementAnimationsUIAniNudgeX));
            Harmony.PatchAll(typeof(MenuElementAnimationsUIAniNudgeY));
            Harmony.PatchAll(typeof(MenuElementAnimationsUIAniRotate));
            Harmony.PatchAll(typeof(MenuElementAnimationsUIAniScale));
            Harmony.PatchAll(typeof(SemiLaserLaserActive));
            Harmony.PatchAll(typeof(SlowWalkerSparkEffectToggleSparkEffect));

            // Still inside the photosensitivity condition; the blank line only splits the list and
            // does not start a new condition.
            Harmony.PatchAll(typeof(SlowWalkerAttackStart));
            Harmony.PatchAll(typeof(EnemyHunterOnInvestigate));
            Harmony.PatchAll(typeof(EnemySlowMouthAttachedStateSet));
            Harmony.PatchAll(typeof(ObjectInstantiate));
            Harmony.PatchAll(typeof(ItemMineStunOnTriggered));
            Harmony.PatchAll(typeof(ShaderPropertyToID));
            Harmony.PatchAll(typeof(EnemyBangOnSpawn));
            Harmony.PatchAll(typeof(EnemyFloaterOnSpawn));
            Harmony.PatchAll(typeof(PlayerDeathEffectsTrigger));
            Harmony.PatchAll(typeof(AudioLowPassLogicSetup));
            Harmony.PatchAll(typeof(ParticleScriptExplosionSpawn));
            Harmony.PatchAll(typeof(TrapTVTrapActivate));
            Harmony.PatchAll(typeof(LineBetweenTwoPointsDrawLine));
            Harmony.PatchAll(typeof(PlayerHealthMaterialEffectOverride));
            Harmony.PatchAll(typeof(PlayerHealthMaterialEffectOverrideRPC));
            Harmony.PatchAll(typeof(ItemUpgradePlayerUpgrade));
            Harmony.PatchAll(typeof(ValuableWizardTimeGlassSetStateRPC));
            Harmony.PatchAll(typeof(IceSawValuableTrapActivate));
            Harmony.PatchAll(typeof(ClownTrapTrapActivate));
            Harmony.PatchAll(typeof(MusicBoxTrapMusicBoxStart));
            Harmony.PatchAll(typeof(PowerCrystalValuableGlowDim));
            Harmony.PatchAll(typeof(PowerCrystalValuableGlowMed));
            Harmony.PatchAll(typeof(PowerCrystalValuableGlowStrong));
            Harmony.PatchAll(typeof(ScreamDollValuableSetStateRPC));
            Harmony.PatchAll(typeof(ScreamDollValuableSetState));
            Harmony.PatchAll(typeof(IceSawValuableSetStateRPC));
            Harmony.PatchAll(typeof(IceSawValuableSetState));
            Harmony.PatchAll(typeof(TrapRadioRadioTrapActivated));
            Harmony.PatchAll(typeof(BlenderValuableUpdate));
            Harmony.PatchAll(typeof(ChargingStationChargingEffects));
            Harmony.PatchAll(typeof(ChargingStationStart));
            Harmony.PatchAll(typeof(MaterialSetColor));
            Harmony.PatchAll(typeof(ValuableBoomboxStart));
            Harmony.PatchAll(typeof(MenuTextInputStart));
            Harmony.PatchAll(typeof(MenuElementRegionUpdate));
            Harmony.PatchAll(typeof(ValuableObjectDiscover));
            Harmony.PatchAll(typeof(ItemGunMuzzleFlashActivateAllEffects));
            Harmony.PatchAll(typeof(ItemGunBulletActivateAll));
            Harmony.PatchAll(typeof(ItemGunBulletUpdate));
            Harmony.PatchAll(typeof(PhysGrabCartStart));
            Harmony.PatchAll(typeof(ValueScreenGlitchyText));
            Harmony.PatchAll(typeof(ValueScreenDisplayLogic));
            Harmony.PatchAll(typeof(OverchargeRoundBarUIFlashColorLogic));
            Harmony.PatchAll(typeof(OverchargeRoundBarUIUpdate));
            Harmony.PatchAll(typeof(OverchargeRoundBarUIShow));
            Harmony.PatchAll(typeof(PlayerAvatarOverchargeVisualsStart));
            Harmony.PatchAll(typeof(PhysGrabBeamStart));
            Harmony.PatchAll(typeof(GumballValuableInstantiateHypnosisLines));
            Harmony.PatchAll(typeof(GumballValuableOpenEyes));
            Harmony.PatchAll(typeof(ItemCartLaserShootParticles));
            Harmony.PatchAll(typeof(ItemCartCannonShootParticlesPlay));
            Harmony.PatchAll(typeof(TrafficLightValuableIsFlickering));
            Harmony.PatchAll(typeof(TrafficLightValuableRedState));
            Harmony.PatchAll(typeof(ItemCartCannonMainStateActive));
            Harmony.PatchAll(typeof(ItemCartLaserBuildupMeterStart));
            Harmony.PatchAll(typeof(ParticlePrefabExplosionStart));
            Harmony.PatchAll(typeof(SpiralOnScreenFadeIn));
            Harmony.PatchAll(typeof(ItemStunBatonPlayParticles));
            Harmony.PatchAll(typeof(ItemGunLaserStart));
            Harmony.PatchAll(typeof(BatteryBarEffectStart));
            Harmony.PatchAll(typeof(BatteryVisualLogicBatteryVisualBounce));
            Harmony.PatchAll(typeof(BatteryVisualLogicBatteryChargeVisuals));
            Harmony.PatchAll(typeof(BatteryVisualLogicBatteryOutWarningVisuals));
            Harmony.PatchAll(typeof(ArenaMessageUIArenaText));
            Harmony.PatchAll(typeof(FlatScreenTVLateStart));
            Harmony.PatchAll(typeof(MuseumLaserLogicSetLightIntensities));
            Harmony.PatchAll(typeof(MuseumLaserLogicLaserVisuals));
            Harmony.PatchAll(typeof(MuseumLaserLogicStart));
            Harmony.PatchAll(typeof(ItemLadderFlickerBridge));
            Harmony.PatchAll(typeof(DeathPitSaveEffectStart));
            Harmony.PatchAll(typeof(ItemOrbSphereAnimatePieces));
            Harmony.PatchAll(typeof(CauldronStart));
            Harmony.PatchAll(typeof(ItemStunBatonStart));
            Harmony.PatchAll(typeof(EnemyTricycleOnSpawn));
            Harmony.PatchAll(typeof(EnemyTricycleVisualsImpulseImpact));
            Harmony.PatchAll(typeof(EnemyTricycleVisualsImpulseBodyShake));
            Harmony.PatchAll(typeof(TricycleWheelApplyShakeImpulse));
            Harmony.PatchAll(typeof(TricycleHandlebarsApplyShakeImpulse));
            Harmony.PatchAll(typeof(EnemyOoglyStart));
            Harmony.PatchAll(typeof(EnemySpinnyAnimSetSpawn));
            Harmony.PatchAll(typeof(EnemySpinnyAnimTurnLightColor));
            Harmony.PatchAll(typeof(EnemySpinnyAnimLightUpWheel));
            Harmony.PatchAll(typeof(EnemySpinnyAnimTurnOnAllColorsBright));
            Harmony.PatchAll(typeof(EnemySpinnyAnimTurnOnAllColors));
            Harmony.PatchAll(typeof(EnemyHeartHuggerStateSpawn));
            Harmony.PatchAll(typeof(EnemyHeartHuggerVisualStateAggroBreaker));
            Harmony.PatchAll(typeof(EnemyShadowAnimAwake));
            Harmony.PatchAll(typeof(SemiLineStart));
            Harmony.PatchAll(typeof(EnemyOoglyStateTeleportIn));
            Harmony.PatchAll(typeof(EnemyOoglyStateTeleportOut));
            Harmony.PatchAll(typeof(EnemyOoglyStateWrestlePlayer));
            Harmony.PatchAll(typeof(EnemyOoglyStateLeave));
            Harmony.PatchAll(typeof(EnemyOoglyStateFindCeiling));
            Harmony.PatchAll(typeof(JackhammerValuableSetState));
            Harmony.PatchAll(typeof(JackhammerValuableSetStateRPC));
            Harmony.PatchAll(typeof(LevitationSphereStateStart));
            Harmony.PatchAll(typeof(ValuableCameraExplosion));
            Harmony.PatchAll(typeof(ItemHealthPackStart));
            Harmony.PatchAll(typeof(ValuableStarWandAwake));
            Harmony.PatchAll(typeof(ValuableFlashlightImpactFlicker));
            Harmony.PatchAll(typeof(ModuleStart));
            Harmony.PatchAll(typeof(ItemVehicleAwake));
            Harmony.PatchAll(typeof(ItemStaffVoidStart));
            Harmony.PatchAll(typeof(ItemStaffTorqueAwake));
            Harmony.PatchAll(typeof(ItemStaffZeroGravityStart));
            Harmony.PatchAll(typeof(SemiAffectTorqueStart));
            Harmony.PatchAll(typeof(CosmeticWorldObjectBlinkLogic));
            Harmony.PatchAll(typeof(SemiPukeStart));
            Harmony.PatchAll(typeof(SlowProjectileAwake));
            Harmony.PatchAll(typeof(ExtractionHalloweenBeamsSetup));
            Harmony.PatchAll(typeof(ExtractionHalloweenBeamsSummonFlashTick));
            Harmony.PatchAll(typeof(ValuableDesertPopcornStandAwake));
            Harmony.PatchAll(typeof(ValuableDesertEnergyCrystalChunkVisualGlowLogic));
            Harmony.PatchAll(typeof(ValuableDesertEnergyCrystalChunkWiggleCrystalsLogic));
            Harmony.PatchAll(typeof(ValuableDesertEnergyCrystalChunkStart));
            Harmony.PatchAll(typeof(PlayerHealthEyeMaterialOverride));
            Harmony.PatchAll(typeof(SemiAffectZeroGravityStart));
            Harmony.PatchAll(typeof(ValuableDesertExplosiveTowerAwake));
            Harmony.PatchAll(typeof(ParticleDistanceAwake));
            Harmony.PatchAll(typeof(AnimatronicSceneActorAwake));
            Harmony.PatchAll(typeof(EnemySnatcherStart));
            Harmony.PatchAll(typeof(EnemySnatcherDeathParticles));
            Harmony.PatchAll(typeof(EnemySnatcherDeathVisualAwake));
        }

        // Applied only for the lights setting. LoadingUILevelAnimationStart, patched under the
        // catch-all condition below, also sets every PropLight's Light intensity to 4 when this
        // setting is on.
        if (TurnLightsBackOnSetting.Value) {
            Harmony.PatchAll(typeof(ExtractionPointHitCeiling));
            Harmony.PatchAll(typeof(RoundDirectorExtractionCompletedAllCheck));
        }

        // Applied only when motion sensitivity is on at load. The zoom and soft-aim patches that
        // this setting shares with photosensitivity are applied in a combined condition further
        // down instead.
        if (MotionSensitivitySetting.Value) {
            Harmony.PatchAll(typeof(PlayerControllerOverrideLookSpeed));
            Harmony.PatchAll(typeof(EnemyGnomeOnSpawn));
            Harmony.PatchAll(typeof(PostProcessingLensDistortionOverride));
            Harmony.PatchAll(typeof(PostProcessingBloomOverride));
            Harmony.PatchAll(typeof(PostProcessingSaturationOverride));
            Harmony.PatchAll(typeof(PostProcessingContrastOverride));
            Harmony.PatchAll(typeof(PostProcessingResolutionOverride));
            Harmony.PatchAll(typeof(PostProcessingGrainIntensityOverride));
            Harmony.PatchAll(typeof(PhysGrabberOverrideAimTransform));
            Harmony.PatchAll(typeof(CameraPositionOverridePosition));
            Harmony.PatchAll(typeof(CameraAimAimTargetSet));
            Harmony.PatchAll(typeof(CrystalBallValuableStateActive));
        }

        // Applied only when musicogenic sensitivity is on. LevelGeneratorPlayerSpawn adds to this
        // at spawn time by disabling every AudioSource under each Fireplace.
        if (MusicogenicSetting.Value) {
            Harmony.PatchAll(typeof(AudioSourcePatch));
            Harmony.PatchAll(typeof(GameDirectorStart));
            Harmony.PatchAll(typeof(PhysGrabObjectGrabStarted));
            Harmony.PatchAll(typeof(StartRoomStart));
            Harmony.PatchAll(typeof(ItemStaffVoidStateCharging));
            Harmony.PatchAll(typeof(ItemStaffTorqueStateCharging));
            Harmony.PatchAll(typeof(ItemStaffZeroGravityStateCharging));
            Harmony.PatchAll(typeof(ItemStaffVoidLightningSFX));
            Harmony.PatchAll(typeof(ItemStaffTorqueLightningSFX));
            Harmony.PatchAll(typeof(ItemStaffZeroGravityLightningSFX));
            Harmony.PatchAll(typeof(ExtractionHalloweenAudioUpdate));
            Harmony.PatchAll(typeof(ValuableDesertZeroGravCrystalStart));
            Harmony.PatchAll(typeof(ValuablePropSwitchSetup));
        }

        // GameDirectorUpdate is the only class patched for this setting alone. The flashlight
        // colour patch and the spawn-time reset of flashlightOn come from the shared conditions
        // below.
        if (ToggleFlashlightSetting.Value) {
            Harmony.PatchAll(typeof(GameDirectorUpdate));
        }

        // Patched under one OR condition instead of in both blocks, so it is applied once even
        // when both settings are on. Because it is then active whenever either setting is, its
        // postfix re-checks each setting before acting.
        if (PhotosensitivitySetting.Value || ToggleFlashlightSetting.Value) {
            Harmony.PatchAll(typeof(FlashlightControllerLightOn));
        }

        // Same single-application pattern for the two camera patches shared by photosensitivity
        // and motion sensitivity.
        if (PhotosensitivitySetting.Value || MotionSensitivitySetting.Value) {
            Harmony.PatchAll(typeof(CameraZoomOverrideZoomSet));
            Harmony.PatchAll(typeof(CameraAimAimTargetSoftSet));
        }

        // ExtractionPointButtonPress serves both photosensitivity and musicogenic sensitivity, so
        // it is patched once when either is on.
        if (PhotosensitivitySetting.Value || MusicogenicSetting.Value) {
            Harmony.PatchAll(typeof(ExtractionPointButtonPress));
        }

        // These two postfixes hold work for several settings and branch on each setting inside, so
        // they are patched when any of the five is on. With all five off, no class is patched and
        // the Harmony instance holds no patches.
        if (PhotosensitivitySetting.Value || ToggleFlashlightSetting.Value || MotionSensitivitySetting.Value
            || MusicogenicSetting.Value || TurnLightsBackOnSetting.Value) {
            Harmony.PatchAll(typeof(LoadingUILevelAnimationStart));
            Harmony.PatchAll(typeof(LevelGeneratorPlayerSpawn));
        }
    }
}
