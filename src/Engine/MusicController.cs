using UnityEngine;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Looping music of a level, from Resources "Music/". Asking for the track already playing
    /// keeps it going unless a restart is asked; nothing plays while music is off in the settings.
    /// </summary>
    public class MusicController : MonoBehaviour
    {
        private AudioSource source;

        private void Awake()
        {
            source = gameObject.AddComponent<AudioSource>();
            source.loop = true;
            source.playOnAwake = false;
        }

        public void Play(string music, bool restart)
        {
            if (string.IsNullOrEmpty(music) || XQContext.Settings == null || !XQContext.Settings.IsMusicOn)
            {
                return;
            }
            if (!restart && source.isPlaying && XQContext.MusicFilePlaying == music)
            {
                return;
            }
            AudioClip clip = Resources.Load<AudioClip>("Music/" + music);
            if (clip != null)
            {
                source.clip = clip;
                source.Play();
                XQContext.MusicFilePlaying = music;
            }
        }

        public void Stop()
        {
            source.Stop();
            XQContext.MusicFilePlaying = null;
        }
    }
}
