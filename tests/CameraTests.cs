/*
 * Checks that camera and screen effects are calmed once level loading, player spawn and the
 * tutorial door's Start have run. Post-processing objects, the map's dirt camera, crouch noise,
 * grab beam colours, the tutorial video and door glitches are switched off or toned down, and a
 * set of camera, render and player methods are expected to be skipped. LevelScene builds the
 * shared level objects for the first two tests. The motion-only test shows that with
 * photosensitivity and musicogenic features false, only the overlay post effect goes while the
 * dirt camera still stops updating. The last test pins down how Shader.PropertyToID numbers
 * properties.
 */
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class CameraTests
{
    /// <summary>
    /// Full root-to-leaf paths, so GameObject.Find can walk them from a scene root; Plugin.Make
    /// builds each one as a chain of objects.
    /// </summary>
    private static readonly string[] PostEffects =
    [
        "Game Director/Post Processing/Post Processing Overlay",
        "Game Director/Post Processing/Post Processing Main",
        "UI/HUD/HUD Canvas/HUD/Menu Selection Outline/Menu Selection Box/RawImage",
        "UI/HUD/HUD Canvas/Render Texture Video"
    ];

    private static CameraUpdate LevelScene()
    {
        foreach (string path in PostEffects)
        {
            Plugin.Make(null, path);
        }
        Plugin.Make(null, "Level Generator/Level");
        Map.Instance = Plugin.Add<Map>(null, "Map");
        // The dirt camera sits under Map/Active, which is then deactivated. Its rate of 30 must
        // become 0, and Active must still be off afterwards.
        CameraUpdate dirtCamera = Plugin.Add<CameraUpdate>(Map.Instance, "Active/Player/Dirt Finder Map Camera");
        dirtCamera.updateRate = 30f;
        Map.Instance.transform.Find("Active").gameObject.SetActive(false);
        return dirtCamera;
    }

    [Fact]
    public void CameraAndScreenEffectsAreCalmed()
    {
        using Plugin plugin = new Plugin();
        CameraUpdate dirtCamera = LevelScene();
        LoadingUI loadingUI = Plugin.Add<LoadingUI>(null, "Loading UI");
        // The objects are looked up before any call is made, because GameObject.Find follows only
        // active objects and could no longer reach them once they are switched off.
        GameObject[] postEffects = System.Array.ConvertAll(PostEffects, GameObject.Find);
        CameraCrouchNoise crouchNoise = Plugin.Add<CameraCrouchNoise>(null, "Player/Crouch Noise");
        // The crouch noise object is inactive beforehand, but its component must still end up
        // disabled.
        crouchNoise.gameObject.SetActive(false);
        PhysGrabBeam beam = Plugin.Add<PhysGrabBeam>(null, "Player/Grab Beam");
        // Both lines start out magenta at one end. Afterwards the main line is white at alpha 0.1
        // at both ends, and the overcharge line's end is fully clear.
        beam.gameObject.AddComponent<LineRenderer>().startColor = new Color(1f, 0f, 1f);
        beam.lineRendererOverCharge = Plugin.Add<LineRenderer>(beam, "Overcharge");
        beam.lineRendererOverCharge.endColor = new Color(1f, 0f, 1f);
        GameObject video = Plugin.Make(null, "UI/HUD/HUD Canvas/HUD/Game Hud/Tutorial/videoTransform/videoImage");
        TutorialDoor door = Plugin.Add<TutorialDoor>(null, "Tutorial Door");
        // These parts and their Latch parent must end up inactive. The "Tutorial Door" mesh is not
        // in this list: it stays in place and is rescaled to (1, 70, 999) instead.
        string[] doorParts = ["Door Animation/Latch/Fill Bar/Bleep", "Door Animation/Latch/Fill Bar (1)/Bleep (1)", "Light Particle", "Light Particle2", "Door Animation/ScreenTransform"];
        foreach (string part in doorParts)
        {
            Plugin.Make(door, part);
        }
        Plugin.Make(door, "Door Animation/Tutorial Door");
        door.emojiScreenGlitch = Plugin.Make(door, "Door Animation/ScreenTransform/Emoji");
        door.emojiScreenGlitch.AddComponent<MeshRenderer>();

        // Loading, spawn and the door's Start are the only calls made before the assertions.
        loadingUI.LevelAnimationStart();
        Plugin.Add<LevelGenerator>(null, "Level Generator").PlayerSpawn();
        door.Start();

        Assert.All(postEffects, postEffect => Assert.False(postEffect.activeSelf));
        Assert.Equal(0f, dirtCamera.updateRate);
        Plugin.AssertOff(Map.Instance, "Active");
        Assert.False(crouchNoise.enabled);
        Assert.Equal(new Color(1f, 1f, 1f, 0.1f), beam.GetComponent<LineRenderer>().startColor);
        Assert.Equal(new Color(1f, 1f, 1f, 0.1f), beam.GetComponent<LineRenderer>().endColor);
        Assert.Equal(Color.clear, beam.lineRendererOverCharge.endColor);
        Assert.False(video.activeSelf);
        Assert.Equal(new Vector3(1f, 70f, 999f), door.transform.Find("Door Animation/Tutorial Door").localScale);
        Plugin.AssertOff(door, [.. doorParts, "Door Animation/Latch"]);
        Assert.False(door.emojiScreenGlitch.GetComponent<MeshRenderer>().enabled);
        // Zero is reserved for the colour overlay property; the last test shows every other name
        // gets a distinct, non-zero id.
        Assert.Equal(0, Shader.PropertyToID("_ColorOverlayAmount"));
        Plugin.AssertSkipped(typeof(CameraGlitch), "PlayLong", "PlayLongHeal", "PlayLongHurt", "PlayShort", "PlayShortHeal", "PlayShortHurt", "PlayTiny", "PlayUpgrade");
        Plugin.AssertSkipped(typeof(CameraFreeze), "Freeze");
        Plugin.AssertSkipped(typeof(RenderTextureMain), "ChangeResolution", "ChangeSize", "Shake");
        Plugin.AssertSkipped(typeof(CameraZoom), "OverrideZoomSet");
        Plugin.AssertSkipped(typeof(CameraAim), "AimTargetSoftSet");
        Plugin.AssertSkipped(typeof(SpiralOnScreen), "FadeIn");
        Plugin.AssertSkipped(typeof(PlayerHealth), "EyeMaterialOverride", "MaterialEffectOverride", "MaterialEffectOverrideRPC");
    }

    [Fact]
    public void WithOnlyMotionOnLevelLoadSwitchesOffJustTheOverlay()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false", "Musicogenic sensitivity features = false", "Toggle flashlight = false", "Turn lights back on = false");
        // Only motion sensitivity is left on here. The overlay must vanish from Find while the
        // other three post effects remain findable, and the dirt camera still drops to an update
        // rate of 0.
        CameraUpdate dirtCamera = LevelScene();

        Plugin.Add<LoadingUI>(null, "Loading UI").LevelAnimationStart();

        Assert.Null(GameObject.Find(PostEffects[0]));
        Assert.All(PostEffects[1..], path => Assert.NotNull(GameObject.Find(path)));
        Assert.Equal(0f, dirtCamera.updateRate);
    }

    [Fact]
    public void OnlyTheColorOverlayPropertyIsIdZero()
    {
        using Plugin plugin = new Plugin();

        // An id is stable for repeated lookups of the same name, differs between names, and is
        // non-zero for any name other than the colour overlay.
        int grain = Shader.PropertyToID("_GrainAmount");

        Assert.NotEqual(0, grain);
        Assert.Equal(grain, Shader.PropertyToID("_GrainAmount"));
        Assert.NotEqual(grain, Shader.PropertyToID("_Tint"));
    }
}
