// Stand-in for UnityEngine's AudioSource and AudioClip: a source plays by marking itself as playing.
namespace UnityEngine;

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip { get; set; }

    public bool mute { get; set; }

    public bool isPlaying { get; private set; }

    public void Play()
    {
        PlayHelper(this, 0);
    }

    public void Play(ulong delay)
    {
        PlayHelper(this, delay);
    }

    public void Play(double delay)
    {
        PlayHelper(this, 0);
    }

    public void PlayDelayed(float delay)
    {
        PlayHelper(this, 0);
    }

    public void PlayScheduled(double time)
    {
        PlayHelper(this, 0);
    }

    public void PlayOneShot(AudioClip clip)
    {
        PlayOneShotHelper(this, clip, 1f);
    }

    public void PlayOneShot(AudioClip clip, float volumeScale)
    {
        PlayOneShotHelper(this, clip, volumeScale);
    }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
    {
        PlayClipAtPoint(clip, position, 1f);
    }

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
    {
        // Ignores the position and volume and never destroys the object, unlike Unity, which
        // places it, sets its volume and removes it after the clip.
        AudioSource source = new GameObject("One shot audio").AddComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }

    public static void PlayHelper(AudioSource source, ulong delay)
    {
        source.isPlaying = true;
    }

    public static void PlayOneShotHelper(AudioSource source, AudioClip clip, float volumeScale)
    {
        source.isPlaying = true;
    }
}
