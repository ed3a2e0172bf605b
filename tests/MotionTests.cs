/*
 * Checks the motion-sensitivity patches: camera, aim, zoom and post-processing override calls are
 * skipped, and gnome colliders are widened. Photosensitivity is turned off, so these effects have
 * to come from the settings that are still on.
 */
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class MotionTests
{
    [Fact]
    public void CameraOverridesAreSkippedAndGnomesWidened()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false");
        EnemyGnome gnome = Plugin.Add<EnemyGnome>(null, "Enemy - Gnome/Controller");
        // This collider sits in an inactive "Hidden" object under the gnome's root. It must still
        // be widened to radius 2 when OnSpawn runs.
        CapsuleCollider hidden = Plugin.Add<CapsuleCollider>(gnome.transform.parent, "Hidden/Collider");
        hidden.transform.parent.gameObject.SetActive(false);

        gnome.OnSpawn();

        Assert.Equal(2f, hidden.radius);
        Plugin.AssertSkipped(typeof(PlayerController), "OverrideLookSpeed");
        Plugin.AssertSkipped(typeof(CameraAim), "AimTargetSet", "AimTargetSoftSet");
        Plugin.AssertSkipped(typeof(CameraPosition), "OverridePosition");
        Plugin.AssertSkipped(typeof(CameraZoom), "OverrideZoomSet");
        Plugin.AssertSkipped(typeof(PhysGrabber), "OverrideAimTransform");
        Plugin.AssertSkipped(typeof(PostProcessing), "LensDistortionOverride", "BloomOverride", "SaturationOverride", "ContrastOverride", "ResolutionOverride", "GrainIntensityOverride");
        Plugin.AssertSkipped(typeof(CrystalBallValuable), "StateActive");
    }

    [Fact]
    public void WithMotionAndPhotosensitivityOffZoomOverridesRun()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false", "Motion sensitivity features = false");

        // With both motion and photosensitivity off, no prefix is attached to
        // CameraZoom.OverrideZoomSet, so the original runs.
        Assert.Null(Plugin.Prefix(typeof(CameraZoom), "OverrideZoomSet", null));
    }
}
