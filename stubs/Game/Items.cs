// Stand-in for the game's item classes: staffs, guns, mines, carts, cannons and the rest.
using System.Collections.Generic;
using UnityEngine;

public class ItemStaffVoid : MonoBehaviour
{
    public PrefabRef projectilePrefab;
    public PrefabRef prefabToInstantiateOnHit;
    public Sound choir01Sound;
    public Sound choir02Sound;
    public Sound loadedHighSoundLoop;

    public void Start()
    {
    }

    public void StateCharging()
    {
    }

    public void LightningSFX()
    {
    }
}

public class ItemStaffTorque : MonoBehaviour
{
    public PrefabRef projectilePrefab;
    public Sound choir01Sound;
    public Sound choir02Sound;
    public Sound loadedHighSoundLoop;

    public void Awake()
    {
    }

    public void StateCharging()
    {
    }

    public void LightningSFX()
    {
    }
}

public class ItemStaffZeroGravity : MonoBehaviour
{
    public PrefabRef projectilePrefab;
    public Sound choir01Sound;
    public Sound choir02Sound;
    public Sound loadedHighSoundLoop;

    public void Start()
    {
    }

    public void StateCharging()
    {
    }

    public void LightningSFX()
    {
    }
}

public class ItemGunMuzzleFlash : MonoBehaviour
{
    public void ActivateAllEffects()
    {
    }
}

public class ItemGunBullet : MonoBehaviour
{
    public void ActivateAll()
    {
    }

    public void Update()
    {
    }
}

public class ItemGunLaser : MonoBehaviour
{
    public ParticleSystem particleBuildUp;

    public void Start()
    {
    }
}

public class ItemMine : MonoBehaviour
{
    public void StateArming()
    {
    }

    public void AnimateLight()
    {
    }
}

public class ItemMineStun : MonoBehaviour
{
    public ParticleSystem particleFlash;
    public ParticleSystem particleLightning;

    public void OnTriggered()
    {
    }
}

public class ItemUpgrade : MonoBehaviour
{
    public void PlayerUpgrade()
    {
    }
}

public class ItemHealthPack : MonoBehaviour
{
    public ParticleSystem[] rejectParticles;

    public void Start()
    {
    }
}

public class ItemVehicle : MonoBehaviour
{
    public void Awake()
    {
    }
}

public class ItemStunBaton : MonoBehaviour
{
    public GameObject stunBatonEffects;

    public void Start()
    {
    }

    public void PlayParticles()
    {
    }
}

public class ItemLadder : MonoBehaviour
{
    public void FlickerBridge()
    {
    }
}

public class ItemOrb : MonoBehaviour
{
    public void SphereAnimatePieces()
    {
    }
}

public class PhysGrabCart : MonoBehaviour
{
    public Transform thrustEffect;

    public void Start()
    {
    }
}

public class ItemCartLaser : MonoBehaviour
{
    public Light warningLight1Light;

    public void ShootParticles(bool playing)
    {
    }
}

public class ItemCartLaserBuildupMeter : MonoBehaviour
{
    public void Start()
    {
    }
}

public class ItemCartCannon : MonoBehaviour
{
    public void ShootParticlesPlay()
    {
    }
}

public class ItemCartCannonMain : MonoBehaviour
{
    public void StateActive()
    {
    }
}

public class ChargingStation : MonoBehaviour
{
    public ParticleSystem lightParticle;
    public ParticleSystem fireflyParticles;

    public void Start()
    {
    }

    public void ChargingEffects()
    {
    }
}
