/*
 * Turns a compact saved spell (type, level, bar button, toggle state) into a full runtime card:
 * costs, cooldown, animation, projectile, effect list, AI hints and localized text. Each
 * constructor sets the type and level, and for enemy or ally spells the stats too, then calls
 * Init. Init resets the lists and defaults and picks a builder: InitFromEnemyStats when EnemyStats
 * is set, otherwise InitHeroSpell for types up to ElectricTornado. Both builders fill Effects
 * through AddEffect and SetProjectile, and Init then builds the name and description from the
 * finished list. CloneForCasting gives each cast its own copies of the effects.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// A spell: the hero's skills (three trees of five, levels 1 to MaxSpellLevel) and the
    /// spells of enemies and allies (built from EnemySpellStats). Only type, level, button and
    /// toggle state are saved; Init rebuilds the rest from the hero spell table below.
    /// </summary>
    public class GameCardSpell : GameCard
    {
        public enum EffectTypes
        {
            DamageFactor, AddFireDamage, AddPoisonDamage, AddIceDamage, AddLightningDamage, Stun, Freeze,
            MultiArrows, AbsorbDamage, DefenseFactor, IncreaseLifeRegenPct, IncreaseManaRegenPct, SpeedFactor,
            RestoreHP, Summon, SummonAllyTimed
        }

        // OnHitTarget: a toggled ranger spell that rides on each arrow; an effect left at the
        // default (0) comes with the cast.
        public enum EffectTriggers { OnHitTarget = 1 }

        // Whom the AI looks for before casting.
        public enum SpellTargets { Enemy, Ally, Self }

        // Instant: applied once on hit; OverTime: lasts Duration seconds; Permanent: a passive.
        public enum SpellLengths { Instant, OverTime, Permanent }

        public const int MaxSpellLevel = 10;

        /// <summary>
        /// SpellType goes through StringEnumConverter, so saves hold the member name: renaming a
        /// member breaks old saves, while reordering the enum does not.
        /// </summary>
        [JsonProperty("spt")]
        [JsonConverter(typeof(StringEnumConverter))]
        public XQConsts.SpellCardTypes SpellType;
        /// <summary>
        /// Enemy and ally cards take this from stats.Level and it is not clamped; hero cards are
        /// clamped to 1..MaxSpellLevel in InitHeroSpell.
        /// </summary>
        [JsonProperty("spl")]
        public int SpellLevel;
        // Spell bar button, 1-based; 0: not on the bar.
        [JsonProperty("spb")]
        public int ButtonBinding { get; set; }
        /// <summary>
        /// Saved so that a switched-on toggle stays on after a load.
        /// </summary>
        [JsonProperty("spa")]
        public bool IsToggleActive { get; set; }

        // The hero has learned it (the spell tree also shows unlearned cards).
        [JsonIgnore, XmlIgnore]
        public bool IsEquipped;
        /// <summary>
        /// Set only through SetTree, so it keeps its default for enemy and ally spells; the ranger
        /// value also makes InitHeroSpell mark the effects as OnHitTarget.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public XQConsts.SpellCategories SpellCategory;
        /// <summary>
        /// Row 1 to 3 in the spell tree; together with TreeCol (1 or 2) it places the card in the
        /// tree.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int TreeRow;
        [JsonIgnore, XmlIgnore]
        public int TreeCol;
        // Learnable without the spell above it in the tree.
        [JsonIgnore, XmlIgnore]
        public bool IgnoreDependency;
        /// <summary>
        /// Derived in InitHeroSpell from the spell's base level and SpellLevel; always 1 for enemy
        /// and ally spells.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int MinHeroLevel;
        /// <summary>
        /// Only SwordMaster sets this; it leaves MagicCost and CooldownTime at 0.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public bool IsPassive;
        // A toggle is switched on and off and costs its mana on each shot.
        [JsonIgnore, XmlIgnore]
        public bool IsToggle;
        [JsonIgnore, XmlIgnore]
        public int MagicCost;
        /// <summary>
        /// Toggles and passives never set this, so it stays 0 for them.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public float CooldownTime;
        /// <summary>
        /// Reset to 0 by InitForNewGame.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public float CurrentCooldown { get; set; }
        // The cooldown of the last cast after the character's reductions.
        [JsonIgnore, XmlIgnore]
        public float DisplayCooldownTime;
        /// <summary>
        /// Holds the effect lines for this card's own SpellLevel, as built by
        /// GetEffectsDescription, and also ends Description.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public string NextLevelDescription;

        /// <summary>
        /// Hero spells default to "Cast1" unless their case overrides it; enemy spells take the
        /// value from the stats.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public string CasterAnimation;
        // Length of the loaded clip, set by AnimationHelper.
        [JsonIgnore, XmlIgnore]
        public float CasterAnimationLength;
        // Wanted on-screen length of the cast (0: one second).
        [JsonIgnore, XmlIgnore]
        public float CasterAnimationTargetLength;
        /// <summary>
        /// Init sets 0.5; only enemy and ally spells override it, from the stats.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public float CasterEffectsDelayFactor;
        [JsonIgnore, XmlIgnore]
        public float CasterExtraLockTime;
        /// <summary>
        /// Filled by the builders; the float passed with each particle name is 0 or 2 in this
        /// table.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public List<GameCardSpellParticle> CasterEffects;
        // "L" or "S": a large or small camera shake when the effects start.
        [JsonIgnore, XmlIgnore]
        public string CastCameraShake;
        [JsonIgnore, XmlIgnore]
        public string SfxImmediate;
        [JsonIgnore, XmlIgnore]
        public string SfxCast;
        // Particle played on each character hit.
        [JsonIgnore, XmlIgnore]
        public string HitEffect;
        /// <summary>
        /// A type of "AREA" marks area spells; other types name a projectile such as
        /// "ProjectileFireball".
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public ProjectileStats ProjectileStats;
        /// <summary>
        /// Order matters: MainEffect is the first entry, and GetEffectsDescription checks the first
        /// entry for MultiArrows.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public List<GameCardSpellEffect> Effects;

        /// <summary>
        /// Hero and enemy spells default to Enemy; only buffs switch to Self and AllyHealing to
        /// Ally.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public SpellTargets AITarget;
        /// <summary>
        /// 10 by default, 3 to 4 for close-range hits, 12 for the mage's projectiles.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public float AIDistance;
        // Chance in percent that the AI casts a ready spell.
        [JsonIgnore, XmlIgnore]
        public int AIChancePct;

        // Set for enemy and ally spells, which Init rebuilds from it.
        [JsonIgnore, XmlIgnore]
        public EnemySpellStats EnemyStats;

        /// <summary>
        /// A card built this way has only what is assigned to it until Init is called.
        /// </summary>
        private GameCardSpell()
        {
        }

        /// <summary>
        /// A level 1 card of a hero spell.
        /// </summary>
        public GameCardSpell(XQConsts.SpellCardTypes spellType) : this(spellType, 1)
        {
        }

        /// <summary>
        /// Any level is accepted here; InitHeroSpell clamps it.
        /// </summary>
        public GameCardSpell(XQConsts.SpellCardTypes spellType, int level)
        {
            SpellType = spellType;
            SpellLevel = level;
            Init();
        }

        /// <summary>
        /// EnemyStats is set before Init so that Init takes the enemy branch instead of the hero
        /// table.
        /// </summary>
        public GameCardSpell(EnemySpellStats stats)
        {
            EnemyStats = stats;
            SpellType = stats.SpellType;
            SpellLevel = stats.Level;
            Init();
        }

        [JsonIgnore, XmlIgnore]
        public GameCardSpellEffect MainEffect
        {
            // Null when Effects is null or empty.
            get { return (Effects != null ? Effects.FirstOrDefault() : null); }
        }

        public void Init()
        {
            // Fresh lists on each call, so calling Init again rebuilds the effects rather than
            // adding to them.
            Effects = new List<GameCardSpellEffect>();
            CasterEffects = new List<GameCardSpellParticle>();
            ProjectileStats = new ProjectileStats();
            IsPurchasable = false;
            IsSellable = false;
            CasterAnimation = string.Empty;
            CastCameraShake = string.Empty;
            SfxImmediate = string.Empty;
            SfxCast = string.Empty;
            HitEffect = string.Empty;
            CasterEffectsDelayFactor = 0.5f;
            AIChancePct = 100;
            PrefabName = SpellType.ToString();

            // Any type past ElectricTornado without EnemyStats matches neither branch and keeps
            // only these defaults.
            if (EnemyStats != null)
            {
                InitFromEnemyStats(EnemyStats);
            }
            else if (SpellType <= XQConsts.SpellCardTypes.ElectricTornado)
            {
                InitHeroSpell();
            }

            // Must run after the builder, because the description below reads the finished
            // Effects.
            Name = XSpellsRes.GetString("spell" + SpellType);
            NextLevelDescription = GetEffectsDescription();
            // The localized spell text, a line break, then one line per effect.
            Description = XSpellsRes.GetString("spell" + SpellType + "Desc") + "\n" + NextLevelDescription;
        }

        /// <summary>
        /// A new game (or a revive) starts with every spell ready.
        /// </summary>
        public void InitForNewGame()
        {
            // Cooldowns only; effects and mana are not touched here.
            CurrentCooldown = 0f;
            DisplayCooldownTime = 0f;
        }

        /// <summary>
        /// The copy a cast carries to its projectile and targets, so nothing done to it touches
        /// the learned card.
        /// </summary>
        public GameCardSpell CloneForCasting()
        {
            // MemberwiseClone copies only references, so CasterEffects and ProjectileStats remain
            // the same objects as on the learned card and must not be changed through the clone.
            GameCardSpell clone = (GameCardSpell)MemberwiseClone();
            // Each effect is cloned on its own, which also refills CurrentDurationValue to the
            // full Duration.
            clone.Effects = Effects.Select(x => x.Clone()).ToList();
            return clone;
        }

        /// <summary>
        /// Enemies have no mana pool and are held back by cooldowns alone.
        /// </summary>
        public bool HasMagicToCast(LevelCharacter caster)
        {
            // For the hero or an ally a cost of 0 passes whenever MP is 0 or more; at MPCurrent 11
            // a Fireball of level 3 (cost 12) fails.
            return caster.CharType == XQConsts.CharTypes.Enemy || caster.MPCurrent >= MagicCost;
        }

        /// <summary>
        /// Armour bonus of a passive spell, as a factor (0.1 = +10%).
        /// </summary>
        public float GetDefenseFactor()
        {
            // Adds the DefenseFactor values of every effect; with none the sum is 0. SwordMaster
            // at level 5 gives 0.02 × 5 = 0.1.
            return Effects.Where(x => x.EffectType == EffectTypes.DefenseFactor).Sum(x => x.Value);
        }

        public override string GetImageFileNameNoPath()
        {
            // The same name as PrefabName.
            return SpellType.ToString();
        }

        /// <summary>
        /// Returns the effect already in the list, so callers can set TargetsCount,
        /// FilterWeaponCategories or SummonEnemyType on it afterwards.
        /// </summary>
        private GameCardSpellEffect AddEffect(EffectTypes type, float value, XQConsts.SpellCardTarget target, SpellLengths length, float duration)
        {
            GameCardSpellEffect effect = new GameCardSpellEffect(type, value, target, length, duration);
            Effects.Add(effect);
            return effect;
        }

        /// <summary>
        /// Speed and spawn offset are the same for every spell; only type, explosion and lifetime
        /// vary.
        /// </summary>
        private void SetProjectile(string type, string explosion, float lifetime)
        {
            ProjectileStats.ProjectileType = type;
            ProjectileStats.ProjectileExplosion = explosion;
            ProjectileStats.ProjectileLifetime = lifetime;
            ProjectileStats.ProjectileSpeed = 1.2f;
            ProjectileStats.ProjectileSpawnOffset = new Vector3(0f, 1f, 0.5f);
        }

        /// <summary>
        /// Enemy and ally spells: the table values, then the effects of the spell kind. The damage
        /// factor is a share of the caster's weapon hit, which already grows with the level.
        /// </summary>
        private void InitFromEnemyStats(EnemySpellStats stats)
        {
            const XQConsts.SpellCardTarget enemy = XQConsts.SpellCardTarget.Enemy;
            CasterAnimation = stats.CasterAnimation;
            CasterAnimationTargetLength = stats.CasterAnimationTargetLength;
            CasterEffectsDelayFactor = stats.CasterEffectsDelayFactor;
            CasterExtraLockTime = stats.CasterExtraLockTime;
            // An empty name adds no caster particle.
            if (!string.IsNullOrEmpty(stats.CasterEffect))
            {
                CasterEffects.Add(new GameCardSpellParticle(stats.CasterEffect, 0f));
            }
            if (!string.IsNullOrEmpty(stats.AreaEffect))
            {
                // Sets the projectile before the switch, so the default case below keeps this
                // area.
                SetProjectile("AREA", stats.AreaEffect, stats.AreaLifetime);
            }
            HitEffect = stats.HitEffect;
            SfxCast = stats.SfxCast;
            CooldownTime = stats.CooldownTime;
            MagicCost = stats.MagicCost;
            // A chance of 0 or below in the stats becomes 100.
            AIChancePct = (stats.AIChancePct > 0 ? stats.AIChancePct : 100);
            MinHeroLevel = 1;
            AITarget = SpellTargets.Enemy;
            AIDistance = 10f;

            switch (stats.SpellType)
            {
                case XQConsts.SpellCardTypes.EnemyStdSummonSpiders:
                case XQConsts.SpellCardTypes.EnemyStdSummonSkeletons:
                    // Value is 0 and the target is the caster; three summons of the chosen kind
                    // come with one cast.
                    GameCardSpellEffect summon = AddEffect(EffectTypes.Summon, 0f, XQConsts.SpellCardTarget.Self, SpellLengths.Instant, 0f);
                    summon.SummonEnemyType = (stats.SpellType == XQConsts.SpellCardTypes.EnemyStdSummonSpiders ? XQConsts.EnemiesTypes.spider : XQConsts.EnemiesTypes.skeleton);
                    summon.TargetsCount = 3;
                    break;
                case XQConsts.SpellCardTypes.AllyHealing:
                    AITarget = SpellTargets.Ally;
                    // A flat heal growing with level: at level 5 it is 30 + 60 = 90.
                    AddEffect(EffectTypes.RestoreHP, 30f + 12f * stats.Level, XQConsts.SpellCardTarget.Ally, SpellLengths.Instant, 0f);
                    break;
                case XQConsts.SpellCardTypes.AllyFirePillar:
                case XQConsts.SpellCardTypes.AllyShadowPillar:
                    bool isFire = (stats.SpellType == XQConsts.SpellCardTypes.AllyFirePillar);
                    SetProjectile("AREA", isFire ? "AreaFirePillar" : "AreaShadowPillar", 2f);
                    // Unlike the default case, a pillar adds no damage effect when the factor is 0
                    // or less.
                    if (stats.DamageFactor > 0f)
                    {
                        AddEffect(EffectTypes.DamageFactor, stats.DamageFactor, enemy, SpellLengths.Instant, 0f);
                    }
                    if (!isFire)
                    {
                        // The shadow weakens instead of burning.
                        AddEffect(EffectTypes.SpeedFactor, -0.4f, enemy, SpellLengths.OverTime, 5f);
                        // Slows by 40% and lowers defense by 30% for 5 seconds.
                        AddEffect(EffectTypes.DefenseFactor, -0.3f, enemy, SpellLengths.OverTime, 5f);
                    }
                    break;
                default:
                    // A hit without an area of its own (charged hit, cleave) strikes once where it
                    // lands.
                    if (ProjectileStats.ProjectileType.Length == 0)
                    {
                        SetProjectile("AREA", string.Empty, 0f);
                    }
                    // Added even when the factor is 0, so these spells always have a damage effect
                    // first.
                    AddEffect(EffectTypes.DamageFactor, stats.DamageFactor, enemy, SpellLengths.Instant, 0f);
                    if (stats.SpellType == XQConsts.SpellCardTypes.EnemyStdChargedHit || stats.SpellType == XQConsts.SpellCardTypes.EnemyStdCleaveAttack
                        || stats.SpellType == XQConsts.SpellCardTypes.EnemyStdStompAoE)
                    {
                        // Close-range hits, so the AI waits until it is within 3 units.
                        AIDistance = 3f;
                    }
                    if (stats.SpellType == XQConsts.SpellCardTypes.EnemyStdSlowAoE)
                    {
                        AddEffect(EffectTypes.SpeedFactor, -0.5f, enemy, SpellLengths.OverTime, 4f);
                    }
                    else if (stats.SpellType == XQConsts.SpellCardTypes.EnemyStdStompAoE)
                    {
                        AddEffect(EffectTypes.Stun, 0f, enemy, SpellLengths.OverTime, 1.5f);
                    }
                    else if (stats.SpellType == XQConsts.SpellCardTypes.EnemyStdCharge)
                    {
                        // A speed factor of 1 is shown as "+100%" for 2 seconds on the caster.
                        AddEffect(EffectTypes.SpeedFactor, 1f, XQConsts.SpellCardTarget.Self, SpellLengths.OverTime, 2f);
                    }
                    break;
            }
        }

        /// <summary>
        /// The hero spell table. Each tree has two columns; a spell below another needs it
        /// first. A level needs hero level base + 3 per spell level above 1.
        /// </summary>
        private void InitHeroSpell()
        {
            // Clamps a loaded or passed level: 0 becomes 1, 12 becomes 10.
            if (SpellLevel < 1)
            {
                SpellLevel = 1;
            }
            if (SpellLevel > MaxSpellLevel)
            {
                SpellLevel = MaxSpellLevel;
            }
            // Float copy of the level for the effect formulas; costs and arrow counts use the int
            // level, where division truncates.
            float l = SpellLevel;
            // Stays 1 for the first spell in each tree's first row; every other case overrides it.
            int baseLevel = 1;
            const XQConsts.SpellCardTarget enemy = XQConsts.SpellCardTarget.Enemy;
            const XQConsts.SpellCardTarget self = XQConsts.SpellCardTarget.Self;
            AITarget = SpellTargets.Enemy;
            AIDistance = 10f;
            CasterAnimation = "Cast1";
            // The cast sound is named after the spell type.
            SfxCast = SpellType.ToString();

            switch (SpellType)
            {
                // Warrior
                case XQConsts.SpellCardTypes.ChargedHit:
                    SetTree(XQConsts.SpellCategories.warrior, 1, 1);
                    // At level 1 the cost is 10 and the damage factor 1.6, which reads "Damage
                    // 160%".
                    MagicCost = 8 + 2 * SpellLevel; CooldownTime = 6f;
                    CasterAnimation = "ChargedHit"; CastCameraShake = "S";
                    SetProjectile("AREA", "GroundImpactAlt", 1f);
                    AddEffect(EffectTypes.DamageFactor, 1.5f + 0.1f * l, enemy, SpellLengths.Instant, 0f);
                    AIDistance = 3f;
                    break;
                case XQConsts.SpellCardTypes.Berserker:
                    SetTree(XQConsts.SpellCategories.warrior, 1, 2); baseLevel = 3;
                    MagicCost = 15 + 2 * SpellLevel; CooldownTime = 20f;
                    CasterAnimation = "Buff"; CasterEffects.Add(new GameCardSpellParticle("BuffRed", 2f));
                    // Damage and speed buffs share one duration: at level 2 they are +21% and +12%
                    // for 9 seconds.
                    AddEffect(EffectTypes.DamageFactor, 0.15f + 0.03f * l, self, SpellLengths.OverTime, 8f + 0.5f * l);
                    AddEffect(EffectTypes.SpeedFactor, 0.1f + 0.01f * l, self, SpellLengths.OverTime, 8f + 0.5f * l);
                    AITarget = SpellTargets.Self;
                    break;
                case XQConsts.SpellCardTypes.Stomp:
                    SetTree(XQConsts.SpellCategories.warrior, 2, 1); baseLevel = 8;
                    MagicCost = 20 + 3 * SpellLevel; CooldownTime = 10f;
                    CasterAnimation = "Stomp"; CastCameraShake = "L";
                    SetProjectile("AREA", "GroundImpactAlt", 1f);
                    AddEffect(EffectTypes.DamageFactor, 0.8f + 0.08f * l, enemy, SpellLengths.Instant, 0f);
                    // At level 1 the stun lasts 1.65 seconds; at level 10 it lasts 3 seconds.
                    AddEffect(EffectTypes.Stun, 0f, enemy, SpellLengths.OverTime, 1.5f + 0.15f * l);
                    AIDistance = 4f;
                    break;
                case XQConsts.SpellCardTypes.BladeGuard:
                    // An absorb shield: its duration is the pool of damage it takes.
                    SetTree(XQConsts.SpellCategories.warrior, 2, 2); baseLevel = 10;
                    MagicCost = 20 + 3 * SpellLevel; CooldownTime = 25f;
                    CasterAnimation = "Buff"; CasterEffects.Add(new GameCardSpellParticle("BuffBlue", 2f));
                    // Value and Duration are equal: at level 3 both are 100 points.
                    AddEffect(EffectTypes.AbsorbDamage, 40f + 20f * l, self, SpellLengths.OverTime, 40f + 20f * l);
                    AITarget = SpellTargets.Self;
                    break;
                case XQConsts.SpellCardTypes.SwordMaster:
                    SetTree(XQConsts.SpellCategories.warrior, 3, 1); baseLevel = 15;
                    IsPassive = true;
                    // The damage bonus holds only for swords and two-handed swords, set on the
                    // returned effect.
                    AddEffect(EffectTypes.DamageFactor, 0.05f + 0.03f * l, self, SpellLengths.Permanent, 0f).FilterWeaponCategories =
                        new List<XQConsts.EquipSubCategories> { XQConsts.EquipSubCategories.Sword, XQConsts.EquipSubCategories.SwordTH };
                    // No weapon filter here, so the defense bonus holds for any weapon.
                    AddEffect(EffectTypes.DefenseFactor, 0.02f * l, self, SpellLengths.Permanent, 0f);
                    break;

                // Ranger: toggles whose mana is paid on each shot with a bow.
                case XQConsts.SpellCardTypes.Multishot:
                    SetTree(XQConsts.SpellCategories.ranger, 1, 1);
                    // Integer division: at level 4 the cost is 2 + 1 = 3 and the arrow count 2 + 1
                    // = 3, with each arrow at 76%.
                    IsToggle = true; MagicCost = 2 + SpellLevel / 3;
                    AddEffect(EffectTypes.MultiArrows, 0.6f + 0.04f * l, enemy, SpellLengths.Instant, 0f).TargetsCount = 2 + SpellLevel / 3;
                    break;
                case XQConsts.SpellCardTypes.ExplodingArrows:
                    SetTree(XQConsts.SpellCategories.ranger, 1, 2); baseLevel = 3;
                    // At level 5 the cost is 2 + 2 = 4 and each arrow adds 25 fire damage.
                    IsToggle = true; MagicCost = 2 + SpellLevel / 2;
                    AddEffect(EffectTypes.AddFireDamage, 5f + 4f * l, enemy, SpellLengths.Instant, 0f);
                    break;
                case XQConsts.SpellCardTypes.FreezingArrows:
                    SetTree(XQConsts.SpellCategories.ranger, 2, 1); baseLevel = 8;
                    IsToggle = true; MagicCost = 3 + SpellLevel / 2;
                    AddEffect(EffectTypes.AddIceDamage, 4f + 3f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.Freeze, 0f, enemy, SpellLengths.OverTime, 1f + 0.2f * l);
                    break;
                case XQConsts.SpellCardTypes.ThunderArrows:
                    SetTree(XQConsts.SpellCategories.ranger, 2, 2); baseLevel = 10;
                    IsToggle = true; MagicCost = 3 + SpellLevel / 2;
                    AddEffect(EffectTypes.AddLightningDamage, 6f + 4f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.Stun, 0f, enemy, SpellLengths.OverTime, 0.5f + 0.1f * l);
                    break;
                case XQConsts.SpellCardTypes.CursedArrows:
                    SetTree(XQConsts.SpellCategories.ranger, 3, 1); baseLevel = 15;
                    IsToggle = true; MagicCost = 4 + SpellLevel / 2;
                    AddEffect(EffectTypes.AddPoisonDamage, 4f + 3f * l, enemy, SpellLengths.Instant, 0f);
                    // Negative factor: at level 1 the target loses 13% defense for 5 seconds.
                    AddEffect(EffectTypes.DefenseFactor, -(0.1f + 0.03f * l), enemy, SpellLengths.OverTime, 5f);
                    break;

                // Mage
                case XQConsts.SpellCardTypes.Fireball:
                    SetTree(XQConsts.SpellCategories.mage, 1, 1);
                    // At level 3 the cost is 12, the damage 130% and the fire bonus +21.
                    MagicCost = 6 + 2 * SpellLevel; CooldownTime = 1.5f;
                    CasterEffects.Add(new GameCardSpellParticle("FireMuzzleBig", 0f));
                    SetProjectile("ProjectileFireball", "FireballExplosionSmall", 2.5f);
                    AddEffect(EffectTypes.DamageFactor, 1f + 0.1f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.AddFireDamage, 6f + 5f * l, enemy, SpellLengths.Instant, 0f);
                    AIDistance = 12f;
                    break;
                case XQConsts.SpellCardTypes.GlowingBoulder:
                    SetTree(XQConsts.SpellCategories.mage, 1, 2); baseLevel = 3;
                    MagicCost = 10 + 2 * SpellLevel; CooldownTime = 5f;
                    SetProjectile("ProjectileBoulder", "GroundImpactAlt", 2.5f);
                    AddEffect(EffectTypes.DamageFactor, 1.4f + 0.12f * l, enemy, SpellLengths.Instant, 0f);
                    // The stun stays 1 second at every level.
                    AddEffect(EffectTypes.Stun, 0f, enemy, SpellLengths.OverTime, 1f);
                    AIDistance = 12f;
                    break;
                case XQConsts.SpellCardTypes.Firestorm:
                    SetTree(XQConsts.SpellCategories.mage, 2, 1); baseLevel = 8;
                    MagicCost = 20 + 3 * SpellLevel; CooldownTime = 10f; CastCameraShake = "S";
                    CasterEffects.Add(new GameCardSpellParticle("FireMuzzleBig", 0f));
                    // An area lasting 4 seconds rather than a flying projectile.
                    SetProjectile("AREA", "AreaFireCircle8", 4f);
                    AddEffect(EffectTypes.DamageFactor, 0.8f + 0.08f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.AddFireDamage, 8f + 6f * l, enemy, SpellLengths.Instant, 0f);
                    break;
                case XQConsts.SpellCardTypes.LightningStrike:
                    SetTree(XQConsts.SpellCategories.mage, 2, 2); baseLevel = 10;
                    MagicCost = 18 + 3 * SpellLevel; CooldownTime = 8f; CastCameraShake = "S";
                    CasterEffects.Add(new GameCardSpellParticle("StormMuzzleLarge", 0f));
                    SetProjectile("AREA", "AreaTeslaRain8", 2f);
                    AddEffect(EffectTypes.DamageFactor, 1.2f + 0.1f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.AddLightningDamage, 10f + 7f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.Stun, 0f, enemy, SpellLengths.OverTime, 1f + 0.1f * l);
                    break;
                case XQConsts.SpellCardTypes.ElectricTornado:
                    SetTree(XQConsts.SpellCategories.mage, 3, 2); baseLevel = 15;
                    MagicCost = 28 + 4 * SpellLevel; CooldownTime = 12f;
                    SetProjectile("ProjectileTornado", "HitEffectBlue", 4f);
                    AddEffect(EffectTypes.DamageFactor, 0.6f + 0.06f * l, enemy, SpellLengths.Instant, 0f);
                    AddEffect(EffectTypes.AddLightningDamage, 6f + 5f * l, enemy, SpellLengths.Instant, 0f);
                    // A fixed 30% slow for 3 seconds at every level.
                    AddEffect(EffectTypes.SpeedFactor, -0.3f, enemy, SpellLengths.OverTime, 3f);
                    AIDistance = 12f;
                    break;
            }

            // Fireball at level 3 needs hero level 1 + 6 = 7; SwordMaster at level 10 needs 15 +
            // 27 = 42.
            MinHeroLevel = baseLevel + 3 * (SpellLevel - 1);
            // Multishot is left out, so its effects keep the default trigger.
            if (SpellCategory == XQConsts.SpellCategories.ranger && SpellType != XQConsts.SpellCardTypes.Multishot)
            {
                foreach (GameCardSpellEffect effect in Effects)
                {
                    effect.EffectTrigger = EffectTriggers.OnHitTarget;
                }
            }
        }

        private void SetTree(XQConsts.SpellCategories category, int row, int col)
        {
            // The only place where category and tree position are set.
            SpellCategory = category;
            TreeRow = row;
            TreeCol = col;
        }

        /// <summary>
        /// One line per effect, for example "Damage 160%", "Stun (1.6s)" or "Fire damage +11".
        /// </summary>
        private string GetEffectsDescription()
        {
            List<string> lines = new List<string>();
            // Multishot puts its arrow count first, read from the first effect's TargetsCount.
            if (Effects.Count > 0 && Effects[0].EffectType == EffectTypes.MultiArrows)
            {
                lines.Add(XSpellsRes.GetString("spellArrows") + " " + Effects[0].TargetsCount);
            }
            foreach (GameCardSpellEffect effect in Effects)
            {
                string value;
                switch (effect.EffectType)
                {
                    case EffectTypes.DamageFactor:
                    case EffectTypes.MultiArrows:
                        // A hit's factor is the share of the weapon damage; a buff adds to it.
                        value = (effect.Length == SpellLengths.Instant ? "" : (effect.Value >= 0f ? "+" : ""))
                            + Mathf.RoundToInt(effect.Value * 100f) + "%";
                        break;
                    case EffectTypes.DefenseFactor:
                    case EffectTypes.SpeedFactor:
                        // The sign comes from the value itself, so CursedArrows level 1 shows
                        // "-13%".
                        value = (effect.Value >= 0f ? "+" : "") + Mathf.RoundToInt(effect.Value * 100f) + "%";
                        break;
                    case EffectTypes.IncreaseLifeRegenPct:
                    case EffectTypes.IncreaseManaRegenPct:
                        // Value is taken as a percent already, without multiplying by 100.
                        value = "+" + Mathf.RoundToInt(effect.Value) + "%";
                        break;
                    case EffectTypes.Stun:
                    case EffectTypes.Freeze:
                    case EffectTypes.Summon:
                    case EffectTypes.SummonAllyTimed:
                        // These show only their name, plus a duration when they last over time.
                        value = string.Empty;
                        break;
                    default:
                        // Flat amounts such as bonus element damage, heals and absorb pools:
                        // BladeGuard level 1 reads "+60".
                        value = "+" + Mathf.RoundToInt(effect.Value);
                        break;
                }
                // The label key is "effect" followed by the effect type name.
                string line = XSpellsRes.GetString("effect" + effect.EffectType) + (value.Length > 0 ? " " + value : "");
                // AbsorbDamage is left out because its Duration is the size of the pool, not
                // seconds.
                if (effect.Length == SpellLengths.OverTime && effect.EffectType != EffectTypes.AbsorbDamage)
                {
                    line += " (" + effect.Duration.ToString("0.##") + "s)";
                }
                lines.Add(line);
            }
            // With no effects this returns an empty string, so Description ends in a bare line
            // break.
            return string.Join("\n", lines.ToArray());
        }
    }
}
