using UnityEngine;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Plays the music of the menu scenes (Resources/Music). It outlives scene changes, so a track
    /// that two scenes share plays on; game scenes play their own music.
    /// </summary>
    public class MusicManager : MonoBehaviour
    {
        private static MusicManager instance;

        private AudioSource source;
        private string sceneMusic;
        private string playingMusic;

        public static MusicManager Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("MusicManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MusicManager>();
                    instance.source = go.AddComponent<AudioSource>();
                    instance.source.loop = true;
                }
                return instance;
            }
        }

        /// <summary>
        /// The music of the scene just loaded; null stops the music.
        /// </summary>
        public void SetSceneMusic(string music)
        {
            sceneMusic = music;
            PlaySceneMusic();
        }

        public void PlaySceneMusic()
        {
            if (string.IsNullOrEmpty(sceneMusic) || !XQContext.Settings.IsMusicOn)
            {
                StopMusic();
            }
            else if (playingMusic != sceneMusic || !source.isPlaying)
            {
                source.clip = Resources.Load<AudioClip>("Music/" + sceneMusic);
                source.Play();
                playingMusic = sceneMusic;
            }
        }

        public void StopMusic()
        {
            source.Stop();
            playingMusic = null;
        }
    }
}
