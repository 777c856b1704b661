// Stand-in for UnityEngine audio components (AudioClip, AudioSource, AudioListener): they keep what plays and at what volume; no sound is made.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        // A one-shot leaves no state behind, and there is no sound to make.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }
}
