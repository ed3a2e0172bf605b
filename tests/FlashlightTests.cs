/*
 * Exercises flashlight handling by building players whose avatar and flashlight share a root
 * object, then driving frames through GameDirector.Update with the F key flag set. It checks the
 * spotlight's colour and active state. The first test covers spawning and toggling in single
 * player. The other two compare the local and a remote player's light in multiplayer, with and
 * without the photosensitivity setting. Each test holds its Plugin in a using block, so its
 * configuration lasts only for that test.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

namespace EpiVision.Tests;

public class FlashlightTests
{
    private static readonly Color White = new Color(1f, 1f, 1f);

    /// <summary>
    /// Puts the avatar at "name/Player Avatar" and the flashlight under the same "name" root. mine
    /// sets PhotonView.IsMine, which tells the local player's light from a remote one. The
    /// spotlight starts white, so a later clear or warm colour shows that the plugin changed it.
    /// </summary>
    private static FlashlightController Player(GameDirector director, string name, bool mine)
    {
        PlayerAvatar avatar = Plugin.Add<PlayerAvatar>(null, name + "/Player Avatar");
        avatar.photonView = avatar.gameObject.AddComponent<PhotonView>();
        avatar.photonView.IsMine = mine;
        FlashlightController flashlight = Plugin.Add<FlashlightController>(avatar.transform.parent, "Local Camera/Flashlight Target/Flashlight");
        flashlight.PlayerAvatar = avatar;
        flashlight.spotlight = Plugin.Add<Light>(flashlight, "Spot Light");
        flashlight.spotlight.color = White;
        director.PlayerList.Add(avatar);
        return flashlight;
    }

    /// <summary>
    /// Sets the F key's pressed flag for exactly one director update. A press must be followed by a
    /// false frame, or the flag stays set for the next update.
    /// </summary>
    private static void Frame(GameDirector director, bool pressF)
    {
        Keyboard.current[Key.F].wasPressedThisFrame = pressF;
        director.Update();
    }

    [Fact]
    public void SpawnStartsDarkAndFTogglesTheLight()
    {
        using Plugin plugin = new Plugin();
        GameDirector director = Plugin.Add<GameDirector>(null, "Game Director");
        FlashlightController flashlight = Player(director, "Player", true);
        FlashlightLightAim aim = Plugin.Add<FlashlightLightAim>(null, "Other Avatar/Aim");
        // Only the parent is deactivated, yet aim's own activeSelf is asserted false below, so the
        // aim object itself must be switched off.
        aim.transform.parent.gameObject.SetActive(false);
        // The flag starts true, but after PlayerSpawn the light is clear. The first F press then
        // turns it on and the second turns it off, leaving the flag false.
        plugin.Instance.flashlightOn = true;

        Plugin.Add<LevelGenerator>(null, "Level Generator").PlayerSpawn();
        flashlight.LightOn();
        Color spawned = flashlight.spotlight.color;
        // Press, release, press: the tuple captured between the two presses holds the on state, a
        // warm colour with the light active.
        Frame(director, true);
        Frame(director, false);
        (Color Color, bool Active) on = (flashlight.spotlight.color, flashlight.spotlight.gameObject.activeSelf);
        Frame(director, true);

        Assert.False(aim.gameObject.activeSelf);
        Assert.Equal(Color.clear, spawned);
        Assert.Equal(999f, flashlight.lightOnSpeed);
        Assert.Equal((new Color(1f, 0.6745f, 0.3821f, 1f), true), on);
        Assert.Equal((Color.clear, false), (flashlight.spotlight.color, flashlight.spotlight.gameObject.activeSelf));
        Assert.False(plugin.Instance.flashlightOn);
    }

    [Fact]
    public void InMultiplayerFIsOwnAndPhotosensitivityClearsOtherLights()
    {
        using Plugin plugin = new Plugin();
        // In multiplayer, F acts only on the avatar whose view is mine, so the remote light is
        // still white right after the F frame. LightOn then clears the remote light, because a
        // default Plugin has photosensitivity on.
        SemiFunc.isMultiplayer = true;
        GameDirector director = Plugin.Add<GameDirector>(null, "Game Director");
        FlashlightController own = Player(director, "Player", true);
        FlashlightController other = Player(director, "Other Player", false);

        Frame(director, true);
        Color otherAfterF = other.spotlight.color;
        own.LightOn();
        other.LightOn();

        Assert.Equal(White, otherAfterF);
        Assert.Equal(new Color(1f, 0.6745f, 0.3821f, 1f), own.spotlight.color);
        Assert.Equal(Color.clear, other.spotlight.color);
    }

    [Fact]
    public void WithoutPhotosensitivityOtherLightsKeepTheirColour()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false");
        SemiFunc.isMultiplayer = true;
        GameDirector director = Plugin.Add<GameDirector>(null, "Game Director");
        FlashlightController own = Player(director, "Player", true);
        FlashlightController other = Player(director, "Other Player", false);

        own.LightOn();
        other.LightOn();

        Assert.Equal(Color.clear, own.spotlight.color);
        Assert.Equal(White, other.spotlight.color);
    }
}
