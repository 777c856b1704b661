using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player.Common
{
    /// <summary>
    /// Sounds of one character, played on its own AudioSource from Resources "Sounds/Chars/" and
    /// "Sounds/Spells/", only while sound is on. Names "NA" and "x" in the stat tables mean none.
    /// </summary>
    public class CharSounds
    {
        private readonly CharBaseController owner;
        private AudioSource source;

        public CharSounds(CharBaseController owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A female voice uses the "_f" take of the sound when there is one.
        /// </summary>
        public void PlaySpellSfx(string sfxName, bool isFemale)
        {
            Play("Spells/" + sfxName, isFemale);
        }

        public void PlayAttackSfx(int option)
        {
            PlayAttackSfx(option, false);
        }

        /// <summary>
        /// Enemies and allies have a sound per attack slot (SfxTypes); other characters use their
        /// one attack sound.
        /// </summary>
        public void PlayAttackSfx(int option, bool ranged)
        {
            string sfxName = owner.Char.SfxAttackName;
            Enemy enemy = owner.Char as Enemy;
            if (enemy != null && enemy.SfxTypes != null)
            {
                enemy.SfxTypes.TryGetValue(CharAnimations.GetAttackName(option, ranged), out sfxName);
            }
            PlayChar(sfxName);
        }

        public void PlayHurtSfx()
        {
            PlayChar(owner.Char.SfxHurtName);
        }

        public void PlayDeathSfx()
        {
            PlayChar(owner.Char.SfxDeathName);
        }

        private void PlayChar(string sfxName)
        {
            if (!string.IsNullOrEmpty(sfxName) && sfxName != "NA" && sfxName != "x")
            {
                Play("Chars/" + sfxName, false);
            }
        }

        private void Play(string path, bool isFemale)
        {
            if (XQContext.Settings == null || !XQContext.Settings.IsSoundOn)
            {
                return;
            }
            AudioClip clip = (isFemale ? Resources.Load<AudioClip>("Sounds/" + path + "_f") : null);
            if (clip == null)
            {
                clip = Resources.Load<AudioClip>("Sounds/" + path);
            }
            if (clip != null)
            {
                if (source == null)
                {
                    source = owner.gameObject.AddComponent<AudioSource>();
                    source.playOnAwake = false;
                }
                source.PlayOneShot(clip);
            }
        }
    }
}
