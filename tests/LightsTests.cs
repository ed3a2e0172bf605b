/*
 * Checks that prop lights left at zero intensity are set to 4 after the extraction sequence ends
 * or a level loads, and that turning off the "Turn lights back on" setting disables this. Each
 * test creates a Plugin from config lines, builds a dark level, calls the game methods directly,
 * and then reads the light intensities and the plugin flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class LightsTests
{
    /// <summary>
    /// Makes two lamps under "Level Generator/Level", each with a PropLight and intensity 0. The
    /// second lamp sits under "Room", which is then deactivated, so a restore has to reach lights
    /// in inactive objects as well.
    /// </summary>
    private static Light[] DarkLevel()
    {
        Light[] lights = new[] { "Lamp", "Room/Lamp" }.Select(path => Plugin.Add<Light>(null, "Level Generator/Level/" + path)).ToArray();
        foreach (Light light in lights)
        {
            light.gameObject.AddComponent<PropLight>();
            light.intensity = 0f;
        }
        lights[1].transform.parent.gameObject.SetActive(false);
        return lights;
    }

    [Fact]
    public void LightsComeBackOnAfterTheLastExtractionCheck()
    {
        using Plugin plugin = new Plugin();
        Light[] lights = DarkLevel();
        ExtractionPoint point = Plugin.Add<ExtractionPoint>(null, "Extraction Point");

        // Before ExtractionCompletedAllCheck, a ceiling hit must leave the lights at 0. The hit
        // after the check restores them and leaves turnLightsBackOn set, and only the next hit
        // clears it.
        point.HitCeiling();
        float beforeCheck = lights[0].intensity;
        Plugin.Add<RoundDirector>(null, "Round Director").ExtractionCompletedAllCheck();
        point.HitCeiling();
        bool keptAfterRestoring = plugin.Instance.turnLightsBackOn;
        point.HitCeiling();

        Assert.Equal(0f, beforeCheck);
        Assert.All(lights, light => Assert.Equal(4f, light.intensity));
        Assert.True(keptAfterRestoring);
        Assert.False(plugin.Instance.turnLightsBackOn);
    }

    [Fact]
    public void LevelLoadTurnsPropLightsOn()
    {
        using Plugin plugin = new Plugin("Photosensitivity features = false", "Motion sensitivity features = false", "Toggle flashlight = false");
        Light[] lights = DarkLevel();

        Plugin.Add<LoadingUI>(null, "Loading UI").LevelAnimationStart();

        Assert.All(lights, light => Assert.Equal(4f, light.intensity));
    }

    [Fact]
    public void WithTheSettingOffLightsStayAsTheyWere()
    {
        using Plugin plugin = new Plugin("Turn lights back on = false");
        Light[] lights = DarkLevel();
        ExtractionPoint point = Plugin.Add<ExtractionPoint>(null, "Extraction Point");

        Plugin.Add<RoundDirector>(null, "Round Director").ExtractionCompletedAllCheck();
        point.HitCeiling();

        // With the setting false, neither method is patched at all, so the lights stay at 0.
        Assert.False(Plugin.Patched(typeof(ExtractionPoint), "HitCeiling") || Plugin.Patched(typeof(RoundDirector), "ExtractionCompletedAllCheck"));
        Assert.All(lights, light => Assert.Equal(0f, light.intensity));
    }
}
