// Stand-in for the game's valuable classes.
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

public class ValuableDiscoverGraphic : MonoBehaviour
{
    public enum State
    {
        Discover
    }
}

public class ValuableObject : MonoBehaviour
{
    public void Discover(ValuableDiscoverGraphic.State _state)
    {
    }
}

public class JackhammerValuable : MonoBehaviour
{
    public enum States
    {
        Idle,
        Active
    }

    public States currentState;

    public void SetState(States state)
    {
        currentState = state;
    }

    public void SetStateRPC(States state, PhotonMessageInfo _info)
    {
        currentState = state;
    }
}

public class IceSawValuable : MonoBehaviour
{
    public enum States
    {
        Idle,
        Active
    }

    public States currentState;

    public void SetState(States state)
    {
        currentState = state;
    }

    public void SetStateRPC(States state, PhotonMessageInfo _info)
    {
        currentState = state;
    }

    public void TrapActivate()
    {
    }
}

public class ScreamDollValuable : MonoBehaviour
{
    public enum States
    {
        Normal,
        Detect,
        Scream
    }

    public States currentState;

    public void SetState(States state)
    {
        currentState = state;
    }

    public void SetStateRPC(States state, PhotonMessageInfo _info)
    {
        currentState = state;
    }
}

public class ValuableWizardTimeGlass : MonoBehaviour
{
    public enum States
    {
        Idle,
        Active
    }

    public void SetStateRPC(States state, PhotonMessageInfo _info)
    {
    }
}

public class TrafficLightValuable : MonoBehaviour
{
    public bool flickering;
    public ParticleSystem zapParticles;
    public Light zapLight;

    public bool IsFlickering()
    {
        return flickering;
    }

    public void RedState()
    {
    }
}

public class PowerCrystalValuable : MonoBehaviour
{
    public void GlowDim()
    {
    }

    public void GlowMed()
    {
    }

    public void GlowStrong()
    {
    }
}

public class GumballValuable : MonoBehaviour
{
    public Light pointLight;
    public ParticleSystem[] particles;

    public void InstantiateHypnosisLines()
    {
    }

    public void OpenEyes()
    {
    }
}

public class ValuablePropSwitch : MonoBehaviour
{
    public void Setup()
    {
    }
}

public class BlenderValuable : MonoBehaviour
{
    public void Update()
    {
    }
}

public class ValuableBoombox : MonoBehaviour
{
    public void Start()
    {
    }
}

public class ValuableCamera : MonoBehaviour
{
    public void Explosion()
    {
    }
}

public class ValuableStarWand : MonoBehaviour
{
    public ParticleSystem particle;

    public void Awake()
    {
    }
}

public class ValuableFlashlight : MonoBehaviour
{
    public void ImpactFlicker()
    {
    }
}

public class CrystalBallValuable : MonoBehaviour
{
    public void StateActive()
    {
    }
}

public class ValuableDesertPopcornStand : MonoBehaviour
{
    public void Awake()
    {
    }
}

public class ValuableDesertEnergyCrystalChunk : MonoBehaviour
{
    public void Start()
    {
    }

    public void VisualGlowLogic()
    {
    }

    public void WiggleCrystalsLogic()
    {
    }
}

public class ValuableDesertZeroGravCrystal : MonoBehaviour
{
    public void Start()
    {
    }
}

public class ValuableDesertExplosiveTower : MonoBehaviour
{
    public void Awake()
    {
    }
}
