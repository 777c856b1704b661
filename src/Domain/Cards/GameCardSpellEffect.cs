using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// One effect of a spell. Applied to a character (LevelCharacter.SpellEffects) it is a copy
    /// that counts down: CurrentDurationValue holds the seconds left of an OverTime effect, or
    /// the points left of an AbsorbDamage pool. The effects a character carries are saved.
    /// </summary>
    public class GameCardSpellEffect
    {
        [JsonProperty("eft")]
        public GameCardSpell.EffectTypes EffectType;
        [JsonProperty("efv")]
        public float Value;
        [JsonProperty("efl")]
        public GameCardSpell.SpellLengths Length;
        // Seconds of an OverTime effect; for AbsorbDamage the size of the pool.
        [JsonProperty("efd")]
        public float Duration;
        [JsonProperty("efc")]
        public float CurrentDurationValue { get; set; }

        [JsonIgnore, XmlIgnore]
        public XQConsts.SpellCardTarget Target;
        [JsonIgnore, XmlIgnore]
        public GameCardSpell.EffectTriggers EffectTrigger;
        [JsonIgnore, XmlIgnore]
        public XQConsts.SpellSpecialEffects SpecialEffect;
        // Arrows fired at once by MultiArrows.
        [JsonIgnore, XmlIgnore]
        public int TargetsCount;
        // Weapon kinds a passive bonus applies to; null: any weapon.
        [JsonIgnore, XmlIgnore]
        public List<XQConsts.EquipSubCategories> FilterWeaponCategories;
        // What a Summon / SummonAllyTimed effect brings: an enemy caster summons enemies, the
        // hero's side summons allies.
        [JsonIgnore, XmlIgnore]
        public XQConsts.EnemiesTypes SummonEnemyType;
        [JsonIgnore, XmlIgnore]
        public XQConsts.AllyTypes SummonAllyType;

        public GameCardSpellEffect()
        {
        }

        /// <summary>
        /// An effect put straight on a character, such as the stun of a weapon affix: it lasts
        /// the given seconds (0: instant).
        /// </summary>
        public GameCardSpellEffect(GameCardSpell.EffectTypes effectType, float value, float duration)
            : this(effectType, value, XQConsts.SpellCardTarget.Enemy,
                  (duration > 0f ? GameCardSpell.SpellLengths.OverTime : GameCardSpell.SpellLengths.Instant), duration)
        {
        }

        public GameCardSpellEffect(GameCardSpell.EffectTypes effectType, float value, XQConsts.SpellCardTarget target, GameCardSpell.SpellLengths length, float duration)
        {
            EffectType = effectType;
            Value = value;
            Target = target;
            Length = length;
            Duration = duration;
            CurrentDurationValue = duration;
        }

        /// <summary>
        /// After loading: what is left can never exceed the full duration.
        /// </summary>
        public void Init()
        {
            if (CurrentDurationValue > Duration)
            {
                CurrentDurationValue = Duration;
            }
        }

        /// <summary>
        /// A fresh copy for one target, with its full duration.
        /// </summary>
        public GameCardSpellEffect Clone()
        {
            GameCardSpellEffect clone = (GameCardSpellEffect)MemberwiseClone();
            clone.CurrentDurationValue = Duration;
            return clone;
        }
    }
}
