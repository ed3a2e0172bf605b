/*
 * Checks that, once a Plugin is loaded, items, valuables, traps, level modules and effects lose
 * their bright lights, particles and colours. Helpers build each object as a hierarchy of named
 * children with Plugin.Add and Plugin.Make, because the code under test finds parts by their child
 * paths. Each test calls the game methods that would play an effect, then asserts the parts are
 * off with Plugin.AssertOff. Other checks assert that a method is skipped, or read its prefix
 * result, with Plugin.AssertSkipped and Plugin.Prefix. Materials are made before the Plugin is
 * constructed, because afterwards SetColor calls on listed materials are dropped.
 */
using TMPro;
using UnityEngine;
using Xunit;

namespace EpiVision.Tests;

public class ItemTests
{
    /// <summary>
    /// These child paths under the extraction point must end up switched off. The builder below
    /// creates them and the first test asserts them, so a path added here is both built and
    /// checked.
    /// </summary>
    internal static readonly string[] ExtractionVisuals =
    [
        "Scale/Platform/Spotlight Head 1/Light - Spotlight 1",
        "Scale/Platform/Spotlight Head 2/Light - Spotlight 2",
        "Scale/Suck Particles"
    ];

    /// <summary>
    /// Builds an extraction point with every child the tests inspect: an emoji screen renderer, the
    /// visual paths above, two screen texts, a button light, a surplus light, the tube renderer and
    /// three alarm sounds. Both texts start at a maximum font size of 40, so reading 10 later shows
    /// the size was lowered.
    /// </summary>
    internal static ExtractionPoint ExtractionPoint()
    {
        ExtractionPoint point = Plugin.Add<ExtractionPoint>(null, "Extraction Point");
        point.emojiScreenGlitch = Plugin.Make(point, "Scale/Platform/Screen/Emoji");
        point.emojiScreenGlitch.AddComponent<MeshRenderer>();
        foreach (string path in ExtractionVisuals)
        {
            Plugin.Make(point, path);
        }
        Plugin.Add<TextMeshPro>(point, "Scale/Platform/Screen/Display Wide/Text").fontSizeMax = 40f;
        Plugin.Add<TextMeshPro>(point, "Scale/Extraction Tube/Tube Screen/Text").fontSizeMax = 40f;
        Plugin.Add<Light>(point, "Scale/Extraction Tube/Tube Screen/Light - Button Light (1)");
        Plugin.Add<Light>(point, "Scale/Extraction Tube/Light - Surplus Reward");
        Plugin.Add<MeshRenderer>(point, "Scale/Extraction Tube/Tube");
        point.soundAlarm = new Sound { Volume = 1f };
        point.soundAlarmGlobal = new Sound { Volume = 1f };
        point.soundAlarmFinal = new Sound { Volume = 1f };
        return point;
    }

    /// <summary>
    /// Builds an explosion-shaped prefab with smoke and fire particles, a point light, and sphere
    /// and debris renderers. For a listed name such as Explosion Big, the tests expect fire, light
    /// and sphere off while smoke and debris stay on. Crate, which is not listed, keeps everything.
    /// </summary>
    private static GameObject ExplosionPrefab(string name)
    {
        GameObject prefab = Plugin.Make(null, name);
        Plugin.Add<ParticleSystem>(prefab, "Smoke");
        Plugin.Add<ParticleSystem>(prefab, "Fire");
        Plugin.Add<Light>(prefab, "Point Light");
        Plugin.Add<MeshRenderer>(prefab, "Sphere");
        Plugin.Add<MeshRenderer>(prefab, "Debris");
        return prefab;
    }

    /// <summary>
    /// The hit light and hit smoke are always present. optionalParts adds a particle system at each
    /// given path, so tests can cover bullets with and without the extra effects.
    /// </summary>
    private static ItemGunBullet Bullet(params string[] optionalParts)
    {
        ItemGunBullet bullet = Plugin.Add<ItemGunBullet>(null, "Bullet");
        Plugin.Add<Light>(bullet, "Hit Effect/Hit Light");
        Plugin.Add<ParticleSystem>(bullet, "Hit Effect/Particle Smoke");
        foreach (string part in optionalParts)
        {
            Plugin.Add<ParticleSystem>(bullet, part);
        }
        return bullet;
    }

    /// <summary>
    /// Puts a laser under parentName with outer and inner lines, a glow light, sparks, a hit mesh
    /// and a separate Grace/Particles object, then fires it once. The parent name decides the inner
    /// line's alpha: 0.05 under Enemy Beamer, 0.01 under the cart and gun laser names. Only the two
    /// lines are returned; their parent is the laser.
    /// </summary>
    private static LineRenderer[] Laser(string parentName)
    {
        SemiLaser laser = Plugin.Add<SemiLaser>(null, parentName + "/Semi Laser");
        LineRenderer[] lines = [Plugin.Add<LineRenderer>(laser, "Outer"), Plugin.Add<LineRenderer>(laser, "Inner")];
        Plugin.Add<Light>(laser, "Glow");
        Plugin.Add<ParticleSystem>(laser, "Sparks");
        Plugin.Add<MeshRenderer>(laser, "Hit Mesh");
        laser.graceTransform = Plugin.Add<ParticleSystem>(null, "Grace/Particles").transform.parent;
        laser.LaserActive(default, default, true, 1f, 1f, 1f);
        return lines;
    }

    /// <summary>
    /// Builds a module with an empty LIGHTS child. Whether Start switches that child off depends
    /// only on the module's name.
    /// </summary>
    private static Module Module(string name)
    {
        Module module = Plugin.Add<Module>(null, name);
        Plugin.Make(module, "LIGHTS");
        return module;
    }

    /// <summary>
    /// Makes a blue material; made before the plugin loads, since its SetColor patch drops these.
    /// </summary>
    private static Material Material(string name)
    {
        // All three colour properties are set, so a test can read blue back from any property
        // whose later SetColor was dropped.
        Material material = new Material(Shader.Find("Standard")) { name = name };
        material.SetColor("_EmissionColor", new Color(0f, 0f, 1f));
        material.SetColor("_Color", new Color(0f, 0f, 1f));
        material.SetColor("_BaseColor", new Color(0f, 0f, 1f));
        return material;
    }

    [Fact]
    public void ItemsValuablesAndLevelLoseTheirFlashes()
    {
        // Built before the Plugin, so its blue really is stored. The red emission set after
        // loading is dropped and the assertion still reads blue.
        Material station = Material("Charging Station (Instance)");
        using Plugin plugin = new Plugin();
        AssetManager.instance = Plugin.Add<AssetManager>(null, "Asset Manager");
        GameObject prefab = ExplosionPrefab("Explosion Big");
        ParticlePrefabExplosion explosionPrefab = Plugin.Add<ParticlePrefabExplosion>(null, "Part Prefab Explosion");
        explosionPrefab.light = Plugin.Add<Light>(explosionPrefab, "Point Light");
        explosionPrefab.particleFire = Plugin.Add<ParticleSystem>(explosionPrefab, "Fire");
        ParticleScriptExplosion script = Plugin.Add<ParticleScriptExplosion>(null, "Explosion Script");
        script.explosionPrefab = explosionPrefab.gameObject;
        Module module = Module("Module - Middle Stands - 2");
        ItemGunBullet bullet = Bullet("Hit Effect/Extra Particles/Sparkles", "Hit Effect/Part Prefab Explosion/Point Light", "Hit Effect/Part Prefab Explosion/Fire", "Hit Effect/Particle Sparks", "Hit Effect/Particle Impact");
        JackhammerValuable jackhammer = Plugin.Add<JackhammerValuable>(null, "Jackhammer");
        IceSawValuable iceSaw = Plugin.Add<IceSawValuable>(null, "Ice Saw");
        TrafficLightValuable trafficLight = Plugin.Add<TrafficLightValuable>(null, "Traffic Light");
        trafficLight.flickering = true;
        ExtractionPoint point = ExtractionPoint();
        MeshRenderer tube = point.transform.Find("Scale/Extraction Tube/Tube").GetComponent<MeshRenderer>();

        station.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
        // Instantiating the listed prefab edits both the prefab and its copy; the loop below
        // checks the same parts on each.
        GameObject copy = (GameObject)Object.Instantiate(prefab, default, default);
        // The explosion returned by Spawn has its light and fire inactive, while the
        // explosionPrefab it came from keeps its light active.
        ParticlePrefabExplosion explosion = script.Spawn(default, 1f, 1, 1, 1f, false, false, 1f, 1f);
        LineRenderer[] lines = Laser("Enemy Beamer");
        Transform laser = lines[0].transform.parent;
        module.Start();
        bullet.ActivateAll();
        // The state is read between the local SetState and the RPC, so each path is checked on its
        // own. Both must leave Idle instead of Active. The ice saw below follows the same pattern.
        jackhammer.SetState(JackhammerValuable.States.Active);
        JackhammerValuable.States jackhammerLocal = jackhammer.currentState;
        jackhammer.SetStateRPC(JackhammerValuable.States.Active, default);
        iceSaw.SetState(IceSawValuable.States.Active);
        IceSawValuable.States iceSawLocal = iceSaw.currentState;
        iceSaw.SetStateRPC(IceSawValuable.States.Active, default);
        // ButtonPress and the surplus RPC drive the extraction point's alarm and reward effects,
        // which are checked afterwards through the screen, texts, lights and tube.
        point.ButtonPress();
        point.ExtractionPointSurplusRPC(100, default);

        Assert.Equal(new Color(0f, 0f, 1f), station.GetColor("_EmissionColor"));
        foreach (GameObject explosionObject in new[] { prefab, copy })
        {
            Assert.True(explosionObject.transform.Find("Smoke").GetComponent<ParticleSystem>().emission.enabled);
            Assert.False(explosionObject.transform.Find("Fire").GetComponent<ParticleSystem>().emission.enabled);
            Assert.False(explosionObject.transform.Find("Point Light").GetComponent<Light>().enabled);
            Assert.False(explosionObject.transform.Find("Sphere").GetComponent<MeshRenderer>().enabled);
            Assert.True(explosionObject.transform.Find("Debris").GetComponent<MeshRenderer>().enabled);
        }
        Assert.False(explosion.light.gameObject.activeSelf || explosion.particleFire.gameObject.activeSelf);
        Assert.True(explosionPrefab.light.gameObject.activeSelf);
        // The outer beamer line becomes fully clear, and the inner one black at alpha 0.05. That
        // is more visible than the 0.01 used for cart and gun lasers.
        Assert.Equal((Color.clear, Color.clear), (lines[0].startColor, lines[0].endColor));
        Assert.Equal((new Color(0f, 0f, 0f, 0.05f), new Color(0f, 0f, 0f, 0.05f)), (lines[1].startColor, lines[1].endColor));
        Assert.Equal(Color.clear, laser.GetComponentsInChildren<Light>()[0].color);
        Plugin.AssertOff(laser, "Sparks");
        // Grace was created as a separate root by Laser, so it is found by name and not under the
        // laser.
        Plugin.AssertOff(GameObject.Find("Grace").transform, "Particles");
        Assert.False(laser.GetComponentsInChildren<MeshRenderer>()[0].enabled);
        Plugin.AssertOff(module, "LIGHTS");
        Assert.Equal(Color.clear, bullet.transform.Find("Hit Effect/Hit Light").GetComponent<Light>().color);
        Plugin.AssertOff(bullet.transform.Find("Hit Effect"), "Extra Particles", "Part Prefab Explosion/Point Light", "Part Prefab Explosion/Fire", "Particle Sparks", "Particle Impact");
        Assert.False(bullet.transform.Find("Hit Effect/Extra Particles/Sparkles").GetComponent<ParticleSystem>().emission.enabled);
        Assert.Equal((JackhammerValuable.States.Idle, JackhammerValuable.States.Idle), (jackhammerLocal, jackhammer.currentState));
        Assert.Equal((IceSawValuable.States.Idle, IceSawValuable.States.Idle), (iceSawLocal, iceSaw.currentState));
        Assert.False(trafficLight.IsFlickering());
        Assert.False(point.emojiScreenGlitch.GetComponent<MeshRenderer>().enabled);
        // With the slam curve returning 50 for 50, it maps time straight to itself, so the tube
        // moves down without a sudden drop.
        Assert.Equal(50f, point.tubeSlamDown.Evaluate(50f));
        Plugin.AssertOff(point, ExtractionVisuals);
        // Both texts started at a maximum size of 40 and must now read 10.
        Assert.All(point.GetComponentsInChildren<TextMeshPro>(), text => Assert.Equal(10f, text.fontSizeMax));
        Assert.False(point.transform.Find("Scale/Extraction Tube/Tube Screen/Light - Button Light (1)").GetComponent<Light>().enabled);
        Assert.Equal(Color.clear, point.transform.Find("Scale/Extraction Tube/Light - Surplus Reward").GetComponent<Light>().color);
        Assert.False(tube.enabled);
    }

    [Fact]
    public void SetColorKeepsOnlyTheEmissiveAndBaseColoursOfTheListedMaterials()
    {
        Material mine = Material("Mine (Instance)");
        Material floaterLine = Material("Floater Line (Instance)");
        Material metal = Material("Metal (Instance)");
        using Plugin plugin = new Plugin();

        // Red is written to every property of all three materials after the Plugin loads. Only
        // certain material and property pairs drop the call.
        foreach (Material material in new[] { mine, floaterLine, metal })
        {
            foreach (string property in new[] { "_EmissionColor", "_Color", "_BaseColor" })
            {
                material.SetColor(property, new Color(1f, 0f, 0f));
            }
        }

        // Mine keeps its blue _Color but takes the red _BaseColor. Floater Line keeps its blue
        // emission. Metal is not listed, so it takes red everywhere.
        Assert.Equal(new Color(0f, 0f, 1f), mine.GetColor("_Color"));
        Assert.Equal(new Color(0f, 0f, 1f), floaterLine.GetColor("_EmissionColor"));
        Assert.Equal(new Color(1f, 0f, 0f), mine.GetColor("_BaseColor"));
        Assert.Equal(new Color(1f, 0f, 0f), metal.GetColor("_EmissionColor"));
        Assert.Equal(new Color(1f, 0f, 0f), metal.GetColor("_Color"));
    }

    [Fact]
    public void InstantiateEditsOnlyTheListedPrefabs()
    {
        using Plugin plugin = new Plugin();
        AssetManager.instance = Plugin.Add<AssetManager>(null, "Asset Manager");
        // The teleport prefab is identified by reference through AssetManager.instance, not by
        // name, so the asset manager must exist first.
        AssetManager.instance.prefabTeleportEffect = Plugin.Make(null, "Teleport Effect");
        ParticleSystem teleport = Plugin.Add<ParticleSystem>(AssetManager.instance.prefabTeleportEffect, "Swirl");
        ParticleSystem uranium = Plugin.Add<ParticleSystem>(null, "Valuable Uranium/Glow");
        GameObject crate = ExplosionPrefab("Crate");
        Light explosionLight = ExplosionPrefab("Explosion Small").GetComponentsInChildren<Light>()[0];

        Object.Instantiate(AssetManager.instance.prefabTeleportEffect, default, default);
        Object.Instantiate(uranium.transform.parent.gameObject, default, default);
        Object.Instantiate(crate, default, default);
        // A Light component passed straight to Instantiate is not edited, even though it comes
        // from an explosion prefab. Both the original and the copy stay enabled.
        Light copiedLight = (Light)Object.Instantiate(explosionLight, default, default);

        // A null original must pass through the patched Instantiate and come back as null.
        Assert.Null(Object.Instantiate(null, default, default));
        Assert.False(teleport.emission.enabled || uranium.emission.enabled);
        // Crate is not a listed prefab, so its fire emission stays on after instantiation.
        Assert.True(crate.transform.Find("Fire").GetComponent<ParticleSystem>().emission.enabled);
        Assert.True(explosionLight.enabled && copiedLight.enabled);
    }

    [Fact]
    public void CartAndGunLasersAreFainterThanOtherLasers()
    {
        using Plugin plugin = new Plugin();

        // The same laser shape is built under the cart and gun names. Their inner line gets alpha
        // 0.01, against 0.05 for the beamer in the first test.
        LineRenderer[] cart = Laser("Item Cart Laser");
        LineRenderer[] gun = Laser("Item Gun Laser");

        Assert.Equal(new Color(0f, 0f, 0f, 0.01f), cart[1].startColor);
        Assert.Equal(new Color(0f, 0f, 0f, 0.01f), gun[1].endColor);
    }

    [Fact]
    public void OnlyStandsAndCenterExtractModulesLoseTheirLights()
    {
        using Plugin plugin = new Plugin();
        Module corner = Module("Module - Corner Stands");
        Module hallway = Module("Module - Hallway");
        // Center Extract is built without a LIGHTS child, so its Start must cope with that part
        // being absent.
        Module centerExtract = Plugin.Add<Module>(null, "Module - Center Extract");

        corner.Start();
        hallway.Start();
        centerExtract.Start();

        // Only the stands-style name loses LIGHTS; Hallway keeps its child active.
        Plugin.AssertOff(corner, "LIGHTS");
        Assert.True(hallway.transform.Find("LIGHTS").gameObject.activeSelf);
    }

    [Fact]
    public void BulletWithoutOptionalEffectsIsCalmedEveryFrame()
    {
        using Plugin plugin = new Plugin();
        ItemGunBullet bullet = Bullet("Extra Particles");
        Light hitLight = bullet.transform.Find("Hit Effect/Hit Light").GetComponent<Light>();

        // The bullet has none of the named optional effects except Extra Particles. Setting white
        // after ActivateAll shows that Update clears the hit light again each frame, not only on
        // activation.
        bullet.ActivateAll();
        hitLight.color = new Color(1f, 1f, 1f);
        bullet.Update();

        Assert.Equal(Color.clear, hitLight.color);
        Assert.False(bullet.transform.Find("Hit Effect/Particle Smoke").GetComponent<ParticleSystem>().emission.enabled);
        Plugin.AssertOff(bullet, "Extra Particles");
    }

    [Fact]
    public void ScreamDollIsDetectingLocallyAndNormalOverTheNetwork()
    {
        using Plugin plugin = new Plugin();
        ScreamDollValuable doll = Plugin.Add<ScreamDollValuable>(null, "Scream Doll");

        // A scream requested locally becomes Detect, while the same request through the RPC
        // becomes Normal.
        doll.SetState(ScreamDollValuable.States.Scream);
        ScreamDollValuable.States local = doll.currentState;
        doll.SetStateRPC(ScreamDollValuable.States.Scream, default);

        Assert.Equal((ScreamDollValuable.States.Detect, ScreamDollValuable.States.Normal), (local, doll.currentState));
    }

    /// <summary>
    /// Adds an empty child at each path under item and returns item, so builders can use it inline.
    /// </summary>
    private static T Parts<T>(T item, params string[] parts) where T : Component
    {
        foreach (string part in parts)
        {
            Plugin.Make(item, part);
        }
        return item;
    }

    /// <summary>
    /// Adds T on a new root object named name, then creates its child parts.
    /// </summary>
    private static T Item<T>(string name, params string[] parts) where T : MonoBehaviour, new()
    {
        return Parts(Plugin.Add<T>(null, name), parts);
    }

    /// <summary>
    /// This projectile prefab has a wave particle and a small lamp. Both are expected off once the
    /// staff that owns the prefab starts.
    /// </summary>
    private static PrefabRef Projectile()
    {
        return new PrefabRef { Prefab = Item<MonoBehaviour>("Projectile", "Particle Wave", "Light - Small Lamp").gameObject };
    }

    [Fact]
    public void StaffsItemsAndCartsSwitchOffTheirEffects()
    {
        using Plugin plugin = new Plugin();
        // These paths are both created on the void staff and asserted off on it after Start.
        string[] voidParts = ["Light - Small Lamp", "Deny Particles", "Loaded Particles", "Charge Up Particles", "Particles Wave (1)", "Particles"];
        ItemStaffVoid voidStaff = Item<ItemStaffVoid>("Staff Void", voidParts);
        voidStaff.projectilePrefab = Projectile();
        string[] onHit = ["Buildup/Suck Particles Loop", "Buildup/Suck Particles Loop 2", "Buildup/Suck Particles", "Buildup/Suck Particles Buildup", "Buildup/Particle Shockwave"];
        voidStaff.prefabToInstantiateOnHit = new PrefabRef { Prefab = Item<MonoBehaviour>("On Hit", onHit).gameObject };
        // Plugin.Awoken builds the staff through a setup callback, so its parts and projectile
        // exist when the object wakes. The torque staff is never started, so its parts must
        // already be off from that point.
        ItemStaffTorque torqueStaff = Plugin.Awoken<ItemStaffTorque>("Staff Torque", staff =>
        {
            Parts(staff, "Deny Particles", "Loaded Particles", "Charge Up Particles");
            staff.projectilePrefab = Projectile();
            Plugin.Add<Light>(staff, "Lamp");
        });
        // Particles is created only as the parent of Particles Gas Spit Lines, yet the whole
        // Particles child is asserted off.
        ItemStaffZeroGravity gravityStaff = Item<ItemStaffZeroGravity>("Staff Zero Gravity", "Deny Particles", "Charge Up Particles", "Particles/Particles Gas Spit Lines", "Visuals/Meshes/Wings");
        gravityStaff.projectilePrefab = Projectile();
        ItemGunLaser gunLaser = Item<ItemGunLaser>("Gun Laser", "Gun Muzzle");
        gunLaser.particleBuildUp = Plugin.Add<ParticleSystem>(gunLaser, "Build Up");
        ItemMine mine = Item<ItemMine>("Mine", "Light - Small Lamp", "Trigger Direction");
        ItemMineStun stunMine = Plugin.Add<ItemMineStun>(null, "Stun Mine");
        stunMine.particleFlash = Plugin.Add<ParticleSystem>(stunMine, "Flash");
        stunMine.particleLightning = Plugin.Add<ParticleSystem>(stunMine, "Lightning");
        PhysGrabCart cart = Item<PhysGrabCart>("Cart", "Thrust");
        cart.thrustEffect = cart.transform.Find("Thrust");
        ItemCartLaser cartLaser = Plugin.Add<ItemCartLaser>(null, "Cart Laser");
        cartLaser.warningLight1Light = Plugin.Add<Light>(cartLaser, "Warning/Lights/Light 1");
        ItemCartLaserBuildupMeter meter = Plugin.Add<ItemCartLaserBuildupMeter>(null, "Meter");
        // The path keeps the space before the slash exactly as written; the assertion later uses
        // the same string.
        ItemCartCannonMain cannon = Item<ItemCartCannonMain>("Cannon", "Mesh/Item Cannon Moving Piece /Animation Event/Particle Impact (2)");
        Light cannonLight = Plugin.Add<Light>(cannon, "Muzzle Light");
        ItemStunBaton baton = Item<ItemStunBaton>("Baton", "Particles", "Particles Ground Hit", "Extra Particles");
        baton.stunBatonEffects = Plugin.Make(baton, "Effects");
        ParticleSystem batonSpark = Plugin.Add<ParticleSystem>(baton.stunBatonEffects, "Spark");
        ItemHealthPack healthPack = Plugin.Add<ItemHealthPack>(null, "Health Pack");
        healthPack.rejectParticles = [Plugin.Add<ParticleSystem>(healthPack, "Reject")];
        ItemUpgrade upgrade = Plugin.Add<ItemUpgrade>(null, "Upgrade");
        Light upgradeLight = Plugin.Add<Light>(upgrade, "Glow");
        ParticleSystem upgradeParticle = Plugin.Add<ParticleSystem>(upgrade, "Sparkle");
        string[] thrusters = ["Mesh/Thrust Scale", "Mesh/Thrust Scale (2)", "Mesh/Steering/Thrust Scale (1)"];
        // The vehicle's three thruster children are created inside the Awoken callback and checked
        // without any further call.
        ItemVehicle vehicle = Plugin.Awoken<ItemVehicle>("Vehicle", item => Parts(item, thrusters));
        AudioLowPassLogic grenade = Plugin.Add<AudioLowPassLogic>(null, "Item Grenade Stun");
        MeshRenderer grenadeMesh = Plugin.Add<MeshRenderer>(grenade, "Mesh");
        // Only Beam and Ring are expected off after Setup; their Drone parent stays active.
        AudioLowPassLogic drone = Item<AudioLowPassLogic>("Item Drone Battery", "Drone/Beam", "Drone/Ring");

        voidStaff.Start();
        gravityStaff.Start();
        gunLaser.Start();
        mine.StateArming();
        stunMine.OnTriggered();
        cart.Start();
        // Plugin.Prefix returns the result of the named method's prefix. It is false for the cart
        // laser's ShootParticles and true for PlayerUpgrade, so upgrades still apply even though
        // their light and particle are switched off.
        bool? cartLaserShoots = Plugin.Prefix(typeof(ItemCartLaser), "ShootParticles", cartLaser);
        meter.Start();
        cannon.StateActive();
        baton.Start();
        baton.PlayParticles();
        healthPack.Start();
        bool? upgradeApplies = Plugin.Prefix(typeof(ItemUpgrade), "PlayerUpgrade", upgrade);
        // The grenade is checked only for still having a material after Setup.
        grenade.Setup();
        drone.Setup();

        Plugin.AssertOff(voidStaff, voidParts);
        Plugin.AssertOff(voidStaff.projectilePrefab.Prefab.transform, "Particle Wave", "Light - Small Lamp");
        Plugin.AssertOff(voidStaff.prefabToInstantiateOnHit.Prefab.transform, onHit);
        Plugin.AssertOff(torqueStaff, "Deny Particles", "Loaded Particles", "Charge Up Particles");
        Assert.False(torqueStaff.GetComponentsInChildren<Light>()[0].enabled);
        Plugin.AssertOff(gravityStaff, "Deny Particles", "Charge Up Particles", "Particles", "Visuals/Meshes/Wings");
        Plugin.AssertOff(gravityStaff.projectilePrefab.Prefab.transform, "Particle Wave", "Light - Small Lamp");
        Plugin.AssertOff(gunLaser, "Gun Muzzle", "Build Up");
        Plugin.AssertOff(mine, "Light - Small Lamp", "Trigger Direction");
        Assert.False(stunMine.particleFlash.emission.enabled || stunMine.particleLightning.emission.enabled);
        Plugin.AssertOff(cart, "Thrust");
        Assert.False(cartLaserShoots);
        Plugin.AssertOff(cartLaser, "Warning");
        Assert.False(meter.gameObject.activeSelf);
        Plugin.AssertOff(cannon, "Mesh/Item Cannon Moving Piece /Animation Event/Particle Impact (2)");
        Assert.False(cannonLight.enabled);
        Plugin.AssertOff(baton, "Particles", "Particles Ground Hit", "Extra Particles");
        Assert.False(batonSpark.emission.enabled);
        Assert.False(healthPack.rejectParticles[0].emission.enabled);
        Assert.True(upgradeApplies);
        Assert.False(upgradeLight.enabled || upgradeParticle.gameObject.activeSelf);
        Plugin.AssertOff(vehicle, thrusters);
        Assert.NotNull(grenadeMesh.material);
        Plugin.AssertOff(drone, "Drone/Beam", "Drone/Ring");
        Assert.True(drone.transform.Find("Drone").gameObject.activeSelf);
        // These methods have no object to inspect, so each is asserted as skipped with
        // Plugin.AssertSkipped.
        Plugin.AssertSkipped(typeof(ItemMine), "AnimateLight");
        Plugin.AssertSkipped(typeof(ItemGunMuzzleFlash), "ActivateAllEffects");
        Plugin.AssertSkipped(typeof(ItemCartCannon), "ShootParticlesPlay");
        Plugin.AssertSkipped(typeof(ItemLadder), "FlickerBridge");
        Plugin.AssertSkipped(typeof(ItemOrb), "SphereAnimatePieces");
        Plugin.AssertSkipped(typeof(PlayerAvatar), "FlashlightFlicker");
        Plugin.AssertSkipped(typeof(FlashlightController), "FlickerSet");
        Plugin.AssertSkipped(typeof(TruckHealer), "Heal");
    }

    [Fact]
    public void ValuablesTrapsAndLevelEffectsSwitchOff()
    {
        using Plugin plugin = new Plugin();
        ValuableWizardTimeGlass timeGlass = Plugin.Add<ValuableWizardTimeGlass>(null, "Time Glass");
        ParticleSystem sand = Plugin.Add<ParticleSystem>(timeGlass, "Sand");
        TrapRadio radio = Plugin.Add<TrapRadio>(null, "Radio");
        // The radio starts active, and RadioTrapActivated must leave trapActive false.
        radio.trapActive = true;
        ValuableBoombox boombox = Plugin.Add<ValuableBoombox>(null, "Boombox");
        ValuableObject burger = Plugin.Add<ValuableObject>(null, "Valuable Gem Burger");
        // The gem path ends with a space, matched as written. On Discover the burger gem turns 1,
        // 0, 0.7 and the uranium mug 0, 0.7, 0.
        MeshRenderer gem = Plugin.Add<MeshRenderer>(burger, "Object/Mesh/Gem ");
        ValuableObject uranium = Plugin.Add<ValuableObject>(null, "Valuable Uranium Mug");
        MeshRenderer mug = Plugin.Add<MeshRenderer>(uranium, "Mesh");
        GumballValuable gumball = Plugin.Add<GumballValuable>(null, "Gumball");
        gumball.pointLight = Plugin.Add<Light>(gumball, "Light");
        // Only the second system, Spiral, is checked: size over lifetime off and start colour grey
        // 0.8585 at alpha 0.2. The point light dims to grey 0.25.
        gumball.particles = [Plugin.Add<ParticleSystem>(gumball, "Lines"), Plugin.Add<ParticleSystem>(gumball, "Spiral")];
        TrafficLightValuable trafficLight = Plugin.Add<TrafficLightValuable>(null, "Traffic Light");
        trafficLight.zapParticles = Plugin.Add<ParticleSystem>(trafficLight, "Zap");
        trafficLight.zapLight = Plugin.Add<Light>(trafficLight, "Zap Light");
        ValuableCamera valuableCamera = Plugin.Add<ValuableCamera>(null, "Camera");
        Light cameraFlash = Plugin.Add<Light>(valuableCamera, "Flash");
        ParticleSystem cameraSmoke = Plugin.Add<ParticleSystem>(valuableCamera, "Smoke");
        ValuableStarWand wand = Plugin.Awoken<ValuableStarWand>("Star Wand", star =>
        {
            star.particle = Plugin.Add<ParticleSystem>(star, "Stars");
            // Sparkle is inactive, but the later GetComponentsInChildren(true) still includes it,
            // so even inactive particles must have emission off.
            Plugin.Add<ParticleSystem>(star.particle, "Sparkle").gameObject.SetActive(false);
            Plugin.Add<Light>(star, "Star Light");
        });
        ValuableDesertPopcornStand popcorn = Plugin.Awoken<ValuableDesertPopcornStand>("Popcorn", stand => Plugin.Add<Light>(stand, "Bulb"));
        // The chunk is built directly and started, while the tower goes through Awoken and is
        // never started. Both electricity systems must end with emission off.
        ValuableDesertEnergyCrystalChunk chunk = Plugin.Add<ValuableDesertEnergyCrystalChunk>(null, "Crystal Chunk");
        Plugin.Add<ParticleSystem>(chunk, "Electricity");
        ValuableDesertExplosiveTower tower = Plugin.Awoken<ValuableDesertExplosiveTower>("Tower", valuable => Plugin.Add<ParticleSystem>(valuable, "Electricity"));
        SemiAffectTorque torque = Plugin.Add<SemiAffectTorque>(null, "Torque");
        torque.gameObject.AddComponent<ParticleSystem>();
        SemiAffectZeroGravity zeroGravity = Item<SemiAffectZeroGravity>("Zero Gravity", "Glitter");
        ClownTrap clown = Plugin.Add<ClownTrap>(null, "Clown Trap");
        MeshRenderer clownNose = Plugin.Add<MeshRenderer>(clown, "Nose");
        clownNose.material = new Material(Shader.Find("Standard"));
        // The emission keyword is enabled here so that its later absence shows TrapActivate turned
        // it off.
        clownNose.material.EnableKeyword("_EMISSION");
        TrapTV tv = Item<TrapTV>("TV", "Screen");
        // TVScreen points at the created child, and TrapActivate must leave it inactive.
        tv.TVScreen = tv.transform.Find("Screen").gameObject;
        ChargingStation station = Plugin.Add<ChargingStation>(null, "Charging Station");
        station.lightParticle = Plugin.Add<ParticleSystem>(station, "Light Particle");
        station.fireflyParticles = Plugin.Add<ParticleSystem>(station, "Fireflies");
        Light stationLight = Plugin.Add<Light>(station, "Station Light");
        FlatScreenTV flatScreen = Plugin.Add<FlatScreenTV>(null, "Flat Screen");
        flatScreen.regularPlane = Plugin.Add<MeshRenderer>(flatScreen, "Plane").transform;
        MuseumLaserLogic museumLaser = Plugin.Add<MuseumLaserLogic>(null, "Museum Laser");
        ParticleSystem museumBeam = Plugin.Add<ParticleSystem>(museumLaser, "Beam");
        DeathPitSaveEffect deathPit = Plugin.Add<DeathPitSaveEffect>(null, "Death Pit Save");
        Cauldron cauldron = Plugin.Add<Cauldron>(null, "Cauldron");
        cauldron.explosion = Item<MonoBehaviour>("Cauldron Explosion", "Fire", "Particle Impact").gameObject;
        cauldron.lightGreen = Plugin.Add<Light>(cauldron, "Green");
        ExtractionHalloweenBeams beams = Plugin.Add<ExtractionHalloweenBeams>(null, "Halloween Beams");
        // The beam material gets a texture whose mip map bias must read 999 after Setup.
        beams.beamMaterial = new Material(Shader.Find("Standard")) { mainTexture = new Texture() };
        LevitationSphere sphere = Plugin.Add<LevitationSphere>(null, "Levitation Sphere");
        MeshRenderer box = Plugin.Add<MeshRenderer>(sphere, "Box");
        SemiLine line = Plugin.Add<SemiLine>(null, "Semi Line");
        PlayerDeathEffects death = Plugin.Add<PlayerDeathEffects>(null, "Death Effects");
        (death.bitWeakParticles, death.bitStrongParticles, death.fireParticles) =
            (Plugin.Add<ParticleSystem>(death, "Weak"), Plugin.Add<ParticleSystem>(death, "Strong"), Plugin.Add<ParticleSystem>(death, "Fire"));
        death.deathLight = Plugin.Add<Light>(death, "Death Light");
        ParticlePrefabExplosion explosion = Item<ParticlePrefabExplosion>("Part Prefab Explosion", "Point Light", "Fire");
        PlayerAvatarOverchargeVisuals overcharge = Item<PlayerAvatarOverchargeVisuals>("Overcharge Visuals", "PlayerAvatar Overcharge Particles", "PlayerAvatar Overcharge Light");
        PhysGrabBeam beam = Plugin.Add<PhysGrabBeam>(null, "Grab Beam");
        string[] impactParts = ["Particle Shockwave 2", "Particle Cracks", "Particle Ding Red", "Particle Ding White"];
        // The overcharge impact is a separate root holding the four impact parts, all expected off
        // after the beam's Start.
        beam.overchargeImpact = Parts(Plugin.Make(null, "Overcharge Impact").transform, impactParts);

        timeGlass.SetStateRPC(ValuableWizardTimeGlass.States.Active, default);
        radio.RadioTrapActivated();
        boombox.Start();
        burger.Discover(ValuableDiscoverGraphic.State.Discover);
        uranium.Discover(ValuableDiscoverGraphic.State.Discover);
        gumball.InstantiateHypnosisLines();
        trafficLight.RedState();
        valuableCamera.Explosion();
        chunk.Start();
        torque.Start();
        zeroGravity.Start();
        clown.TrapActivate();
        tv.TrapActivate();
        station.Start();
        // ChargingEffects' prefix returns false, while Start must already have turned off both
        // particle systems and cleared the station light.
        bool? stationEffects = Plugin.Prefix(typeof(ChargingStation), "ChargingEffects", station);
        flatScreen.LateStart();
        museumLaser.StatePoweringUp();
        deathPit.Start();
        cauldron.Start();
        beams.Setup();
        sphere.StateStart();
        line.Start();
        death.Trigger();
        explosion.Start();
        overcharge.Start();
        beam.Start();

        Assert.False(sand.gameObject.activeSelf);
        Assert.False(radio.trapActive);
        Assert.False(boombox.enabled);
        Assert.Equal(new Color(1f, 0f, 0.7f, 1f), gem.material.color);
        Assert.Equal(new Color(0f, 0.7f, 0f, 1f), mug.material.color);
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f), gumball.pointLight.color);
        Assert.False(gumball.particles[1].sizeOverLifetime.enabled);
        Assert.Equal(new Color(0.8585f, 0.8585f, 0.8585f, 0.2f), gumball.particles[1].main.startColor.color);
        Assert.False(trafficLight.zapParticles.emission.enabled || trafficLight.zapLight.enabled);
        Assert.False(cameraFlash.gameObject.activeSelf || cameraSmoke.gameObject.activeSelf);
        Assert.All(wand.GetComponentsInChildren<ParticleSystem>(true), particle => Assert.False(particle.emission.enabled));
        Assert.False(wand.GetComponentsInChildren<Light>()[0].enabled);
        Assert.Equal(Color.clear, popcorn.GetComponentsInChildren<Light>()[0].color);
        Assert.False(chunk.GetComponentsInChildren<ParticleSystem>()[0].emission.enabled);
        Assert.False(tower.GetComponentsInChildren<ParticleSystem>()[0].emission.enabled);
        Assert.False(torque.GetComponent<ParticleSystem>().emission.enabled);
        Plugin.AssertOff(zeroGravity, "Glitter");
        Assert.False(clownNose.material.IsKeywordEnabled("_EMISSION"));
        Assert.False(tv.TVScreen.activeSelf);
        Assert.False(station.lightParticle.emission.enabled || station.fireflyParticles.emission.enabled);
        Assert.False(stationEffects);
        Assert.Equal(Color.clear, stationLight.color);
        Assert.False(flatScreen.regularPlane.GetComponent<MeshRenderer>().enabled);
        Assert.False(museumBeam.emission.enabled);
        // A GameObject converts to false once it is destroyed, so this asserts that the death
        // pit's Start destroys its own object.
        Assert.False(deathPit.gameObject);
        Plugin.AssertOff(cauldron.explosion.transform, "Fire", "Particle Impact");
        Assert.Equal(Color.clear, cauldron.lightGreen.color);
        Assert.Equal(999f, beams.beamMaterial.mainTexture.mipMapBias);
        Assert.False(box.enabled);
        Assert.False(line.gameObject.activeSelf);
        Assert.False(death.bitWeakParticles.emission.enabled || death.bitStrongParticles.emission.enabled || death.fireParticles.emission.enabled);
        Assert.Equal(Color.clear, death.deathLight.color);
        // Unlike the Spawn case in the first test, a directly created explosion turns its Point
        // Light and Fire off in Start.
        Plugin.AssertOff(explosion, "Point Light", "Fire");
        Plugin.AssertOff(overcharge, "PlayerAvatar Overcharge Particles", "PlayerAvatar Overcharge Light");
        Assert.False(overcharge.enabled);
        Plugin.AssertOff(beam.overchargeImpact, impactParts);
        // These valuable, trap and level methods animate glows, flickers or lines. Each is
        // asserted skipped, one or more methods per type.
        Plugin.AssertSkipped(typeof(IceSawValuable), "TrapActivate");
        Plugin.AssertSkipped(typeof(PowerCrystalValuable), "GlowDim", "GlowMed", "GlowStrong");
        Plugin.AssertSkipped(typeof(BlenderValuable), "Update");
        Plugin.AssertSkipped(typeof(GumballValuable), "OpenEyes");
        Plugin.AssertSkipped(typeof(ValuableFlashlight), "ImpactFlicker");
        Plugin.AssertSkipped(typeof(ValuableDesertEnergyCrystalChunk), "VisualGlowLogic", "WiggleCrystalsLogic");
        Plugin.AssertSkipped(typeof(MusicBoxTrap), "MusicBoxStart");
        Plugin.AssertSkipped(typeof(MuseumLaserLogic), "SetLightIntensities", "LaserVisuals");
        Plugin.AssertSkipped(typeof(ExtractionHalloweenBeams), "SummonFlashTick");
        Plugin.AssertSkipped(typeof(CosmeticWorldObject), "BlinkLogic");
        Plugin.AssertSkipped(typeof(LineBetweenTwoPoints), "DrawLine");
    }
}
