/*
 * Models the shared combat state of a game character: its saved fields, its equipment, its known
 * spells and its temporary spell effects. Derived values such as max HP and MP, current stats,
 * damage, armor, regen, dodge, crit and speed factors are recomputed on every call from three
 * sources. These are the base fields, the equipment list from EquipmentSlots and the spell
 * effects. Nothing is cached, so a change to equipment or effects shows up on the next query.
 * After a load, Init must run before the derived getters, because it restores null collections and
 * initialises each child card. InitForNewGame refills HP and MP from those same getters and clears
 * temporary effects.
 */
using Assets.Scripts.Engine.Input;
using Newtonsoft.Json;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// Derived classes supply the character type, base move speed, default name and save
    /// preparation; everything else is shared logic.
    /// </summary>
    public abstract class LevelCharacter
    {
        /// <summary>
        /// Fields with a JsonProperty are written under these short keys, so renaming a key breaks
        /// reading existing saves while renaming the C# field does not.
        /// </summary>
        [JsonProperty("sts")]
        public XQConsts.CharStatuses Status;
        [JsonProperty("cid")]
        public string CharId;
        [JsonProperty("eci")]
        public string EvokerCharId;
        [JsonProperty("chl")]
        public int CharLevel;
        [JsonProperty("cnm")]
        public string Name;
        /// <summary>
        /// Fields marked JsonIgnore and XmlIgnore are not stored in saves, so after loading they
        /// keep whatever value the object had before deserialisation filled it in.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int XPPerKill;
        [JsonProperty("stts")]
        public CharStats Stats;
        [JsonIgnore, XmlIgnore]
        public float SpellPtsPerLevel;

        [JsonIgnore, XmlIgnore]
        public string SfxDeathName;
        [JsonIgnore, XmlIgnore]
        public string SfxHurtName;
        [JsonIgnore, XmlIgnore]
        public string SfxAttackName;
        [JsonIgnore, XmlIgnore]
        public string SfxTaunt;
        [JsonIgnore, XmlIgnore]
        public string SfxSteps;

        [JsonIgnore, XmlIgnore]
        public Color BloodColor;
        [JsonIgnore, XmlIgnore]
        public float BloodScale;
        [JsonIgnore, XmlIgnore]
        public float[] HitYRange;
        [JsonIgnore, XmlIgnore]
        public float HitCenterOffset;
        /// <summary>
        /// Base value only; GetMaxHealthPoints adds ten per point of current Con plus equipment
        /// life bonuses.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int HPMax;
        /// <summary>
        /// Base value only; GetMaxMagicPoints adds ten per point of current Int plus equipment
        /// magic bonuses.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int MPMax;
        [JsonIgnore, XmlIgnore]
        public int BaseMaxItemsCount;
        [JsonProperty("ixff")]
        public bool IsFemale;
        /// <summary>
        /// Saved current HP; RemoveHealthPoints keeps it at zero or above and
        /// IncreaseCurrentHealthPoints caps it at GetMaxHealthPoints.
        /// </summary>
        [JsonProperty("cuhpp")]
        public int HPCurrent;
        [JsonProperty("cumpp")]
        public int MPCurrent;
        /// <summary>
        /// Set only by RemoveHealthPoints when an Ally dies, and reset to zero by InitForNewGame.
        /// </summary>
        [JsonProperty("dtmr")]
        public float DeathTimer;

        [JsonProperty("eqsss")]
        public CharEquipmentSlots EquipmentSlots;

        /// <summary>
        /// Known spells, both passive and active; passive ones feed damage and armor directly,
        /// active ones need a button binding to be cast.
        /// </summary>
        [JsonProperty("spls")]
        public List<GameCardSpell> Spells;

        [JsonProperty("itef")]
        public List<GameCardItem> ItemEffects;
        /// <summary>
        /// Temporary effects currently on the character; most derived getters read this list, so
        /// adding or removing an entry changes stats at once.
        /// </summary>
        [JsonProperty("spef")]
        public List<GameCardSpellEffect> SpellEffects;

        public abstract void PrepareForSave();

        [JsonIgnore, XmlIgnore]
        public abstract XQConsts.CharTypes CharType { get; }

        public abstract float GetBaseMoveSpeed();

        protected abstract string GetCharacterName();

        /// <summary>
        /// Fills in every collection and gives the character a fresh random id and Normal status;
        /// deserialisation can then overwrite these, including with nulls.
        /// </summary>
        public LevelCharacter()
        {
            CharId = Guid.NewGuid().ToString();
            Status = XQConsts.CharStatuses.Normal;
            Stats = new CharStats();
            Spells = new List<GameCardSpell>();
            ItemEffects = new List<GameCardItem>();
            SpellEffects = new List<GameCardSpellEffect>();
            EquipmentSlots = new CharEquipmentSlots();
        }

        /// <summary>
        /// The single source of equipment for every derived getter below; callers still check for
        /// null before summing over it.
        /// </summary>
        protected List<GameCardEquipment> GetEquipments() 
        {
            return EquipmentSlots.GetAsList();
        }

        /// <summary>
        /// True only for Normal status; any other status, Dead included, counts as not playing.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public virtual bool IsPlaying
        {
            get 
            {
                return (Status == XQConsts.CharStatuses.Normal);
            }
        }

        /// <summary>
        /// Repairs state after deserialisation: a null or empty name is taken from the derived
        /// class, null lists and slots are recreated, and then the slots and every spell, item
        /// effect and spell effect are initialised in turn.
        /// </summary>
        public virtual void Init()
        {
            if (string.IsNullOrEmpty(Name))
            {
                Name = GetCharacterName();
            }
            if (Spells == null)
            {
                Spells = new List<GameCardSpell>();
            }
            if (ItemEffects == null)
            {
                ItemEffects = new List<GameCardItem>();
            }
            if (SpellEffects == null)
            {
                SpellEffects = new List<GameCardSpellEffect>();
            }

            if (EquipmentSlots == null)
            {
                EquipmentSlots = new CharEquipmentSlots();
            }
            // Runs even when the slots were just recreated, so the slots object is always
            // initialised before the derived getters read from it.
            this.EquipmentSlots.Init();

            foreach (GameCardSpell spell in Spells)
            {
                spell.Init();
            }

            foreach (GameCardItem item in ItemEffects)
            {
                item.Init();
            }

            foreach (GameCardSpellEffect spellEffect in SpellEffects)
            {
                spellEffect.Init();
            }
        }

        /// <summary>
        /// Integer halving floors the result, and the floor of one keeps this from ever killing: 7
        /// becomes 3, and 1 becomes 0 and is then raised back to 1. A character already at 0 HP is
        /// left alone.
        /// </summary>
        public void RemoveHalfHP()
        {
            if (HPCurrent > 0)
            {
                HPCurrent = HPCurrent / 2;

                if (HPCurrent < 1)
                {
                    HPCurrent = 1;
                }
            }
        }

        /// <summary>
        /// HP and MP are refilled from the current derived maxima, so equipment must already be in
        /// place for the refill to include its bonuses.
        /// </summary>
        public void InitForNewGame()
        {
            Status = XQConsts.CharStatuses.Normal;
            HPCurrent = GetMaxHealthPoints();
            MPCurrent = GetMaxMagicPoints();
            // Temporary spell and item effects are replaced with empty lists rather than cleared,
            // so any other holder of the old lists keeps the old entries.
            SpellEffects = new List<GameCardSpellEffect>();
            ItemEffects = new List<GameCardItem>();
            DeathTimer = 0;

            // Only the spells themselves are reset; the list of known spells is kept.
            if (Spells != null)
            {
                foreach (GameCardSpell spell in Spells)
                {
                    spell.InitForNewGame();
                }
            }
        }

       /// <summary>
       /// The four elemental damage buffs exclude each other: adding any one of them first removes
       /// one existing entry of each elemental type, so a fire buff replaces a standing ice buff.
       /// Other effect types are appended without any check, so duplicates can build up.
       /// </summary>
       public void AddSpellEffect(GameCardSpellEffect effect)
        {
            if (effect.EffectType == GameCardSpell.EffectTypes.AddFireDamage ||
                effect.EffectType == GameCardSpell.EffectTypes.AddPoisonDamage ||
                effect.EffectType == GameCardSpell.EffectTypes.AddIceDamage ||
                effect.EffectType == GameCardSpell.EffectTypes.AddLightningDamage)
            {
                RemoveSpellEffectByType(GameCardSpell.EffectTypes.AddFireDamage);
                RemoveSpellEffectByType(GameCardSpell.EffectTypes.AddPoisonDamage);
                RemoveSpellEffectByType(GameCardSpell.EffectTypes.AddIceDamage);
                RemoveSpellEffectByType(GameCardSpell.EffectTypes.AddLightningDamage);
            }

            SpellEffects.Add(effect);
        }

        /// <summary>
        /// Removes only the first entry with the given type; if several match, the rest stay. Does
        /// nothing when none match.
        /// </summary>
        public void RemoveSpellEffectByType(GameCardSpell.EffectTypes effectType)
        {
            GameCardSpellEffect remove = SpellEffects.Where(x => x.EffectType == effectType).FirstOrDefault();
            if (remove != null)
            {
                SpellEffects.Remove(remove);
            }
        }

        /// <summary>
        /// True when at least one effect of the type is present, no matter how many there are.
        /// </summary>
        public bool HasSpellEffectByType(GameCardSpell.EffectTypes effectType)
        {
            return (SpellEffects.Where(x => x.EffectType == effectType).FirstOrDefault() != null);
        }

        public void RemoveSpellEffect(GameCardSpellEffect effect)
        {
            SpellEffects.Remove(effect);
        }

        /// <summary>
        /// Example: HPMax 100, current Con 12 (equipment stat bonuses included) and equipment life
        /// bonuses of 30 give 100 + 120 + 30 = 250.
        /// </summary>
        public int GetMaxHealthPoints()
        {
            // Gets max health points, taking into account constitution and equipment
            int maxHealthPoints = HPMax;

            StdStats currentStats = GetCurrentStats();
            maxHealthPoints += currentStats.Con * 10;

            // Increase life from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                maxHealthPoints += equipments.Sum(x => x.GetIncreaseLifeAmount());
            }

            return maxHealthPoints;
        }

        public int GetMaxMagicPoints()
        {
            // Gets max magic points, taking into account intelligence and equipment
            int maxMagicPoints = MPMax;

            // Uses the equipment-adjusted Int from GetCurrentStats, so an Int bonus on equipment
            // raises max MP twice: once via Int times ten and once more if the item also grants
            // magic directly.
            StdStats currentStats = GetCurrentStats();
            maxMagicPoints += currentStats.Int * 10;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                maxMagicPoints += equipments.Sum(x => x.GetIncreaseMagicAmount());
            }

            return maxMagicPoints;
        }

        /// <summary>
        /// Returns true only on the hit that moves the character into Dead. Later hits keep HP at 0
        /// and return false, so callers can run death handling exactly once.
        /// </summary>
        public bool RemoveHealthPoints(int amount)
        {
            HPCurrent -= amount;
            if (HPCurrent <= 0)
            {
                HPCurrent = 0;
                if (Status != XQConsts.CharStatuses.Dead)
                {
                    Status = XQConsts.CharStatuses.Dead;
                    // Only allies get a death timer; other character types just stay Dead.
                    if (this.CharType == XQConsts.CharTypes.Ally)
                    {
                        DeathTimer = LevelHelper.GetAllyDeathTime(this);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Floors MP at zero and never touches status.
        /// </summary>
        public void RemoveMagicPoints(int amount)
        {
            MPCurrent -= amount;
            if (MPCurrent < 0)
            {
                MPCurrent = 0;
            }
        }

        /// <summary>
        /// Builds a new StdStats each call from the base stats plus the summed equipment bonuses.
        /// Each Is*Increased flag is set only when that summed bonus is positive, so a net penalty
        /// or zero leaves it false.
        /// </summary>
        public StdStats GetCurrentStats()
        {
            StdStats currentStats = new StdStats();

            currentStats.Str = this.Stats.Str;
            currentStats.Dex = this.Stats.Dex;
            currentStats.Int = this.Stats.Int;
            currentStats.Con = this.Stats.Con;

            // Adjust by equipment (assigned cards)
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                int currIncreaseStr = equipments.Sum(x => x.GetIncreaseStatsStrAmount());
                currentStats.Str += currIncreaseStr;
                currentStats.IsStrIncreased = (currIncreaseStr > 0);

                int currIncreaseDex = equipments.Sum(x => x.GetIncreaseStatsDexAmount());
                currentStats.Dex += currIncreaseDex;
                currentStats.IsDexIncreased = (currIncreaseDex > 0);

                int currIncreaseInt = equipments.Sum(x => x.GetIncreaseStatsIntAmount());
                currentStats.Int += currIncreaseInt;
                currentStats.IsIntIncreased = (currIncreaseInt > 0);

                int currIncreaseCon = equipments.Sum(x => x.GetIncreaseStatsConAmount());
                currentStats.Con += currIncreaseCon;
                currentStats.IsConIncreased = (currIncreaseCon > 0);
            }

            return currentStats;
        }

        /// <summary>
        /// Looked up through the equipment list on every access; null when nothing of the Weapon
        /// category is equipped.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public GameCardEquipment Weapon
        {
            get
            {
                return GetCurrentEquipmentByCategory(XQConsts.EquipCategories.Weapon);
            }
        }

        [JsonIgnore, XmlIgnore]
        public GameCardEquipment ArmorBody
        {
            get
            {
                return GetCurrentEquipmentByCategory(XQConsts.EquipCategories.Body);
            }
        }

        /// <summary>
        /// Returns the first equipped item of the category in the order the slots list gives, or
        /// null.
        /// </summary>
        public GameCardEquipment GetCurrentEquipmentByCategory(XQConsts.EquipCategories category)
        {
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                return equipments.Where(x => x.EquipmentCategory == category).FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Gets the current average damage, based on equipment and buffs (used for tool tips and info).
        /// </summary>
        public int GetCurrentAvgDamage(bool excludeActiveSpells = false)
        {            
            // Example: min 19 and max 39 average to 29 after truncation, and a fire bonus of 5
            // makes 34. Only one element is added, chosen by GetElementalDamage.
            int[] dmg = GetCurrentDamage(excludeActiveSpells);
            int avgDmg = (int)((dmg[0] + dmg[1]) / 2.0f);
            
            bool dummyIsFire, dummyIsIce, dummyIsLightning, dummyIsPoison;
            int elemDmg = GetElementalDamage(out dummyIsFire, out dummyIsIce, out dummyIsLightning, out dummyIsPoison);
            avgDmg = avgDmg + elemDmg;

            return avgDmg;
        }

        /// <summary>
        /// Gets the current damage per second, based on equipment and buffs (used for tool tips and info).
        /// </summary>
        public float GetCurrentDamagePerSecond(bool excludeActiveSpells = false)
        {
            // Example: average damage 30, animation length 1.0, attack speed factor 1.25 gives
            // 0.8; times 0.9 gives 0.72, so DPS is about 41.7. Without a weapon, or with a
            // non-positive animation length, the plain average is returned unchanged.
            float dmg = (float)GetCurrentAvgDamage(excludeActiveSpells);
            GameCardEquipment weapon = Weapon;
            if (weapon != null)
            {
                float stdAnimLength = weapon.AnimationLength;
                if (stdAnimLength > 0.0f)
                {
                    // A non-positive speed factor is ignored so the division cannot divide by zero
                    // or flip the sign.
                    float atSpeedFactor = GetAttackSpeedFactor();
                    if (atSpeedFactor > 0)
                    {
                        stdAnimLength = stdAnimLength / atSpeedFactor;
                    }
                    // Ranged and melee weapons get the same 0.9 scaling.
                    if (weapon.IsRanged)
                    {
                        stdAnimLength = stdAnimLength * 0.9f; // Time to draw and release the arrow
                    }
                    else
                    {
                        stdAnimLength = stdAnimLength * 0.9f;
                    }

                    // Finally calculate DPS
                    dmg = dmg / stdAnimLength;
                }
            }
            return dmg;
        }

        /// <summary>
        /// Returns [min, max] as truncated ints. Example: weapon 10 to 20 with Str 50 becomes 15 to
        /// 30, a matching passive DamageFactor of 0.2 gives 18 to 36, and active DamageFactor
        /// effects summing to 0.1 give 19.8 to 39.6, returned as 19 and 39. Without a weapon the
        /// base is 0, so every factor keeps it at 0.
        /// </summary>
        public int[] GetCurrentDamage(bool excludeActiveSpells = false)
        {
            // Gets current damage, taking into account strength, equipment, buffs/debuffs
            float dmgMin = 0.0f;
            float dmgMax = 0.0f;
            GameCardEquipment weapon = Weapon;
            if (weapon != null)
            {
                dmgMin = weapon.GetDamageMin();
                dmgMax = weapon.GetDamageMax();

                // Apply damage factor from strength
                StdStats currStats = GetCurrentStats();
                // Each point of Str adds one percent of the weapon's base damage.
                dmgMin = dmgMin + (dmgMin * (currStats.Str * 0.01f));
                dmgMax = dmgMax + (dmgMax * (currStats.Str * 0.01f));
            }

            // Add static buffs/effects from all spells (Passive abilities)
            if (Spells != null)
            {
                List<GameCardSpell> spellsPassive = Spells.Where(x => x.IsPassive).ToList();
                foreach (GameCardSpell spell in spellsPassive)
                {
                    List<GameCardSpellEffect> spellEffectsDmg = spell.Effects
                                                                    .Where(x => x.EffectType == GameCardSpell.EffectTypes.DamageFactor)
                                                                    .ToList();
                    foreach (GameCardSpellEffect effect in spellEffectsDmg)
                    {
                        // A null filter applies the effect to any weapon, or to none; a non-null
                        // filter needs an equipped weapon whose subcategory is in the list.
                        if (effect.FilterWeaponCategories == null || (weapon != null && effect.FilterWeaponCategories.Contains(weapon.EquipmentSubCategory)))
                        {
                            // Passive factors compound: two passive effects of 0.2 multiply damage
                            // by 1.2 twice, giving 1.44 rather than 1.4.
                            dmgMin = dmgMin + (dmgMin * effect.Value);
                            dmgMax = dmgMax + (dmgMax * effect.Value);
                        }
                    }
                }
            }
            // Add dynamic buffs from active spells / temporary spell effects
            if (!excludeActiveSpells)
            {
                if (SpellEffects != null)
                {
                    // Active factors are summed first and applied once, unlike the passive ones,
                    // so two active effects of 0.2 give 1.4.
                    float dmgFactor = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.DamageFactor).Sum(x => x.Value);
                    if (dmgFactor != 0f)
                    {
                        dmgMin = dmgMin + (dmgMin * dmgFactor);
                        dmgMax = dmgMax + (dmgMax * dmgFactor);
                    }
                }
            }

            // Negative factors can push damage below zero, so both ends are clamped, and max is
            // then raised to min to keep the range ordered.
            if (dmgMin < 0)
            {
                dmgMin = 0f;
            }
            if (dmgMax < 0)
            {
                dmgMax = 0f;
            }
            if (dmgMax < dmgMin)
            {
                dmgMax = dmgMin;
            }

            return new int[2] { (int)dmgMin, (int)dmgMax };
        }

        /// <summary>
        /// True when any Stun effect is present; a null effect list counts as not stunned.
        /// </summary>
        public bool IsStunned()
        {
            if (SpellEffects != null)
            {
                return (SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.Stun).Count() > 0);
            }
            return false;
        }

        public bool IsFrozen()
        {
            if (SpellEffects != null)
            {
                return (SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.Freeze).Count() > 0);
            }
            return false;
        }

        /// <summary>
        /// Needs a bow and a toggle-active spell whose main effect is MultiArrows. When MP covers
        /// the cost it spends that MP, writes the spell's damage factor into damageFactor and
        /// returns its target count. Otherwise it returns 0 and leaves damageFactor as the caller
        /// passed it.
        /// </summary>
        public int GetAndUseMultiShotArrows(ref float damageFactor)
        {
            // gets number of target for multi-arrow spells (Arrows Storm, Multi Arrow)
            if (Spells != null && Spells.Count > 0)
            {
                GameCardEquipment weapon = Weapon;
                if (weapon != null && weapon.EquipmentSubCategory == XQConsts.EquipSubCategories.Bow)
                {
                    // If several such spells are toggled on, only the first in the Spells list is
                    // used.
                    GameCardSpell currSpell = Spells.Where(x => x.IsToggleActive && x.MainEffect.EffectType == GameCardSpell.EffectTypes.MultiArrows).FirstOrDefault();
                    if (currSpell != null)
                    {
                        if (this.MPCurrent >= currSpell.MagicCost)
                        {
                            RemoveMagicPoints(currSpell.MagicCost);
                            damageFactor = currSpell.MainEffect.Value;
                            return currSpell.MainEffect.TargetsCount;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Spends the spell's MagicCost and returns a clone, so changes made to the cast copy leave
        /// the equipped spell as it was. Returns null when no on-hit spell applies or MP is short.
        /// </summary>
        public GameCardSpell GetAndUseRangerAbilities()
        {
            GameCardSpell rangerHitSpell = GetRangerHitEffect();
            if (rangerHitSpell != null && this.MPCurrent >= rangerHitSpell.MagicCost)
            {
                RemoveMagicPoints(rangerHitSpell.MagicCost);
                return rangerHitSpell.CloneForCasting();
            }
            return null;
        }

        /// <summary>
        /// Assumes a weapon with ranged stats is equipped. Only arrow projectile types are changed:
        /// the type is first reset to the standard arrow, so a previous spell's colour does not
        /// carry over, and then replaced by the colour for a known ranger spell type.
        /// </summary>
        public void UpdateProjectileType(GameCardSpell rangerHitSpell)
        {
            if (LevelHelper.IsArrow(this.Weapon.RangedStats.ProjectileStats.ProjectileType))
            {
                this.Weapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                if (rangerHitSpell != null)
                {
                    if (rangerHitSpell.SpellType == XQConsts.SpellCardTypes.ExplodingArrows)
                    {
                        this.Weapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowRed";
                    }
                    else if (rangerHitSpell.SpellType == XQConsts.SpellCardTypes.FreezingArrows)
                    {
                        this.Weapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowBlue";
                    }
                    else if (rangerHitSpell.SpellType == XQConsts.SpellCardTypes.ThunderArrows)
                    {
                        this.Weapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowPurple";
                    }
                    else if (rangerHitSpell.SpellType == XQConsts.SpellCardTypes.CursedArrows)
                    {
                        this.Weapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowGreen";
                    }
                }
            }
        }

        /// <summary>
        /// Mana shield style absorption: each AbsorbDamage effect, in list order, soaks damage from
        /// its CurrentDurationValue and the rest flows on. Example: 30 damage against shields of 20
        /// and 15 drains the first to 0 and leaves 10, then the second absorbs those 10 and keeps
        /// 5, so value ends at 0.
        /// </summary>
        public void AbsorbeDamage(ref int value)
        {
            // Check if spell effects include mana shield (absorbes damage instead deducts from hp)
            if (SpellEffects != null && SpellEffects.Count > 0)
            {
                List<GameCardSpellEffect> spellEffectsAbsorb = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.AbsorbDamage).ToList();

                foreach (GameCardSpellEffect absorbEffect in spellEffectsAbsorb)
                {
                    if (absorbEffect.CurrentDurationValue >= value)
                    {
                        absorbEffect.CurrentDurationValue = absorbEffect.CurrentDurationValue - value;
                        value = 0;
                    }
                    else if (absorbEffect.CurrentDurationValue > 0)
                    {
                        // Converting to int rounds a fractional remaining shield value to the
                        // nearest whole number before subtracting it.
                        value = value - Convert.ToInt32(absorbEffect.CurrentDurationValue);
                        absorbEffect.CurrentDurationValue = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Diminishing returns: 100 armor gives 0.4 / 1.4, about 0.286, and 250 armor gives exactly
        /// 0.5. The result stays below 1 for any non-negative armor.
        /// </summary>
        public float GetCurrentDamageReduction()
        {
            // Gets current damage reduction, based on current armor
            int currentArmor = GetCurrentArmor();
            return (currentArmor * 0.004f) / (1 + (0.004f * currentArmor));
        }

        /// <summary>
        /// Equipment armor is scaled by passive defense factors and then by active ones, one after
        /// the other. Example: 100 armor with passive 0.2 becomes 120, and an active -0.5 then
        /// makes 60. The result is clamped at 0 and truncated to int.
        /// </summary>
        public int GetCurrentArmor()
        {
            // Gets current armor points, taking into account equipment, buffs/debuffs
            float armor = 0;

            // Add armor from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                armor += equipments.Sum(x => x.GetArmorClass());
            }

            // Add static buffs/effects from all spells (Passive abilities)
            if (Spells != null)
            {
                float defenseFactor = Spells.Where(x => x.IsPassive).Sum(x => x.GetDefenseFactor());
                if (defenseFactor != 0)
                {
                    armor = armor + (armor * defenseFactor);
                }
            }
            // Add dynamic buffs from active spells / temporary spell effects
            if (SpellEffects != null)
            {
                float defenseFactor = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.DefenseFactor).Sum(x => x.Value);
                if (defenseFactor != 0)
                {
                    armor = armor + (armor * defenseFactor);
                }
            }

            if (armor < 0)
            {
                armor = 0;
            }
            return (int)armor;
        }

        /// <summary>
        /// Only the upper bound is enforced; a negative increase can take HP below zero, and then
        /// status is not changed as RemoveHealthPoints would do.
        /// </summary>
        public void IncreaseCurrentHealthPoints(int increaseLifePoints)
        {
            int currLifePoints = this.HPCurrent;
            currLifePoints += increaseLifePoints;

            // Can't have more life points than max, clamp if needed
            if (currLifePoints > GetMaxHealthPoints())
            {
                currLifePoints = GetMaxHealthPoints();
            }
            this.HPCurrent = currLifePoints;
        }

        /// <summary>
        /// Caps at GetMaxMagicPoints but, like the HP version, applies no lower bound.
        /// </summary>
        public void IncreaseCurrentMagicPoints(int increaseMagicPoints)
        {
            int currMagicPoints = this.MPCurrent;
            currMagicPoints += increaseMagicPoints;

            // Can't have more magic points than max, clamp if needed
            if (currMagicPoints > GetMaxMagicPoints())
            {
                currMagicPoints = GetMaxMagicPoints();
            }
            this.MPCurrent = currMagicPoints;
        }

        /// <summary>
        /// Returns a percentage between 0 and 100 when HP is within range, for example 150 of 200
        /// gives 75; a non-positive max gives 0.
        /// </summary>
        public float GetCurrentHealthPct()
        {
            int maxHealth = GetMaxHealthPoints();
            if (maxHealth > 0)
            {
                return (HPCurrent * 100f / maxHealth);
            }
            return 0;
        }

        public float GetCurrentMagicPct()
        {
            int maxMagic = GetMaxMagicPoints();
            if (maxMagic > 0)
            {
                return (MPCurrent * 100f / maxMagic);
            }
            return 0;
        }

        /// <summary>
        /// Returns the damage of only the first element with a positive total, checked in the order
        /// fire, ice, lightning, poison, and sets only that element's flag. A character with both
        /// fire and ice bonuses deals just the fire amount.
        /// </summary>
        public int GetElementalDamage(out bool isFire, out bool isIce, out bool isLightning, out bool isPoison)
        {
            isFire = false;
            isIce = false;
            isLightning = false;
            isPoison = false;

            // Fire
            int dmgElemental = GetFireDamage();
            if (dmgElemental > 0)
            {
                isFire = true;
                return dmgElemental;
            }

            // Ice
            dmgElemental = GetIceDamage();
            if (dmgElemental > 0)
            {
                isIce = true;
                return dmgElemental;
            }

            // Lightning
            dmgElemental = GetLightningDamage();
            if (dmgElemental > 0)
            {
                isLightning = true;
                return dmgElemental;
            }

            // Poison
            dmgElemental = GetPoisonDamage();
            if (dmgElemental > 0)
            {
                isPoison = true;
                return dmgElemental;
            }

            return 0;
        }

        /// <summary>
        /// Sums fire damage from all equipment and from AddFireDamage effects; the effect sum is
        /// truncated to int before it is added.
        /// </summary>
        public int GetFireDamage()
        {
            int dmgElemental = 0;

            List<GameCardEquipment> equipments = GetEquipments();

            if (equipments != null)
            {
                dmgElemental = equipments.Sum(x => x.GetFireDamage());
            }

            if (SpellEffects != null)
            {
                dmgElemental += (int)(SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.AddFireDamage).Sum(x => x.Value));
            }
            return dmgElemental;
        }

        public int GetIceDamage()
        {
            int dmgElemental = 0;

            List<GameCardEquipment> equipments = GetEquipments();

            if (equipments != null)
            {
                dmgElemental = equipments.Sum(x => x.GetIceDamage());
            }

            if (SpellEffects != null)
            {
                dmgElemental += (int)(SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.AddIceDamage).Sum(x => x.Value));
            }
            return dmgElemental;
        }

        public int GetLightningDamage()
        {
            int dmgElemental = 0;

            List<GameCardEquipment> equipments = GetEquipments();

            if (equipments != null)
            {
                dmgElemental = equipments.Sum(x => x.GetLightningDamage());
            }

            if (SpellEffects != null)
            {
                dmgElemental += (int)(SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.AddLightningDamage).Sum(x => x.Value));
            }
            return dmgElemental;
        }

        public int GetPoisonDamage()
        {
            int dmgElemental = 0;

            List<GameCardEquipment> equipments = GetEquipments();

            if (equipments != null)
            {
                dmgElemental = equipments.Sum(x => x.GetPoisonDamage());
            }

            if (SpellEffects != null)
            {
                dmgElemental += (int)(SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.AddPoisonDamage).Sum(x => x.Value));
            }
            return dmgElemental;
        }

        public GameCardSpell GetRangerHitEffect()
        {
            GameCardEquipment weapon = Weapon;
            if (weapon != null && weapon.EquipmentSubCategory == XQConsts.EquipSubCategories.Bow)
            {
                if (Spells != null)
                {
                    GameCardSpell hitOfRanger = Spells.Where(x => x.IsToggleActive && x.MainEffect.EffectTrigger == GameCardSpell.EffectTriggers.OnHitTarget).FirstOrDefault();
                    if (hitOfRanger != null)
                    {
                        return hitOfRanger;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Base regen depends on type: Ally 0.75 plus 0.04 per level above 1, Enemy 0.60 plus 0.04,
        /// and any other type 0.50 plus 0.02. Example: a level 11 ally has 0.75 + 10 * 0.04 = 1.15,
        /// and 20 percent regen from equipment raises that to 1.38.
        /// </summary>
        public float GetRegenHpPerSecond()
        {
            float regenPoints = 0.50f;
            float regenLevelFactor = 0.02f;

            if (this.CharType == XQConsts.CharTypes.Ally)
            {
                regenPoints = 0.75f;
                regenLevelFactor = 0.04f;
            }
            else if (this.CharType == XQConsts.CharTypes.Enemy)
            {
                regenPoints = 0.60f;
                regenLevelFactor = 0.04f;
            }

            regenPoints = regenPoints + ((this.CharLevel - 1) * regenLevelFactor);
            
            // Add regen hp amount from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                regenPoints = regenPoints + ((regenPoints / 100f) * equipments.Sum(x => x.GetIncreaseLifeRegenPct()));
            }

            // Add buffs from active spell effects
            if (SpellEffects != null)
            {
                // Only a positive summed percentage is applied, so a net negative regen effect is
                // ignored here.
                float regenPctFactor = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.IncreaseLifeRegenPct).Sum(x => x.Value);
                if (regenPctFactor > 0)
                {
                    regenPoints = regenPoints + ((regenPoints / 100f) * regenPctFactor);
                }
            }

            if (regenPoints < 0)
            {
                regenPoints = 0;
            }
            return regenPoints;
        }

        /// <summary>
        /// Enemies return 0 at once. Only Hero gets the Int, equipment and effect bonuses; allies
        /// get a flat 0.60 and other non-hero types a flat 0.65.
        /// </summary>
        public float GetRegenMpPerSecond()
        {
            if (CharType == XQConsts.CharTypes.Enemy)
            {
                return 0; // Do not regenerate magic for enemies
            }

            float regenPoints = 0.65f;
            if (this.CharType == XQConsts.CharTypes.Ally)
            {
                regenPoints = 0.60f;
            }

            if (this.CharType == XQConsts.CharTypes.Hero)
            {
                StdStats currStats = GetCurrentStats();
                // Each point of Int adds three percent: Int 20 turns 0.65 into 0.65 * 1.6 = 1.04.
                regenPoints = regenPoints + (regenPoints * (currStats.Int * 0.03f));

                // Add regen mana amount from all equipment
                List<GameCardEquipment> equipments = GetEquipments();
                if (equipments != null)
                {
                    regenPoints = regenPoints + ((regenPoints / 100f )* equipments.Sum(x => x.GetIncreaseManaRegenPct()));
                }

                // Add buffs from active spell effects
                if (SpellEffects != null)
                {
                    float regenPctFactor = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.IncreaseManaRegenPct).Sum(x => x.Value);
                    if (regenPctFactor > 0)
                    {
                        regenPoints = regenPoints + ((regenPoints / 100f) * regenPctFactor);
                    }
                }
            }

            if (regenPoints < 0)
            {
                regenPoints = 0;
            }
            return regenPoints;
        }

        /// <summary>
        /// Starts at 1 and adds equipment gold percentages as fractions: a total of 25 percent
        /// gives 1.25. Luck below starts at 0 instead, so it is a pure bonus.
        /// </summary>
        public float GetCurrentGoldFactor()
        {
            float goldFactor = 1f;
            
            // Add gold find factor from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                goldFactor = goldFactor + (equipments.Sum(x => x.GetIncreaseGoldPct()) / 100f);
            }
            return goldFactor;
        }

        public float GetCurrentLuckFactor()
        {
            float luckFactor = 0f;

            // Add luck factor from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                luckFactor = luckFactor + (equipments.Sum(x => x.GetIncreaseLuckPct()) / 100f);
            }
            return luckFactor;
        }

        /// <summary>
        /// Converts the summed equipment percentage to a fraction: 5 percent gives 0.05. No cap is
        /// applied.
        /// </summary>
        public float GetLifeLeechFactor()
        {
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                return (equipments.Sum(x => x.GetLifeLeechPct()) / 100f);
            }
            return 0f;
        }

        public float GetManaLeechFactor()
        {
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                return (equipments.Sum(x => x.GetManaLeechPct()) / 100f);
            }
            return 0f;
        }

        /// <summary>
        /// Stun chances from all equipment are added together, while the returned length is the
        /// longest among the items that give a positive chance, not a sum.
        /// </summary>
        public int GetAttackStunPct(out float length)
        {
            length = 0;
            int stun = 0;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                foreach (GameCardEquipment currEquip in equipments)
                {
                    float currStunLength = 0;
                    int currStun = currEquip.GetIncreaseStunPct(out currStunLength);
                    if (currStun > 0)
                    {
                        stun += currStun;
                        if (currStunLength > length)
                        {
                            length = currStunLength;
                        }
                    }
                }
            }

            return stun;
        }

        /// <summary>
        /// Each point of Dex adds 0.08 percent, so Dex 50 gives 4 before equipment. Convert.ToInt32
        /// rounds to the nearest integer, with halves going to the even neighbour, and the result
        /// is clamped to 0 to 90.
        /// </summary>
        public int GetDodgePct()
        {
            // Gets current dodge pct, taking into account dexterity and equipment
            StdStats currStats = GetCurrentStats();
            float dodgePoints = currStats.Dex * 0.08f;

            // Add dodge from all equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                dodgePoints = dodgePoints + equipments.Sum(x => x.GetIncreaseDodgePct());
            }

            int pct = Convert.ToInt32(dodgePoints);
            if (pct < 0)
            {
                pct = 0;
            }
            if (pct > 90)
            {
                pct = 90;
            }
            return pct;
        }

        /// <summary>
        /// A plain sum of equipment block percentages, with no clamp.
        /// </summary>
        public int GetBlockPct()
        {
            // Gets current block pct from equipment
            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                return equipments.Sum(x => x.GetBlockPct()); 
            }
            return 0;
        }

        /// <summary>
        /// Uses the same Dex rate, rounding and 0 to 90 clamp as GetDodgePct, with the equipment
        /// crit percentages added instead.
        /// </summary>
        public int GetCriticalPct()
        {
            // Gets current critical pct, taking into account dexterity and equipment
            StdStats currStats = GetCurrentStats();
            float critPoints = currStats.Dex * 0.08f;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                critPoints = critPoints + equipments.Sum(x => x.GetIncreaseCritPct());
            }

            int pct = Convert.ToInt32(critPoints);
            if (pct < 0)
            {
                pct = 0;
            }
            if (pct > 90)
            {
                pct = 90;
            }
            return pct;
        }

        public int GetMissPct()
        {
            return 0;
        }

        /// <summary>
        /// Starts at 1 and adds equipment move speed percentages as a fraction. Only the first
        /// SpeedFactor effect is counted, so several speed effects do not stack here.
        /// </summary>
        public float GetMoveSpeedFactor()
        {
            // Gets current move speed points, taking into account equipment, buffs/debuffs
            float speedPoints = 1.0f;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                speedPoints = speedPoints + (equipments.Sum(x => x.GetMoveSpeedPct()) / 100f);
            }

            if (SpellEffects != null)
            {
                GameCardSpellEffect movementEffect = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.SpeedFactor).FirstOrDefault();
                if (movementEffect != null)
                {
                    speedPoints = speedPoints + movementEffect.Value;
                }
            }

            return speedPoints;
        }

        /// <summary>
        /// Takes the same first SpeedFactor effect as movement, so one effect changes both move and
        /// attack speed.
        /// </summary>
        public float GetAttackSpeedFactor()
        {
            // Gets current attack speed points, taking into account equipment, buffs/debuffs and dexterity
            float speedPoints = 1.0f;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                speedPoints = speedPoints + (equipments.Sum(x => x.GetAttackSpeedPct()) / 100f);
            }

            // Active spells affecting attack speed
            if (SpellEffects != null)
            {
                GameCardSpellEffect speedEffect = SpellEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.SpeedFactor).FirstOrDefault();
                if (speedEffect != null)
                {
                    speedPoints = speedPoints + speedEffect.Value;
                }
            }

            // Apply attack speed factor based on dexterity
            if (this.CharType == XQConsts.CharTypes.Hero)
            {
                // Every point of dexterity increases attack speed, with diminishing returns
                StdStats currStats = GetCurrentStats();
                // Diminishing Dex bonus for heroes only: Dex 100 gives 0.3 / 1.3, about 0.23, and
                // it stays below 1 however high Dex goes.
                float dexFactor = currStats.Dex * 0.003f / (1f + (0.003f * currStats.Dex));
                speedPoints = speedPoints + dexFactor;
            }
            return speedPoints;
        }

        /// <summary>
        /// Equipment cooldown reductions lower the factor from 1, so 30 percent gives 0.7; the
        /// floor of 0.1 keeps cooldowns from reaching zero or going negative.
        /// </summary>
        public float GetSpellCooldownFactor()
        {
            float cooldownFactor = 1.0f;

            List<GameCardEquipment> equipments = GetEquipments();
            if (equipments != null)
            {
                cooldownFactor = cooldownFactor - (equipments.Sum(x => x.GetReduceSpellCooldownPct()) / 100f);
            }

            if (cooldownFactor < 0.1f)
            {
                cooldownFactor = 0.1f;
            }
            return cooldownFactor;
        }

        /// <summary>
        /// Any LevelCharacter with the same CharId counts as equal, whatever its derived type or
        /// other field values.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o != null && o is LevelCharacter)
            {
                return (((LevelCharacter)o).CharId == this.CharId);
            }
            return false;
        }

        public GameCardEquipment GetCurrentEquipment(XQConsts.EquipSlots slot)
        {
            return this.EquipmentSlots.Get(slot);
        }

        /// <summary>
        /// A spell of a type already known replaces the old one in place and keeps its slot and
        /// its button. A new active spell gets the lowest free button from 1 to 8.
        /// It stays unchanged when all eight are taken.
        /// </summary>
        public void EquipSpell(GameCardSpell spell)
        {
            // Matching is by SpellType only. The incoming spell takes over the old binding and
            // index, so a passive spell replacing an active one of the same type keeps the old
            // button.
            for (int spellIdx = 0; spellIdx < Spells.Count; spellIdx++)
            {
                if (Spells[spellIdx].SpellType == spell.SpellType)
                {
                    spell.ButtonBinding = Spells[spellIdx].ButtonBinding;
                    Spells[spellIdx] = spell;
                    return;
                }
            }
            
            // Assign new key binding to spell if empty
            if (!spell.IsPassive)
            {
                // Scans button numbers from 1 up to InputEngine.SPELL_BUTTONS and takes the first
                // one no known spell uses. If every button is in use, the spell keeps the binding
                // it came with and is still added.
                List<int> bindings = this.Spells.Select(x => x.ButtonBinding).ToList();
                for (int btnIdx = 1; btnIdx <= InputEngine.SPELL_BUTTONS; btnIdx++)
                {
                    if (!bindings.Contains(btnIdx))
                    {
                        spell.ButtonBinding = btnIdx;
                        break;
                    }
                }
            }

            Spells.Add(spell);
        }

        /// <summary>
        /// Only active spells with a positive button binding are returned, so an active spell whose
        /// binding is zero or negative stays known but cannot be cast.
        /// </summary>
        public virtual List<GameCardSpell> GetSpellsCastableInGame()
        {
            return Spells.Where(x => !x.IsPassive && x.ButtonBinding > 0).ToList();
        }
    }
}
