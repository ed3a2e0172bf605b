// Stand-in for the game's player, camera, flashlight and director classes.
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public static class SemiFunc
{
    public static bool isMultiplayer;

    public static bool IsMultiplayer()
    {
        return isMultiplayer;
    }
}

public class Sound
{
    public AudioSource Source;
    public float Volume;
}

public class PrefabRef
{
    public GameObject Prefab;
}

public class GameDirector : MonoBehaviour
{
    public List<PlayerAvatar> PlayerList = new List<PlayerAvatar>();

    public void Start()
    {
    }

    public void Update()
    {
    }
}

public class PlayerAvatar : MonoBehaviour
{
    public PhotonView photonView;

    public void FlashlightFlicker(float multiplier)
    {
    }
}

public class FlashlightController : MonoBehaviour
{
    public PlayerAvatar PlayerAvatar;
    public Light spotlight;
    public float lightOnSpeed;

    public void LightOn()
    {
    }

    public void FlickerSet(float multiplier)
    {
    }
}

public class FlashlightLightAim : MonoBehaviour
{
}

public class PlayerController : MonoBehaviour
{
    public void OverrideLookSpeed(float _lookSpeedTarget, float timeIn, float timeOut, float _time)
    {
    }
}

public class PlayerHealth : MonoBehaviour
{
    public enum EyeOverrideState
    {
        None
    }

    public enum Effect
    {
        None
    }

    public void EyeMaterialOverride(EyeOverrideState _state, float _time, int _priority)
    {
    }

    public void MaterialEffectOverride(Effect _effect)
    {
    }

    public void MaterialEffectOverrideRPC(int _effect, PhotonMessageInfo _info)
    {
    }
}

public class PlayerDeathEffects : MonoBehaviour
{
    public ParticleSystem bitWeakParticles;
    public ParticleSystem bitStrongParticles;
    public ParticleSystem fireParticles;
    public Light deathLight;

    public void Trigger()
    {
    }
}

public class PlayerAvatarOverchargeVisuals : MonoBehaviour
{
    public void Start()
    {
    }
}

public class PhysGrabber : MonoBehaviour
{
    public Sound loopSound;

    public void OverrideAimTransform(Transform _transform, float _time)
    {
    }
}

public class PhysGrabObject : MonoBehaviour
{
    public void GrabStarted(PhysGrabber player)
    {
    }
}

public class PhysGrabBeam : MonoBehaviour
{
    public Transform overchargeImpact;
    public LineRenderer lineRendererOverCharge;

    public void Start()
    {
    }
}

public class CameraAim : MonoBehaviour
{
    public void AimTargetSet(Vector3 position, float time, float speed, GameObject obj, int priority)
    {
    }

    public void AimTargetSoftSet(Vector3 position, float timeIn, float timeOut, float strength, GameObject obj, int priority)
    {
    }
}

public class CameraPosition : MonoBehaviour
{
    public void OverridePosition(Vector3 position, float time)
    {
    }
}

public class CameraZoom : MonoBehaviour
{
    public void OverrideZoomSet(float zoom, float time, float speedIn, float speedOut, GameObject obj, int priority)
    {
    }
}

public class CameraFreeze : MonoBehaviour
{
    public void Freeze(float time)
    {
    }
}

public class CameraGlitch : MonoBehaviour
{
    public void PlayLong()
    {
    }

    public void PlayLongHeal()
    {
    }

    public void PlayLongHurt()
    {
    }

    public void PlayShort()
    {
    }

    public void PlayShortHeal()
    {
    }

    public void PlayShortHurt()
    {
    }

    public void PlayTiny()
    {
    }

    public void PlayUpgrade()
    {
    }
}

public class CameraCrouchNoise : MonoBehaviour
{
}

public class CameraUpdate : MonoBehaviour
{
    public float updateRate;
}

public class RenderTextureMain : MonoBehaviour
{
    public void ChangeResolution(float width, float height, float time)
    {
    }

    public void ChangeSize(float width, float height, float time)
    {
    }

    public void Shake(float time)
    {
    }
}

public class PostProcessing : MonoBehaviour
{
    public void LensDistortionOverride(float amount, float timeIn, float timeOut, float time, GameObject obj)
    {
    }

    public void BloomOverride(float amount, float threshold, float timeIn, float timeOut, float time, GameObject obj, int priority)
    {
    }

    public void SaturationOverride(float amount, float timeIn, float timeOut, float time, GameObject obj, int priority)
    {
    }

    public void ContrastOverride(float amount, float timeIn, float timeOut, float time, GameObject obj, int priority)
    {
    }

    public void ResolutionOverride(float amount, float time)
    {
    }

    public void GrainIntensityOverride(float amount, float timeIn, float timeOut, float time, GameObject obj)
    {
    }
}

public class SpiralOnScreen : MonoBehaviour
{
    public void FadeIn()
    {
    }
}
