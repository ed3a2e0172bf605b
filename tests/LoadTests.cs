/*
 * Checks what a first load produces: a config file with an [Accessibility] section holding five
 * settings that default to true, the shared instance and logger, and 200 patched methods under the
 * plugin GUID. It also checks that a saved false value is read back and leaves its patch group
 * unapplied, and that a value that cannot be read counts as true.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx.Logging;
using HarmonyLib;
using Xunit;

namespace EpiVision.Tests;

public class LoadTests
{
    [Fact]
    public void FirstLoadWritesEveryAccessibilitySettingAndAttachesEveryGroup()
    {
        using Plugin plugin = new Plugin();

        // The section header must be the first line, and the setting lines, picked out by " = ",
        // must appear in exactly this order.
        string[] lines = File.ReadAllLines(Plugin.ConfigPath);
        Assert.Equal("[Accessibility]", lines[0]);
        Assert.Equal(
            [
                "Photosensitivity features = true",
                "Musicogenic sensitivity features = true",
                "Motion sensitivity features = true",
                "Toggle flashlight = true",
                "Turn lights back on = true"
            ],
            lines.Where(line => line.Contains(" = ")));
        Assert.Same(plugin.Instance, EpiVision.Instance);
        // Logger is a non-public static property, so the test reads it through reflection.
        Assert.Same(plugin.Instance.Logger, typeof(EpiVision).GetProperty("Logger", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
        // Only patches registered under the plugin GUID are counted, and with every setting true
        // the total must be 200.
        Assert.Equal(200, new Harmony(EpiVision.PLUGIN_GUID).GetPatchedMethods().Count());
    }

    [Fact]
    public void SavedSettingIsReadBackAndCountsFromTheNextLoad()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false");

        Assert.False(EpiVision.PhotosensitivitySetting.Value);
        Assert.True(EpiVision.MusicogenicSetting.Value);
        // Turning photosensitivity off leaves CameraGlitch.PlayLong unpatched, while
        // FlashlightController.LightOn is still patched.
        Assert.False(Plugin.Patched(typeof(CameraGlitch), nameof(CameraGlitch.PlayLong)));
        Assert.True(Plugin.Patched(typeof(FlashlightController), nameof(FlashlightController.LightOn)));
        // The saved false value stays in the file after loading and is not replaced by the
        // default.
        Assert.Contains("Photosensitivity features = false", File.ReadAllLines(Plugin.ConfigPath));
    }

    [Fact]
    public void UnreadableSettingFallsBackToTrue()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = maybe");

        // "maybe" is not a boolean, so the setting reads as true and its PlayLong patch is
        // applied.
        Assert.True(EpiVision.PhotosensitivitySetting.Value);
        Assert.True(Plugin.Patched(typeof(CameraGlitch), nameof(CameraGlitch.PlayLong)));
    }
}
