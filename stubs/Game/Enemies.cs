// Stand-in for the game's enemy classes.
using System.Collections.Generic;
using UnityEngine;

public class EnemySpinnyAnim : MonoBehaviour
{
    public ParticleSystem healParticle;
    public ParticleSystem hurtParticle;
    public ParticleSystem interruptParticle;
    public ParticleSystem moneyPrizeParticle;
    public ParticleSystem fullHealParticle;
    public ParticleSystem deathParticle;
    public ParticleSystem lightningParticle;
    public ParticleSystem lockInParticles;
    public ParticleSystem fullHealSmokeParticle;

    public void SetSpawn()
    {
    }

    public void TurnLightColor(Color color)
    {
    }

    public void LightUpWheel()
    {
    }

    public void TurnOnAllColorsBright()
    {
    }

    public void TurnOnAllColors()
    {
    }
}

public class EnemyHeartHugger : MonoBehaviour
{
    public ParticleSystem gasParticles;
    public ParticleSystem particlesShatteredDream;

    public void StateSpawn()
    {
    }

    public void VisualStateAggroBreaker()
    {
    }
}

public class EnemyShadowAnim : MonoBehaviour
{
    public ParticleSystem slapParticles;
    public ParticleSystem shockwaveParticles;

    public void Awake()
    {
    }
}

public class EnemyGnome : MonoBehaviour
{
    public void OnSpawn()
    {
    }
}

public class EnemyBang : MonoBehaviour
{
    public void OnSpawn()
    {
    }
}

public class FloaterAttackLogic : MonoBehaviour
{
    public enum FloaterAttackState
    {
        Idle
    }

    public Transform sphereEffects;
    public ParticleSystem upParticle;
    public ParticleSystem downParticle;
    public GameObject linePrefab;

    public void StateSet(FloaterAttackState _state)
    {
    }
}

public class EnemyHunter : MonoBehaviour
{
    public void OnInvestigate()
    {
    }
}

public class EnemySlowMouthAttached : MonoBehaviour
{
    public enum State
    {
        Idle
    }

    public MeshRenderer pukeCapsuleRenderer;

    public void StateSet(State _state)
    {
    }
}

public class SlowWalkerAttack : MonoBehaviour
{
    public void Start()
    {
    }
}

public class SlowWalkerSparkEffect : MonoBehaviour
{
    public void ToggleSparkEffect()
    {
    }
}

public class SlowProjectile : MonoBehaviour
{
    public void Awake()
    {
    }
}

public class EnemySnatcher : MonoBehaviour
{
    public void Start()
    {
    }

    public void DeathParticles()
    {
    }
}

public class EnemySnatcherDeathVisual : MonoBehaviour
{
    public void Awake()
    {
    }
}

public class EnemyTricycle : MonoBehaviour
{
    public void OnSpawn()
    {
    }
}

public class EnemyTricycleVisuals : MonoBehaviour
{
    public class TricycleWheel
    {
        public void ApplyShakeImpulse(float strength, float duration)
        {
        }
    }

    public class TricycleHandlebars
    {
        public void ApplyShakeImpulse(float strength, float duration)
        {
        }
    }

    public void ImpulseImpact(float strength)
    {
    }

    public void ImpulseBodyShake(float strength, float duration)
    {
    }
}

public class EnemyOogly : MonoBehaviour
{
    public AnimationCurve animationCurveSpotlightIntro;
    public AnimationCurve animationCurveSpotlightOutro;
    public List<ParticleSystem> particlesSpotlight = new List<ParticleSystem>();
    public List<ParticleSystem> particlesSpotlightEvil = new List<ParticleSystem>();
    public List<ParticleSystem> particlesTeleportLoop = new List<ParticleSystem>();
    public List<ParticleSystem> particlesTeleportEnd = new List<ParticleSystem>();
    public List<ParticleSystem> particlesHitPlayer = new List<ParticleSystem>();
    public List<ParticleSystem> particlesTeleportIn = new List<ParticleSystem>();
    public List<ParticleSystem> particlesTeleportOut = new List<ParticleSystem>();
    public ParticleSystem particlesEvilEyes;
    public float spotlightMaxIntensity;

    public void Start()
    {
    }

    public void StateTeleportIn()
    {
    }

    public void StateTeleportOut()
    {
    }

    public void StateWrestlePlayer()
    {
    }

    public void StateLeave()
    {
    }

    public void StateFindCeiling()
    {
    }
}
