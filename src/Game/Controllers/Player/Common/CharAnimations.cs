using System.Collections.Generic;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player.Common
{
    /// <summary>
    /// Clip lengths of a character's animator and the lengths its attacks are played at. Attack
    /// option n (zero-based) plays the clip slot "Attack{n+1}", or "AttackRange{n+1}" for shots.
    /// </summary>
    public class CharAnimations
    {
        private readonly CharBaseController owner;
        private readonly Dictionary<string, float> baseLengths = new Dictionary<string, float>();
        private readonly Dictionary<string, float> targetLengths;
        private readonly Dictionary<string, string> trailDirections;
        private readonly float defaultTargetLength;

        /// <summary>
        /// Lengths are taken from the clips the controller plays (an override where one is set),
        /// under the slot's name and the override clip's own name. targetLengths and
        /// trailDirections are keyed by slot name and may be null; attacks without a target length
        /// take defaultTargetLength (the weapon's attack time).
        /// </summary>
        public CharAnimations(CharBaseController owner, AnimatorOverrideController controller, Dictionary<string, float> targetLengths, Dictionary<string, string> trailDirections, float defaultTargetLength)
        {
            this.owner = owner;
            this.targetLengths = targetLengths;
            this.trailDirections = trailDirections;
            this.defaultTargetLength = defaultTargetLength;

            if (controller != null)
            {
                var overrides = new List<KeyValuePair<AnimationClip, AnimationClip>>(controller.overridesCount);
                controller.GetOverrides(overrides);
                foreach (var pair in overrides)
                {
                    AnimationClip clip = (pair.Value != null ? pair.Value : pair.Key);
                    baseLengths[pair.Key.name] = clip.length;
                    if (pair.Value != null)
                    {
                        baseLengths[pair.Value.name] = clip.length;
                    }
                }
            }
        }

        /// <summary>
        /// Number of consecutive "Attack1".."AttackN" slots of the animator.
        /// </summary>
        public int AttacksCount
        {
            get {
                int count = 0;
                while (baseLengths.ContainsKey(GetAttackName(count, false)))
                {
                    count++;
                }
                return count;
            }
        }

        /// <summary>
        /// 0 when the animator has no such clip.
        /// </summary>
        public float GetBaseLength(string clipName)
        {
            float length;
            return baseLengths.TryGetValue(clipName, out length) ? length : 0f;
        }

        /// <summary>
        /// A shot without its own clip uses the melee clip of the option; without any clip the
        /// target length is returned, so the attack plays at speed 1.
        /// </summary>
        public float GetBaseLength(int option, bool ranged)
        {
            float length = GetBaseLength(GetAttackName(option, ranged));
            if (length <= 0f && ranged)
            {
                length = GetBaseLength(GetAttackName(option, false));
            }
            return length > 0f ? length : GetTargetLength(option, ranged);
        }

        public float GetTargetLength(int option, bool ranged)
        {
            float length;
            if (targetLengths == null || !targetLengths.TryGetValue(GetAttackName(option, ranged), out length) || length <= 0f)
            {
                length = defaultTargetLength;
            }
            return length > 0f ? length : 1f;
        }

        /// <summary>
        /// The character's own table first; otherwise the swings alternate, left to right first.
        /// </summary>
        public string GetTrailDirection(int option)
        {
            string direction;
            if (trailDirections != null && trailDirections.TryGetValue(GetAttackName(option, false), out direction) && !string.IsNullOrEmpty(direction))
            {
                return direction;
            }
            return (option % 2 == 0 ? "LR" : "RL");
        }

        /// <summary>
        /// Just in front of the body, from half the height up to 70% for the third swing of a
        /// combo.
        /// </summary>
        public Vector3 GetTrailOffset(int option)
        {
            return new Vector3(0f, owner.ColliderHeight * (0.5f + 0.1f * (option % 3)), owner.ColliderRadius);
        }

        /// <summary>
        /// The clip slot of attack option n; per-attack tables (lengths, trails, sounds) use it as key.
        /// </summary>
        public static string GetAttackName(int option, bool ranged)
        {
            return (ranged ? "AttackRange" : "Attack") + (option + 1);
        }
    }
}
