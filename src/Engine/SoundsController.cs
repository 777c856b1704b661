using UnityEngine;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Sound effects of the level world (pickups, breaking objects, checkpoints), played on one
    /// AudioSource of the scene object. Clips come from Resources "Sounds/"; nothing plays while
    /// sound is off in the settings.
    /// </summary>
    public class SoundsController
    {
        private readonly AudioSource source;

        public SoundsController(GameObject owner)
        {
            source = owner.AddComponent<AudioSource>();
            source.playOnAwake = false;
        }

        public void Play(string path)
        {
            if (XQContext.Settings == null || !XQContext.Settings.IsSoundOn)
            {
                return;
            }
            AudioClip clip = Resources.Load<AudioClip>("Sounds/" + path);
            if (clip != null)
            {
                source.PlayOneShot(clip);
            }
        }
    }
}
