/*
 * Checks that enemy visuals lose flashes, particles, lights and bright colours once the enemies'
 * spawn, start, state or Awake code has run, and that certain effect methods are skipped. The
 * large test builds one scene with many enemies, calls each one's entry method once, and then
 * asserts enemy by enemy. The smaller tests cover the oogly's spotlight cap across its states,
 * effects picked out by object name at Awake, the slow walker's particle list and the puke
 * colours. Particle adds a ParticleSystem at a path under a parent. Emitting reports whether any
 * system below a root, inactive ones included, still has emission on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class EnemyTests
{
    /// <summary>
    /// Child names placed under each of the spinny's six gas roots. Every child must go inactive
    /// while the roots themselves stay active.
    /// </summary>
    private static readonly string[] GasParts = ["Light Particle", "Poppy Gleam", "Smoke Gleam", "Particles Gas Swirls", "Particles Gas Spit Lines"];

    private static ParticleSystem Particle(Object parent, string path)
    {
        return Plugin.Add<ParticleSystem>(parent, path);
    }

    private static bool Emitting(GameObject root)
    {
        // Inactive systems are counted too, so a system that is merely hidden but still set to
        // emit makes this return true.
        return root.GetComponentsInChildren<ParticleSystem>(true).Any(particle => particle.emission.enabled);
    }

    [Fact]
    public void EnemiesLoseFlashesAndBrightColours()
    {
        using Plugin plugin = new Plugin();
        EnemySpinnyAnim spinny = Plugin.Add<EnemySpinnyAnim>(null, "Spinny");
        // One root for each of the six particle fields assigned below, each holding the same
        // GasParts children.
        ParticleSystem[] gasRoots = new ParticleSystem[6];
        for (int i = 0; i < gasRoots.Length; i++)
        {
            gasRoots[i] = Particle(spinny, "Gas " + i);
            foreach (string part in GasParts)
            {
                Plugin.Make(gasRoots[i], part);
            }
        }
        (spinny.healParticle, spinny.hurtParticle, spinny.interruptParticle, spinny.moneyPrizeParticle, spinny.fullHealParticle, spinny.deathParticle) =
            (gasRoots[0], gasRoots[1], gasRoots[2], gasRoots[3], gasRoots[4], gasRoots[5]);
        spinny.lightningParticle = Particle(spinny, "Lightning");
        spinny.lockInParticles = Particle(spinny, "Lock In");
        spinny.fullHealSmokeParticle = Particle(spinny, "Full Heal Smoke");
        // These children of the full heal smoke must be switched off as well, although the smoke
        // particle is not one of the six gas roots.
        GameObject smokeSpit = Plugin.Make(spinny.fullHealSmokeParticle, "Particles Gas Spit Lines");
        GameObject smokeSparkle = Plugin.Make(spinny.fullHealSmokeParticle, "Locked in sparkle particles (1)");

        EnemyOogly oogly = Plugin.Add<EnemyOogly>(null, "Enemy - Oogly/Controller");
        // Intro rises from 0 to 1 and outro falls from 1 to 0. Afterwards both must read 1 and 0
        // respectively at t = 0 and t = 50: for example, intro at 0 was 0 here, and flat curves at
        // the end values give 1 there.
        oogly.animationCurveSpotlightIntro = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        oogly.animationCurveSpotlightOutro = AnimationCurve.Linear(0f, 1f, 1f, 0f);
        foreach (var list in new[] { oogly.particlesSpotlight, oogly.particlesSpotlightEvil, oogly.particlesTeleportLoop, oogly.particlesTeleportEnd, oogly.particlesHitPlayer })
        {
            // The hash code only serves as a name suffix. Each of the five lists gets one
            // particle, and every particle under the oogly must end up inactive.
            list.Add(Particle(oogly, "Particles " + list.GetHashCode()));
        }
        oogly.particlesEvilEyes = Particle(oogly, "Evil Eyes");
        // The controller's parent is the "Enemy - Oogly" object built from the path, so the point
        // light and renderers hang under the enemy root rather than under the controller.
        GameObject ooglyRoot = oogly.transform.parent.gameObject;
        GameObject pointLight = Plugin.Make(ooglyRoot, "Visuals/Visuals/Teleport Rotation And Scale/Oogly/Head Look/Eyes/Point Light");
        Material own = new Material(Shader.Find("Standard"));
        // The eye renderer must get colour (0.075, 0.05, 0, 1) and the body (0, 0.1, 0, 1). The
        // pupil is given its own material here, and that exact object must still be in place
        // afterwards.
        MeshRenderer[] renderers = new[] { "Eye Left", "Pupil Left", "Body" }.Select(name => Plugin.Add<MeshRenderer>(ooglyRoot, "Visuals/" + name)).ToArray();
        renderers[1].material = own;

        EnemySnatcher snatcher = Plugin.Add<EnemySnatcher>(null, "Enemy - Snatcher/Controller");
        GameObject snatcherRoot = snatcher.transform.parent.gameObject;
        Particle(snatcherRoot, "Particles/Sparks");
        // An active sparks system and an inactive glow. Emitting counts both, so neither may still
        // emit.
        Particle(snatcherRoot, "Particles/Glow").gameObject.SetActive(false);
        string[] diamond = ["Visuals/Snatcher Teleport Diamond/Core", "Visuals/Snatcher Teleport Diamond/Shell A", "Visuals/Snatcher Teleport Diamond/Shell B"];
        foreach (string part in diamond)
        {
            Plugin.Make(snatcherRoot, part);
        }

        EnemyTricycle tricycle = Plugin.Add<EnemyTricycle>(null, "Enemy - Tricycle/Controller");
        GameObject tricycleRoot = tricycle.transform.parent.gameObject;
        // The renderers are told apart by material name: the "BikeGirl (Instance)" renderer must
        // be disabled, while the "Tricycle (Instance)" frame stays enabled.
        MeshRenderer bikeGirl = Plugin.Add<MeshRenderer>(tricycleRoot, "Mesh/Girl");
        bikeGirl.material = new Material(Shader.Find("Standard")) { name = "BikeGirl (Instance)" };
        MeshRenderer frame = Plugin.Add<MeshRenderer>(tricycleRoot, "Mesh/Frame");
        frame.material = new Material(Shader.Find("Standard")) { name = "Tricycle (Instance)" };
        GameObject glitch = Plugin.Make(tricycleRoot, "Big Glitch Particles");
        ParticleSystem code = Particle(tricycleRoot, "Whole mesh CODE Main/Code");

        EnemyHeartHugger heartHugger = Plugin.Add<EnemyHeartHugger>(null, "Heart Hugger");
        heartHugger.gasParticles = Particle(heartHugger, "Gas");
        heartHugger.particlesShatteredDream = Particle(heartHugger, "Shattered Dream");
        // Nothing is called on the shadow later, so its slap light child and shockwave must
        // already be off once Awoken returns.
        EnemyShadowAnim shadow = Plugin.Awoken<EnemyShadowAnim>("Shadow", anim =>
        {
            anim.slapParticles = Particle(anim, "Slap");
            Plugin.Make(anim.slapParticles, "Light Particle");
            anim.shockwaveParticles = Particle(anim, "Shockwave");
        });
        EnemyBang bang = Plugin.Add<EnemyBang>(null, "Bang");
        // The fuse is inactive from the start, and Emitting still requires its emission to be off.
        Particle(bang, "Fuse").gameObject.SetActive(false);
        FloaterAttackLogic floater = Plugin.Add<FloaterAttackLogic>(null, "Floater");
        floater.sphereEffects = Plugin.Make(floater, "Sphere Effects").transform;
        floater.upParticle = Particle(floater, "Up");
        floater.downParticle = Particle(floater, "Down");
        floater.linePrefab = Plugin.Make(floater, "Line");
        EnemyHunter hunter = Plugin.Add<EnemyHunter>(null, "Enemy - Hunter/Enable/Controller");
        // The shoot and hit effects sit under "Always Active", a sibling of the controller's
        // "Enable" parent, yet OnInvestigate must switch both off.
        GameObject shootEffect = Plugin.Make(null, "Enemy - Hunter/Always Active/Shoot Effect");
        GameObject hitEffect = Plugin.Make(null, "Enemy - Hunter/Always Active/Hit Effect");
        EnemySlowMouthAttached mouth = Plugin.Add<EnemySlowMouthAttached>(null, "Slow Mouth Attached");
        mouth.pukeCapsuleRenderer = Plugin.Add<MeshRenderer>(mouth, "Puke Capsule");
        // Like the shadow, the projectile gets no later call. Its trail must stop emitting and its
        // glow light be disabled by the time Awoken returns.
        SlowProjectile projectile = Plugin.Awoken<SlowProjectile>("Slow Projectile", slow =>
        {
            Particle(slow, "Trail");
            Plugin.Add<Light>(slow, "Glow");
        });

        // Each entry method runs exactly once. Every assertion below rests on these calls together
        // with the Awake handling done earlier.
        spinny.SetSpawn();
        oogly.Start();
        snatcher.Start();
        tricycle.OnSpawn();
        heartHugger.StateSpawn();
        bang.OnSpawn();
        floater.StateSet(FloaterAttackLogic.FloaterAttackState.Idle);
        hunter.OnInvestigate();
        mouth.StateSet(EnemySlowMouthAttached.State.Idle);

        // The roots stay active while all of their named children go off, so only the children's
        // objects are switched off.
        Assert.All(gasRoots, root => Plugin.AssertOff(root, GasParts));
        Assert.All(gasRoots, root => Assert.True(root.gameObject.activeSelf));
        Assert.False(spinny.lightningParticle.gameObject.activeSelf || spinny.lockInParticles.gameObject.activeSelf);
        Assert.False(smokeSpit.activeSelf || smokeSparkle.activeSelf);
        Plugin.AssertSkipped(typeof(EnemySpinnyAnim), "TurnLightColor", "LightUpWheel", "TurnOnAllColorsBright", "TurnOnAllColors");

        // Under the original linear curves the intro read 0 at t = 0 and the outro read 1. The
        // expected pairs show that both curves are replaced by constants.
        Assert.Equal((1f, 1f), (oogly.animationCurveSpotlightIntro.Evaluate(0f), oogly.animationCurveSpotlightIntro.Evaluate(50f)));
        Assert.Equal((0f, 0f), (oogly.animationCurveSpotlightOutro.Evaluate(0f), oogly.animationCurveSpotlightOutro.Evaluate(50f)));
        Assert.DoesNotContain(oogly.GetComponentsInChildren<ParticleSystem>(true), particle => particle.gameObject.activeSelf);
        Assert.Equal(1f, oogly.spotlightMaxIntensity);
        Assert.False(pointLight.activeSelf);
        Assert.Equal(new Color(0.075f, 0.05f, 0f, 1f), renderers[0].material.color);
        Assert.Same(own, renderers[1].material);
        Assert.Equal(new Color(0f, 0.1f, 0f, 1f), renderers[2].material.color);

        Assert.False(Emitting(snatcherRoot));
        Plugin.AssertOff(snatcher.transform.parent, diamond);
        Plugin.AssertSkipped(typeof(EnemySnatcher), "DeathParticles");

        Assert.False(bikeGirl.enabled);
        Assert.True(frame.enabled);
        Assert.False(glitch.activeSelf || code.gameObject.activeSelf);
        Plugin.AssertSkipped(typeof(EnemyTricycleVisuals), "ImpulseImpact", "ImpulseBodyShake");
        Plugin.AssertSkipped(typeof(EnemyTricycleVisuals.TricycleWheel), "ApplyShakeImpulse");
        Plugin.AssertSkipped(typeof(EnemyTricycleVisuals.TricycleHandlebars), "ApplyShakeImpulse");

        Assert.False(heartHugger.gasParticles.gameObject.activeSelf || heartHugger.particlesShatteredDream.gameObject.activeSelf);
        Plugin.AssertSkipped(typeof(EnemyHeartHugger), "VisualStateAggroBreaker");
        Plugin.AssertOff(shadow.slapParticles, "Light Particle");
        Assert.False(shadow.shockwaveParticles.gameObject.activeSelf);
        Assert.False(Emitting(bang.gameObject));
        Assert.False(floater.sphereEffects.gameObject.activeSelf || floater.upParticle.gameObject.activeSelf || floater.downParticle.gameObject.activeSelf || floater.linePrefab.activeSelf);
        Assert.False(shootEffect.activeSelf || hitEffect.activeSelf);
        Assert.False(mouth.pukeCapsuleRenderer.enabled);
        Assert.False(Emitting(projectile.gameObject));
        Assert.False(projectile.GetComponentsInChildren<Light>()[0].enabled);
        Plugin.AssertSkipped(typeof(AnimatronicSceneActor), "ParticleImpulse");
        Plugin.AssertSkipped(typeof(SlowWalkerSparkEffect), "ToggleSparkEffect");
    }

    [Fact]
    public void OoglySpotlightCapFollowsItsState()
    {
        using Plugin plugin = new Plugin();
        EnemyOogly oogly = Plugin.Add<EnemyOogly>(null, "Oogly");

        oogly.StateWrestlePlayer();
        float wrestling = oogly.spotlightMaxIntensity;
        oogly.StateLeave();
        float leaving = oogly.spotlightMaxIntensity;
        // Resetting the cap to 0 ensures the final 1.5 can only come from the ceiling and teleport
        // states that run next.
        oogly.spotlightMaxIntensity = 0f;
        oogly.StateFindCeiling();
        oogly.StateTeleportIn();
        oogly.StateTeleportOut();

        Assert.Equal((0f, 1.5f, 1.5f), (wrestling, leaving, oogly.spotlightMaxIntensity));
    }

    [Fact]
    public void ImpactVisualsAndElectricityAreMatchedByName()
    {
        using Plugin plugin = new Plugin();

        // Empty callbacks only build the objects. Only the object named "Snatcher Impact Portal"
        // must be deactivated, so the handling goes by object name.
        EnemySnatcherDeathVisual impact = Plugin.Awoken<EnemySnatcherDeathVisual>("Snatcher Impact Portal", _ => { });
        EnemySnatcherDeathVisual body = Plugin.Awoken<EnemySnatcherDeathVisual>("Snatcher Death Body", _ => { });
        // The ParticleSystem is added inside the callback, so it already exists when the name
        // check runs. Only the "Electricity Loop" system loses emission; the "Smoke Loop" keeps
        // it.
        ParticleDistance electricity = Plugin.Awoken<ParticleDistance>("Electricity Loop", distance => distance.gameObject.AddComponent<ParticleSystem>());
        ParticleDistance smoke = Plugin.Awoken<ParticleDistance>("Smoke Loop", distance => distance.gameObject.AddComponent<ParticleSystem>());

        Assert.False(impact.gameObject.activeSelf);
        Assert.True(body.gameObject.activeSelf);
        Assert.False(electricity.GetComponent<ParticleSystem>().emission.enabled);
        Assert.True(smoke.GetComponent<ParticleSystem>().emission.enabled);
    }

    [Fact]
    public void SlowWalkerStopsOnlyItsListedParticles()
    {
        using Plugin plugin = new Plugin();
        SlowWalkerAttack attack = Plugin.Add<SlowWalkerAttack>(null, "Slow Walker Attack");
        // The shockwave is inactive yet must stop emitting, while the dust, which is not listed,
        // keeps emitting. The light is disabled and the audio muted as well.
        ParticleSystem shockwave = Particle(attack, "Particle Shockwave");
        shockwave.gameObject.SetActive(false);
        ParticleSystem dust = Particle(attack, "Particle Dust");
        Light light = Plugin.Add<Light>(attack, "Light");
        AudioSource audio = Plugin.Add<AudioSource>(attack, "Audio");

        attack.Start();

        Assert.False(shockwave.emission.enabled);
        Assert.True(dust.emission.enabled);
        Assert.False(light.enabled);
        Assert.True(audio.mute);
    }

    [Fact]
    public void PukeBitsTurnBlackWhileOtherPukeEffectsGoOff()
    {
        using Plugin plugin = new Plugin();
        SemiPuke puke = Plugin.Add<SemiPuke>(null, "Semi Puke");
        // The bits stay active, but their start colour and both trail colours turn black. The
        // splash and the light are switched off instead.
        ParticleSystem bits = Particle(puke, "Puke Bits");
        ParticleSystem splash = Particle(puke, "Puke Splash");
        Light light = Plugin.Add<Light>(puke, "Puke Light");

        puke.Start();

        Assert.True(bits.gameObject.activeSelf);
        Assert.Equal(Color.black, bits.main.startColor.color);
        Assert.Equal(Color.black, bits.trails.colorOverLifetime.colorMax);
        Assert.Equal(Color.black, bits.trails.colorOverTrail.colorMin);
        Assert.False(splash.gameObject.activeSelf);
        Assert.False(light.gameObject.activeSelf);
    }
}
