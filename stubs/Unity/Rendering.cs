// Stand-in for UnityEngine's renderers, materials, shaders, lights, particle systems and colliders.
using System.Collections.Generic;

namespace UnityEngine;

public class Renderer : Component
{
    public bool enabled { get; set; } = true;

    /// <summary>
    /// Returns the assigned material as it is, unlike Unity, whose getter gives the renderer its
    /// own copy of the shared material on first use.
    /// </summary>
    public Material material { get; set; }
}

public class MeshRenderer : Renderer
{
}

public class LineRenderer : Renderer
{
    public Color startColor { get; set; }

    public Color endColor { get; set; }
}

public class Shader : Object
{
    private static readonly Dictionary<string, int> propertyIds = new Dictionary<string, int>();

    public static Shader Find(string name)
    {
        // Always returns a shader here, unlike Unity, which returns null for a name it can't find.
        return new Shader { name = name };
    }

    /// <summary>
    /// One id per property name, counted from 1.
    /// </summary>
    public static int PropertyToID(string name)
    {
        lock (propertyIds)
        {
            if (!propertyIds.TryGetValue(name, out int id))
            {
                id = propertyIds.Count + 1;
                propertyIds[name] = id;
            }
            return id;
        }
    }
}

public class Texture : Object
{
    public float mipMapBias { get; set; }
}

public class Material : Object
{
    private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
    private readonly HashSet<string> keywords = new HashSet<string>();

    /// <summary>
    /// The shader argument is dropped here; Unity keeps it as the material's shader.
    /// </summary>
    public Material(Shader shader)
    {
    }

    public Color color
    {
        get { return GetColor("_Color"); }
        set { colors["_Color"] = value; }
    }

    public Texture mainTexture { get; set; }

    public void SetColor(string name, Color value)
    {
        colors[name] = value;
    }

    public Color GetColor(string name)
    {
        return colors.GetValueOrDefault(name);
    }

    public void EnableKeyword(string keyword)
    {
        keywords.Add(keyword);
    }

    public void DisableKeyword(string keyword)
    {
        keywords.Remove(keyword);
    }

    public bool IsKeywordEnabled(string keyword)
    {
        return keywords.Contains(keyword);
    }
}

public class Light : Behaviour
{
    public Color color { get; set; } = new Color(1f, 1f, 1f);

    public float intensity { get; set; } = 1f;
}

public class CapsuleCollider : Component
{
    public float radius { get; set; } = 0.5f;
}

public class ParticleSystem : Component
{
    private bool emissionEnabled = true;
    private bool sizeOverLifetimeEnabled = true;
    private MinMaxGradient startColor;
    private MinMaxGradient trailColorOverLifetime;
    private MinMaxGradient trailColorOverTrail;

    public EmissionModule emission => new EmissionModule(this);

    public MainModule main => new MainModule(this);

    public SizeOverLifetimeModule sizeOverLifetime => new SizeOverLifetimeModule(this);

    public TrailModule trails => new TrailModule(this);

    public struct EmissionModule
    {
        private readonly ParticleSystem system;

        internal EmissionModule(ParticleSystem system)
        {
            this.system = system;
        }

        public bool enabled
        {
            get { return system.emissionEnabled; }
            set { system.emissionEnabled = value; }
        }
    }

    public struct MainModule
    {
        private readonly ParticleSystem system;

        internal MainModule(ParticleSystem system)
        {
            this.system = system;
        }

        public MinMaxGradient startColor
        {
            get { return system.startColor; }
            set { system.startColor = value; }
        }
    }

    public struct SizeOverLifetimeModule
    {
        private readonly ParticleSystem system;

        internal SizeOverLifetimeModule(ParticleSystem system)
        {
            this.system = system;
        }

        public bool enabled
        {
            get { return system.sizeOverLifetimeEnabled; }
            set { system.sizeOverLifetimeEnabled = value; }
        }
    }

    public struct TrailModule
    {
        private readonly ParticleSystem system;

        internal TrailModule(ParticleSystem system)
        {
            this.system = system;
        }

        public MinMaxGradient colorOverLifetime
        {
            get { return system.trailColorOverLifetime; }
            set { system.trailColorOverLifetime = value; }
        }

        public MinMaxGradient colorOverTrail
        {
            get { return system.trailColorOverTrail; }
            set { system.trailColorOverTrail = value; }
        }
    }

    public struct MinMaxGradient
    {
        public Color color { get; set; }

        public Color colorMin { get; set; }

        public Color colorMax { get; set; }

        public static implicit operator MinMaxGradient(Color color)
        {
            return new MinMaxGradient { color = color, colorMin = color, colorMax = color };
        }
    }
}
