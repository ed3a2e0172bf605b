/*
 * Checks the audio side of the plugin. Clips with listed names such as "fire loop" and "fridge
 * loop" are refused by every play entry point while other clips still play, and scripts that run
 * loops, choirs or alarms end up muted, disabled or at zero volume once their lifecycle methods
 * are called. Each test opens a Plugin with settings lines in a using block, builds objects with
 * Plugin.Add and Plugin.Make, calls the game methods directly and asserts on the resulting state.
 * Photosensitivity is set to false in all three tests, and the alarm test confirms that visuals
 * then stay untouched while sounds are still silenced.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class AudioTests
{
    private const string PhotosensitivityOff = "Photosensitivity features = false";

    /// <summary>
    /// Makes a root object named "Audio " plus the clip name, holding an AudioSource. A null clip
    /// name leaves the source with no clip, which the first test uses to show that clip-less
    /// sources are still allowed to play.
    /// </summary>
    private static AudioSource Source(string clip, GameObject parent = null)
    {
        AudioSource source = Plugin.Add<AudioSource>(parent, "Audio " + clip);
        source.clip = clip == null ? null : new AudioClip { name = clip };
        return source;
    }

    /// <summary>
    /// Each call builds a fresh "choir" source, so every Sound asserted later has its own
    /// AudioSource whose mute flag can be checked independently.
    /// </summary>
    private static Sound Sound()
    {
        return new Sound { Source = Source("choir"), Volume = 1f };
    }

    [Fact]
    public void ListedSoundsAreRefusedAndLoopsMuted()
    {
        using Plugin plugin = new Plugin(PhotosensitivityOff, "Motion sensitivity features = false", "Toggle flashlight = false", "Turn lights back on = false");
        // One listed source for each of the five play calls made below, so that every overload is
        // checked for refusal.
        AudioSource[] listed = Enumerable.Range(0, 5).Select(_ => Source("fire loop")).ToArray();
        AudioSource other = Source("door creak");
        AudioSource none = Source(null);
        // Only this director has an AudioSource on its own object, and that source must end up
        // muted. The second director has none, and its Start must still run without failing.
        GameDirector director = Plugin.Add<GameDirector>(null, "Game Director");
        AudioSource directorSource = director.gameObject.AddComponent<AudioSource>();
        GameDirector silentDirector = Plugin.Add<GameDirector>(null, "Other Director");
        PhysGrabber grabber = Plugin.Add<PhysGrabber>(null, "Grabber");
        grabber.loopSound = new Sound { Volume = 1f };
        // The first two rooms hold an "Audio Loop Distance" child at different depths, and both
        // must be switched off. The third has only a "Truck" child, so Start has to cope with the
        // loop object being absent.
        StartRoom[] rooms = new[] { "Truck Shop/Audio Loop Distance", "Grass/Truck Shop/Audio Loop Distance", "Truck" }.Select(path =>
        {
            StartRoom room = Plugin.Add<StartRoom>(null, "Start Room");
            Plugin.Make(room, path);
            return room;
        }).ToArray();
        ItemStaffVoid voidStaff = Plugin.Add<ItemStaffVoid>(null, "Void");
        (voidStaff.choir01Sound, voidStaff.choir02Sound, voidStaff.loadedHighSoundLoop) = (Sound(), Sound(), Sound());
        ItemStaffTorque torqueStaff = Plugin.Add<ItemStaffTorque>(null, "Torque");
        (torqueStaff.choir01Sound, torqueStaff.choir02Sound, torqueStaff.loadedHighSoundLoop) = (Sound(), Sound(), Sound());
        ItemStaffZeroGravity gravityStaff = Plugin.Add<ItemStaffZeroGravity>(null, "Zero Gravity");
        (gravityStaff.choir01Sound, gravityStaff.choir02Sound, gravityStaff.loadedHighSoundLoop) = (Sound(), Sound(), Sound());
        ExtractionHalloweenAudio halloween = Plugin.Add<ExtractionHalloweenAudio>(null, "Halloween Audio");
        ValuableDesertZeroGravCrystal crystal = Plugin.Add<ValuableDesertZeroGravCrystal>(null, "Crystal");
        // The crystal's hum sits on an inactive child, which is why the assertion later reads it
        // with includeInactive set to true.
        Source("hum", crystal.gameObject).gameObject.SetActive(false);
        ValuablePropSwitch propSwitch = Plugin.Add<ValuablePropSwitch>(null, "Prop Switch");
        AudioSource click = Source("click", propSwitch.gameObject);
        Fireplace fireplace = Plugin.Add<Fireplace>(null, "Fireplace");
        AudioSource crackle = Source("crackle", fireplace.gameObject);
        // The crackle object is already inactive when the fireplace's methods run, yet its source
        // must still end up disabled.
        crackle.gameObject.SetActive(false);

        // All of the play calls come before any assertion. The unlisted and clip-less sources must
        // still be playing afterwards, so refusal depends only on the clip name.
        listed[0].Play();
        listed[1].Play(1UL);
        listed[2].Play(1.0);
        listed[3].PlayDelayed(1f);
        listed[4].PlayScheduled(1.0);
        other.Play();
        none.Play();
        director.Start();
        silentDirector.Start();
        Plugin.Add<PhysGrabObject>(null, "Crate").GrabStarted(grabber);
        foreach (StartRoom room in rooms)
        {
            room.Start();
        }
        voidStaff.StateCharging();
        torqueStaff.StateCharging();
        gravityStaff.StateCharging();
        halloween.Update();
        crystal.Start();
        propSwitch.Setup();
        Plugin.Add<LevelGenerator>(null, "Level Generator").PlayerSpawn();

        Assert.DoesNotContain(listed, source => source.isPlaying);
        Assert.True(other.isPlaying && none.isPlaying);
        Assert.True(directorSource.mute);
        Assert.Equal(0f, grabber.loopSound.Volume);
        Plugin.AssertOff(rooms[0], "Truck Shop/Audio Loop Distance");
        Plugin.AssertOff(rooms[1], "Grass/Truck Shop/Audio Loop Distance");
        Assert.All(new[] { voidStaff.choir01Sound, voidStaff.loadedHighSoundLoop, torqueStaff.choir02Sound, gravityStaff.loadedHighSoundLoop }, sound => Assert.True(sound.Source.mute));
        Plugin.AssertSkipped(typeof(ItemStaffVoid), "LightningSFX");
        Plugin.AssertSkipped(typeof(ItemStaffTorque), "LightningSFX");
        Plugin.AssertSkipped(typeof(ItemStaffZeroGravity), "LightningSFX");
        Assert.False(halloween.enabled);
        Assert.False(crystal.GetComponentsInChildren<AudioSource>(true)[0].enabled);
        Assert.True(click.mute);
        Assert.False(crackle.enabled);
    }

    [Fact]
    public void OneShotsAreRefusedWhenAnyClipInvolvedIsListed()
    {
        using Plugin plugin = new Plugin(PhotosensitivityOff);
        // A listed clip played as a one-shot on an unlisted source, and an unlisted clip on a
        // listed source, are both refused: either clip being listed is enough.
        AudioClip listed = new AudioClip { name = "fridge loop" };
        AudioClip other = new AudioClip { name = "door creak" };
        AudioSource[] sources = Enumerable.Range(0, 3).Select(_ => Source("door creak")).ToArray();
        AudioSource listedSource = Source("fire loop");

        sources[0].PlayOneShot(listed);
        listedSource.PlayOneShot(other, 1f);
        // The static helpers follow the same rule as the instance methods and take the source as
        // their first argument.
        AudioSource.PlayOneShotHelper(sources[1], listed, 1f);
        AudioSource.PlayHelper(listedSource, 0);
        // PlayClipAtPoint creates its own "One shot audio" object. Refusal is detected by that
        // object being absent right after the listed call, so this check must run before the
        // unlisted call below creates one.
        AudioSource.PlayClipAtPoint(listed, default);
        bool refusedAtPoint = GameObject.Find("One shot audio") == null;
        AudioSource.PlayClipAtPoint(other, default, 1f);
        sources[2].PlayOneShot(other);

        Assert.False(sources[0].isPlaying || listedSource.isPlaying || sources[1].isPlaying);
        Assert.True(refusedAtPoint);
        Assert.True(GameObject.Find("One shot audio").GetComponent<AudioSource>().isPlaying);
        Assert.True(sources[2].isPlaying);
    }

    [Fact]
    public void ExtractionAlarmsAloneAreSilencedWithoutPhotosensitivity()
    {
        using Plugin plugin = new Plugin(PhotosensitivityOff);
        // Reuses the extraction point that ItemTests builds, so the alarm sounds and visual paths
        // are the same as in those tests.
        ExtractionPoint point = ItemTests.ExtractionPoint();

        point.ButtonPress();

        // All three alarm volumes drop to zero, while the visuals in ItemTests.ExtractionVisuals
        // and the emoji screen renderer stay on, since only photosensitivity would remove them.
        Assert.Equal((0f, 0f, 0f), (point.soundAlarm.Volume, point.soundAlarmGlobal.Volume, point.soundAlarmFinal.Volume));
        Assert.All(ItemTests.ExtractionVisuals, path => Assert.True(point.transform.Find(path).gameObject.activeSelf));
        Assert.True(point.emojiScreenGlitch.GetComponent<MeshRenderer>().enabled);
    }
}
