// Stand-in for the game's level, extraction, trap and effect classes.
using Photon.Pun;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public void PlayerSpawn()
    {
    }
}

public class Module : MonoBehaviour
{
    public void Start()
    {
    }
}

public class PropLight : MonoBehaviour
{
}

public class Fireplace : MonoBehaviour
{
}

public class StartRoom : MonoBehaviour
{
    public void Start()
    {
    }
}

public class TutorialDoor : MonoBehaviour
{
    public GameObject emojiScreenGlitch;

    public void Start()
    {
    }
}

public class RoundDirector : MonoBehaviour
{
    public void ExtractionCompletedAllCheck()
    {
    }
}

public class ExtractionPoint : MonoBehaviour
{
    public GameObject emojiScreenGlitch;
    public AnimationCurve tubeSlamDown;
    public Sound soundAlarm;
    public Sound soundAlarmGlobal;
    public Sound soundAlarmFinal;

    public void ButtonPress()
    {
    }

    public void ExtractionPointSurplusRPC(int surplus, PhotonMessageInfo _info)
    {
    }

    public void HitCeiling()
    {
    }
}

public class ExtractionHalloweenBeams : MonoBehaviour
{
    public Material beamMaterial;

    public void Setup()
    {
    }

    public void SummonFlashTick()
    {
    }
}

public class ExtractionHalloweenAudio : MonoBehaviour
{
    public void Update()
    {
    }
}

public class TruckHealer : MonoBehaviour
{
    public void Heal(PlayerAvatar playerAvatar)
    {
    }
}

public class DeathPitSaveEffect : MonoBehaviour
{
    public void Start()
    {
    }
}

public class Cauldron : MonoBehaviour
{
    public GameObject explosion;
    public Light lightGreen;

    public void Start()
    {
    }
}

public class FlatScreenTV : MonoBehaviour
{
    public Transform regularPlane;

    public void LateStart()
    {
    }
}

public class MuseumLaserLogic : MonoBehaviour
{
    public void SetLightIntensities(float intensity)
    {
    }

    public void LaserVisuals()
    {
    }

    public void StatePoweringUp()
    {
    }
}

public class ClownTrap : MonoBehaviour
{
    public void TrapActivate()
    {
    }
}

public class TrapTV : MonoBehaviour
{
    public GameObject TVScreen;

    public void TrapActivate()
    {
    }
}

public class TrapRadio : MonoBehaviour
{
    public bool trapActive;

    public void RadioTrapActivated()
    {
    }
}

public class MusicBoxTrap : MonoBehaviour
{
    public void MusicBoxStart()
    {
    }
}

public class AssetManager : MonoBehaviour
{
    public static AssetManager instance;
    public GameObject prefabTeleportEffect;
}

public class ParticlePrefabExplosion : MonoBehaviour
{
    public Light light;
    public ParticleSystem particleFire;

    public void Start()
    {
    }
}

public class ParticleScriptExplosion : MonoBehaviour
{
    public GameObject explosionPrefab;

    public ParticlePrefabExplosion Spawn(Vector3 position, float size, int damage, int enemyDamage, float forceMulti, bool onlyParticleEffect, bool disableSound, float shakeMultiplier, float enemyForceMulti)
    {
        GameObject explosion = (GameObject)Object.Instantiate(explosionPrefab, position, default);
        return explosion.GetComponent<ParticlePrefabExplosion>();
    }
}

public class ParticleDistance : MonoBehaviour
{
    public void Awake()
    {
    }
}

public class AnimatronicSceneActor : MonoBehaviour
{
    public void ParticleImpulse()
    {
    }
}

public class CosmeticWorldObject : MonoBehaviour
{
    public void BlinkLogic()
    {
    }
}

public class SemiLine : MonoBehaviour
{
    public void Start()
    {
    }
}

public class SemiLaser : MonoBehaviour
{
    public Transform graceTransform;

    public void LaserActive(Vector3 startPosition, Vector3 endPosition, bool isHitting, float width, float timeIn, float timeOut)
    {
    }
}

public class SemiPuke : MonoBehaviour
{
    public void Start()
    {
    }
}

public class SemiAffectTorque : MonoBehaviour
{
    public void Start()
    {
    }
}

public class SemiAffectZeroGravity : MonoBehaviour
{
    public void Start()
    {
    }
}

public class LevitationSphere : MonoBehaviour
{
    public void StateStart()
    {
    }
}

public class LineBetweenTwoPoints : MonoBehaviour
{
    public void DrawLine(Vector3 point1, Vector3 point2)
    {
    }
}

public class AudioLowPassLogic : MonoBehaviour
{
    public void Setup()
    {
    }
}
