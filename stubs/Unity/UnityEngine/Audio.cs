// Stand-in for UnityEngine audio components (AudioClip, AudioSource): they keep what plays; no sound is made.
namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        // A one-shot leaves no state behind, and there is no sound to make.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
    }
}
