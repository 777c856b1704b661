/*
 * Models one equipment card. Its stored part is the type, rarity, set, affix list, slot count,
 * durability and identified flag, and the remaining fields are derived. The full constructor
 * records these and calls Init. Init resets the stat objects, lets GameCardEquipmentHelper fill
 * them, initializes each affix, settles Durability, and then builds the display name. The
 * accessors sum affix values by affix type and combine them with Effects to give armor, damage,
 * attack reach, shop prices and two damage ratings. The ratings also take in elemental affixes,
 * passive hero spells and attack speed.
 */
using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Character;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Linq;
using Zenvodor.XQuestARPG1.Domain.Chars;
using UnityEngine;
using Zenvodor.XQuestARPG1.Engine;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Domain.Cards {
    public class GameCardEquipment : GameCard, IComparable<GameCardEquipment> {
        #region Fields

        /// <summary>
        /// Serialized fields use short JSON keys, and the StringEnumConverter writes enums by name.
        /// Renaming a key or an enum member breaks loading of saved cards.
        /// </summary>
        [JsonProperty("et")]
        [JsonConverterAttribute(typeof(StringEnumConverter))]
        public XQConsts.EquipCardTypes EquipmentType;

        [JsonProperty("rrt")]
        [JsonConverterAttribute(typeof(StringEnumConverter))]
        public XQConsts.EquipRarities Rarity;

        /// <summary>
        /// Total affix slots. Suffixes.Count of them are filled, and GetGoldCost prices each empty
        /// slot at 20% of the base cost.
        /// </summary>
        [JsonProperty("ff")]
        public int SuffixesSlots;

        [JsonProperty("esf")]
        public List<EquipmentAffix> Suffixes;

        /// <summary>
        /// Zero-based set index. GetCardName shows it one-based, and SetNumberMultiplier raises the
        /// price for sets 1 to 4.
        /// </summary>
        [JsonProperty("ce")]
        public int SetNumber;

        /// <summary>
        /// Holds -1 when the item has no durability, either because Effects.DurabilityMax is not
        /// positive or because an indistruct affix is present.
        /// </summary>
        [JsonProperty("rdd")]
        public int Durability;

        [JsonProperty("ii")]
        public bool IsUnidentified;

        /// <summary>
        /// Fields marked JsonIgnore and XmlIgnore are not saved. A loaded card holds them only
        /// after something sets them again, such as a call to Init.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        [JsonConverterAttribute(typeof(StringEnumConverter))]
        public XQConsts.EquipCategories EquipmentCategory;

        [XmlIgnore]
        [JsonIgnore]
        [JsonConverterAttribute(typeof(StringEnumConverter))]
        public XQConsts.EquipSubCategories EquipmentSubCategory;

        [XmlIgnore]
        [JsonIgnore]
        public int Rating;

        /// <summary>
        /// A value of 1 or less makes IsEquippableBy skip the level check.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int MinHeroLevel;

        [XmlIgnore]
        [JsonIgnore]
        public int MinHeroLevelPerSet;

        [XmlIgnore]
        [JsonIgnore]
        public StdStats RequiredStats;

        [XmlIgnore]
        [JsonIgnore]
        public string IconName;

        [XmlIgnore]
        [JsonIgnore]
        public string AnimationCategory;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsIncludingLower;

        [XmlIgnore]
        [JsonIgnore]
        public int AvailableSetsCount;
        
        [XmlIgnore]
        [JsonIgnore]
        public bool IsRanged;

        [XmlIgnore]
        [JsonIgnore]
        public bool IsTwoHanded;

        /// <summary>
        /// IsEquippableBy does not use this. GetDamagePerSecond uses it as the time of one attack
        /// and divides damage by it after attack-speed scaling.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public float AnimationLength;

        [XmlIgnore]
        [JsonIgnore]
        public RangedStats RangedStats;

        [XmlIgnore]
        [JsonIgnore]
        public MeleeStats MeleeStats;

        [XmlIgnore]
        [JsonIgnore]
        public EquipmentEffects Effects;

        [XmlIgnore]
        [JsonIgnore]
        public string DisabledParts { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string CommonPartsM { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public string CommonPartsF { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsReplacingPartM { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsReplacingPartF { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int NumberOfPartsM { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int NumberOfPartsF { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int NumberOfPartsMLower { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        public int NumberOfPartsFLower { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default and runs no Init, so Suffixes stays null and Effects
        /// and the stat objects stay unset until something assigns them.
        /// </summary>
        public GameCardEquipment() {

        }

        /// <summary>
        /// The shorter constructors chain down to the full one. They default to Common rarity, set
        /// 0 and identified.
        /// </summary>
        public GameCardEquipment(XQConsts.EquipCardTypes equipType) : this(equipType, XQConsts.EquipRarities.A_Common) {

        }

        public GameCardEquipment(XQConsts.EquipCardTypes equipType, XQConsts.EquipRarities rarity)
            : this (equipType, rarity, 0, false) {

        }

        public GameCardEquipment(XQConsts.EquipCardTypes equipType, XQConsts.EquipRarities rarity, int setNumber)
            : this(equipType, rarity, setNumber, false) {

        }

        public GameCardEquipment(XQConsts.EquipCardTypes equipType, XQConsts.EquipRarities rarity, int setNumber, bool isUnidentified) {
            EquipmentType = equipType;
            Rarity = rarity;
            SetNumber = setNumber;
            IsUnidentified = isUnidentified;
            // The list is created before Init so that InitStatsAndEffect keeps it and the affix
            // loop has something to iterate.
            this.Suffixes = new List<EquipmentAffix>();
            Init();
        }

        #endregion

        #region init

        /// <summary>
        /// Replaces any existing affixes with a fresh list and then asks the helper to fill them.
        /// For a non-accessory with 2 slots and 5 requested affixes, SuffixesSlots becomes 2 and 2
        /// affixes are requested. A zero or negative request assigns nothing.
        /// </summary>
        public void InitAffixes(int affixesSlots, int affixesToAssign) {
            Suffixes = new List<EquipmentAffix>();
            
            // Accessories always get at least one slot and one affix, and never more slots than
            // Effects.MaxAffixes allows. SuffixesSlots stores the count after these clamps.
            if (this.EquipmentCategory == XQConsts.EquipCategories.Accessories) {
                if (affixesSlots <= 0) {
                    affixesSlots = 1;
                }

                if (affixesToAssign <= 0) {
                    affixesToAssign = 1;
                }
                
                if (affixesSlots > Effects.MaxAffixes) {
                    affixesSlots = Effects.MaxAffixes;
                }
            }
            SuffixesSlots = affixesSlots;

            // This clamp runs for every category, so the helper is never asked for more affixes
            // than there are slots.
            if (affixesToAssign > affixesSlots) {
                affixesToAssign = affixesSlots;
            }

            if (affixesToAssign > 0) {
                GameCardEquipmentHelper.InitEquipmentAffixes(this, affixesSlots, affixesToAssign);
            }

        }

        /// <summary>
        /// The name is built after InitStatsAndEffect because GetCardName reads AvailableSetsCount
        /// and SetNumber, and those should reflect what the equipment helper set.
        /// </summary>
        public void Init() {
            InitStatsAndEffect();
            Name = GetCardName();
            Description = GetCardDescription();
        }

        public override string GetImageFileNameNoPath() {
            return this.EquipmentType.ToString();
        }

        /// <summary>
        /// Enemy gear uses the raw enum name. Other types look up "equip" plus the type name in
        /// XCardsRes and fall back to the enum name when the lookup is empty. Any exception is
        /// logged through Debug.Log, and the enum name is returned instead.
        /// </summary>
        private string GetCardName() {
            try {
                if (this.EquipmentType == XQConsts.EquipCardTypes.EnemyArmor || this.EquipmentType == XQConsts.EquipCardTypes.EnemyWeapon) {
                    return this.EquipmentType.ToString();
                }

                var resName = XCardsRes.GetString("equip" + this.EquipmentType.ToString());

                if (string.IsNullOrEmpty(resName)) {
                    resName = this.EquipmentType.ToString();
                }

                // When a type comes in several sets, the zero-based SetNumber is shown as
                // one-based: set 0 is shown as " 1", set 1 as " 2".
                if (this.AvailableSetsCount > 1) {
                    resName += " " + (this.SetNumber + 1);
                }


                return resName;
            }
            catch (System.Exception e) {
                Debug.Log("Error getting item name: " + e);
            }

            return this.EquipmentType.ToString();
        }

        private string GetCardDescription() {
            return string.Empty;
        }

        /// <summary>
        /// Replaces Effects and all three stat objects on every call, so any values stored in them
        /// earlier are lost. The Suffixes list is kept if present, because it is serialized and
        /// must survive a re-init.
        /// </summary>
        protected void InitStatsAndEffect() {
            this.Effects = new EquipmentEffects();
            this.MeleeStats = new MeleeStats();
            this.RangedStats = new RangedStats();
            this.RequiredStats = new StdStats();

            if (this.Suffixes == null) {
                this.Suffixes = new List<EquipmentAffix>();
            }

            // These defaults are written before GameCardEquipmentHelper.InitEquipment runs, so the
            // helper can override any of them.
            IsPurchasable = true;
            IsSellable = true;
            MinHeroLevel = 0;
            GoldCost = 0;
            Durability = -1;

            GameCardEquipmentHelper.InitEquipment(this);

            // Affixes are initialized after the equipment helper runs and before the durability
            // calculation, because that calculation reads affix types and values.
            foreach (var affix in Suffixes) {
                affix.Init();
            }

            // Durability is always set back to full here. Any wear stored on the card is replaced
            // on each Init.
            int durabilityMax = GetDurabilityMax();
            if (durabilityMax > 0) {
                this.Durability = durabilityMax;
            }
            else {
                this.Durability = -1;
            }
        }
        #endregion
        
        /// <summary>
        /// Starts from Effects.DurabilityMax. If that is positive, an indistruct affix turns it
        /// into 0. Otherwise durability_pct affixes raise it. For example, 100 with 15% gives 100 +
        /// 15 = 115. A base of 0 or less is returned unchanged.
        /// </summary>
        public int GetDurabilityMax() {
            int durability = Effects.DurabilityMax;
            if (durability > 0) {
                var indestrucible = Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.indistruct).FirstOrDefault();
                if (indestrucible != null) {
                    durability = 0;
                }
                else {
                    float durabilityIncPct = GetIncreaseDurabilityPct();
                    // Convert.ToInt32 rounds to the nearest integer, with ties going to the even
                    // number, so 2.5 adds 2.
                    durability += Convert.ToInt32(durability * durabilityIncPct / 100f);
                }
            }

            return durability;
        }

        /// <summary>
        /// The base price is _goldCost times SetNumberMultiplier. Each affix adds 5% of that base
        /// per rank, and each empty slot adds 20%. Any total over 100 is rounded down to a multiple
        /// of 50. For example, a base of 200 at set 2 gives 240. A rank-3 affix adds 36, for 276.
        /// Two empty slots add 96, for 372, which rounds down to 350.
        /// </summary>
        protected override int GetGoldCost() {
            int goldCost = (int)((float)this._goldCost * SetNumberMultiplier);
            int cost = goldCost;
            if (this.Suffixes != null && this.Suffixes.Count > 0) {
                foreach (var sf in this.Suffixes) {
                    int sfRank = GameCardEquipmentHelper.GetAffixRank(sf.Type, sf.Level);
                    cost += (int)((float)goldCost * (float)sfRank * 0.05f);
                }
            }


            // Counts empty slots. If SuffixesSlots is below the affix count, the result is
            // negative and nothing is added.
            int availableSfSlots = this.SuffixesSlots - (this.Suffixes != null ? this.Suffixes.Count : 0);
            if (availableSfSlots > 0) {
                cost += (int)((float)goldCost * (float)availableSfSlots * 0.2f);
            }

            if (cost > 100) {
                cost = cost - (cost % 50);
            }

            return cost;
        }

        [XmlIgnore]
        [JsonIgnore]
        public int SellCost {
            // Takes 30% of GoldCost, and another 30% of that if the card is unidentified. Anything
            // over 10 is rounded down to a multiple of 5. For example, 350 gives 105, and
            // unidentified gives 31, which rounds to 30.
            get {
                int goldCost = (int)((float)this.GoldCost * 0.3f);

                if (this.IsUnidentified) {
                    goldCost = (int)((float)goldCost * 0.3f);
                }

                if (goldCost > 10) {
                    goldCost = goldCost - (goldCost % 5);
                }

                return goldCost;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public int RepairCost {
            // Takes 60% of GoldCost, and anything over 25 is rounded down to a multiple of 25. For
            // example, 350 gives 210, which rounds to 200.
            get {
                int goldCost = this.GoldCost;
                goldCost = (int)((float)goldCost * 0.6f);

                if (goldCost > 25) {
                    goldCost = goldCost - (goldCost % 25);
                }

                return goldCost;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public float SetNumberMultiplier {
            // Sets 1 to 4 raise the price by 10% per step, from 1.1 to 1.4. Set 0, and any set
            // above 4, keeps the factor at 1.
            get {
                if (this.SetNumber == 1) {
                    return 1.1f;
                }
                else if (this.SetNumber == 2) {
                    return 1.2f;
                }
                else if (this.SetNumber == 3) {
                    return 1.3f;
                }
                else if (this.SetNumber == 4) {
                    return 1.4f;
                }

                return 1f;
            }
        }

        #region public overrides

        /// <summary>
        /// Two cards are equal when their AssignedCardId values match, even if their type, rarity
        /// or affixes differ.
        /// </summary>
        public override bool Equals(object o) {
            if (o != null && o is GameCardEquipment) {
                GameCardEquipment obj = (GameCardEquipment)o;
                return obj.AssignedCardId == this.AssignedCardId;
            }

            return false;
        }

        /// <summary>
        /// Orders cards by the sort index of EquipmentCategory only, so items in the same category
        /// compare as equal. A null other also returns 0.
        /// </summary>
        public int CompareTo(GameCardEquipment other) {
            if (other != null) {
                int indexThis = CardsHelper.GetEquipmentCategorySortIndex(this.EquipmentCategory);
                int indexOther = CardsHelper.GetEquipmentCategorySortIndex(other.EquipmentCategory);


                return indexThis.CompareTo(indexOther);
            }

            return 0;

        }
        #endregion

        #region weapon properties

        /// <summary>
        /// A RangeSize of zero or less falls back to a range of 8.
        /// </summary>
        public float GetRangedAttackDistance() {
            return (this.RangedStats.RangeSize > 0f) ? this.RangedStats.RangeSize : 8f;
        }

        /// <summary>
        /// The melee reach is a base of 1.8 plus MeleeStats.ExtraRange.
        /// </summary>
        public float GetMeleeAttackDistance() {
            float distance = 1.8f;
            distance += this.MeleeStats.ExtraRange;

            return distance;
        }

        /// <summary>
        /// Splash adds Effects.SplashPct to the splash_pct affixes and returns the total as a
        /// fraction through splashFactor, so 25 becomes 0.25. Any positive splash widens the angle
        /// from 40 to 140.
        /// </summary>
        public float GetMeleeAttackAngle(out float splashFactor) {
            float angle = 40f;

            int splashPct = this.Effects.SplashPct;
            splashPct += this.GetIncreaseSplashPct();
            splashFactor = splashPct / 100f;
            if (splashFactor > 0f) {
                angle = 140f;
            }

            return angle;
        }
        #endregion

        #region suffixes properties

        /// <summary>
        /// Each affix getter below sums Value over the affixes of one type. A null list or a type
        /// with no affixes returns 0, and duplicate affixes of the same type add together.
        /// </summary>
        public int GetIncreaseLifeAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.lifeV).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseMagicAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.manaV).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseStatsStrAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.strengthV).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseStatsDexAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.dexV).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseStatsIntAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.intV).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseStatsConAmount() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.conV).Sum(x => x.Value) : 0;
        }

        /// <summary>
        /// The length returned is the longest EffectLength among the stun_pct affixes, while the
        /// returned percent is the sum of their values. With no stun affixes, both are 0.
        /// </summary>
        public int GetIncreaseStunPct(out float length) {
            length = 0f;
            if (this.Suffixes != null) {
                var effects = this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.stun_pct).ToList();
                if (effects.Count > 0) {
                    length = effects.Max(x => x.EffectLength);
                }
            }
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.stun_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseDodgePct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.dodge_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseCritPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.crit_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseSplashPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.splash_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseLuckPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.luck_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseGoldPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.gold_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseDurabilityPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.durability_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseLifeRegenPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.liferegen_pct).Sum(x => x.Value) : 0;
        }

        public int GetIncreaseManaRegenPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.manaregen_pct).Sum(x => x.Value) : 0;
        }

        public int GetReduceSpellCooldownPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.redmagic_cooldown_pct).Sum(x => x.Value) : 0;
        }

        public int GetBlockPct() {
            return Effects.BlockPct;
        }

        /// <summary>
        /// Adds the base move speed from Effects to the movspeed_pct affix total. Unlike most
        /// getters here, it includes a base value.
        /// </summary>
        public int GetMoveSpeedPct() {
            int val = Effects.MoveSpeedPct;
            val += this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.movspeed_pct).Sum(x => x.Value) : 0;

            return val;
        }

        private int GetIncreaseArmorPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.armor_pct).Sum(x => x.Value) : 0;
        }

        private int GetIncreaseDmgPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.dmg_pct).Sum(x => x.Value) : 0;
        }

        private int GetIncreaseDmgValue() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.dmgV_pct).Sum(x => x.Value) : 0;
        }
        #endregion
        #region atk properties

        /// <summary>
        /// The armor_pct affixes scale the base armor class. For example, 50 with 20% gives 50 + 10
        /// = 60.
        /// </summary>
        public int GetArmorClass() {
            int ac = Effects.ArmorClass;
            float armorIncPct = this.GetIncreaseArmorPct() / 100f;
            ac += Convert.ToInt32(ac * armorIncPct);

            return ac;
        }

        public int GetDamageMin() {
            return this.GetDamage(Effects.DamageMin);
        }

        public int GetDamageMax() {
            return this.GetDamage(Effects.DamageMax);
        }

        /// <summary>
        /// The percent bonus is applied first and the flat dmgV_pct bonus is added after, so the
        /// flat part is not scaled. For example, base 10 with 15% becomes 10 + Convert.ToInt32(1.5)
        /// = 12, and a flat 3 makes it 15.
        /// </summary>
        private int GetDamage(int baseDmg) {
            int value = baseDmg;

            float dmgIncFactor = this.GetIncreaseDmgPct() / 100f;
            value += Convert.ToInt32(value * dmgIncFactor);

            value += this.GetIncreaseDmgValue();

            return value;
        }

        /// <summary>
        /// Passes only when the level requirement is met and Str, Dex, Int and Con each reach
        /// RequiredStats. A MinHeroLevel of 1 or less accepts any level.
        /// </summary>
        public bool IsEquippableBy(int heroLevel, CharStats stats) {

            if (this.MinHeroLevel <= 1 || heroLevel >= this.MinHeroLevel) {
                if (stats.Str >= this.RequiredStats.Str && stats.Dex >= this.RequiredStats.Dex && stats.Int >= this.RequiredStats.Int
                    && stats.Con >= this.RequiredStats.Con) {
                    return true;
                }
            }

            return false;
        }

        public int GetFireDamage() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.firedmgV_pct).Sum(x => x.Value) : 0;
        }

        public int GetIceDamage() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.icedmgV_pct).Sum(x => x.Value) : 0;
        }

        public int GetLightningDamage() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.lightdmgV_pct).Sum(x => x.Value) : 0;
        }

        public int GetPoisonDamage() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.poisondmgV_pct).Sum(x => x.Value) : 0;
        }

        public bool HasFireDamage() {
            return GetFireDamage() > 0;
        }

        public bool HasIceDamage() {
            return GetIceDamage() > 0;
        }

        public bool HasLightningDamage() {
            return GetLightningDamage() > 0;
        }

        public bool HasPoisonDamage() {
            return GetPoisonDamage() > 0;
        }

        public int GetAttackSpeedPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.atkspeed_pct).Sum(x => x.Value) : 0;
        }

        public int GetLifeLeechPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.lifeleech).Sum(x => x.Value) : 0;
        }

        public int GetManaLeechPct() {
            return this.Suffixes != null ? this.Suffixes.Where(x => x.Type == XQConsts.EquipmentAffixesTypes.manaleech).Sum(x => x.Value) : 0;
        }
        #endregion

        #region calculations

        /// <summary>
        /// Starts from the boosted maximum damage plus all four elemental affix totals. Each
        /// DamageFactor effect on the hero's passive spells then applies in turn. An effect with no
        /// category filter, or one that lists this item's subcategory, multiplies the running
        /// total, so the effects compound. Attack speed applies last. For example, 100 with two 0.1
        /// effects gives 110 and then 121, and 20% attack speed makes it 145.
        /// </summary>
        public int GetDamageForComparison(Hero hero) {
            int dmg = this.GetDamage(Effects.DamageMax);
            dmg += this.GetFireDamage();
            dmg += this.GetIceDamage();
            dmg += this.GetPoisonDamage();
            dmg += this.GetLightningDamage();

            if (hero.Spells != null) {
                var passiveSpells = hero.Spells.Where(x => x.IsPassive).ToList();

                foreach (var gc in passiveSpells) {
                    var damages = gc.Effects.Where(x => x.EffectType == GameCardSpell.EffectTypes.DamageFactor).ToList();
                    foreach (var effect in damages) {
                        if (effect.FilterWeaponCategories == null || effect.FilterWeaponCategories.Contains(this.EquipmentSubCategory)) {
                            dmg += Convert.ToInt32(dmg * effect.Value);
                        }
                    }
                }
            }

            int attackSpeedPct = this.GetAttackSpeedPct();
            if (attackSpeedPct > 0) {
                dmg += (int)((float)dmg * (float)attackSpeedPct / 100f);
            }

            return dmg;
        }

        /// <summary>
        /// Averages the boosted minimum and maximum damage and adds the elemental totals. The
        /// result is divided by AnimationLength, which attack speed has shortened and which is then
        /// scaled by 0.9. For example, 10 and 20 average to 15, and 5 fire makes 20. A length of 1
        /// with 20% speed becomes 0.8 and then 0.72, giving about 27.8.
        /// </summary>
        public float GetDamagePerSecond() {
            int dmgMin = this.GetDamage(Effects.DamageMin);
            int dmgMax = this.GetDamage(Effects.DamageMax);

            float dmg = (dmgMin + dmgMax) / 2f;
            dmg += this.GetFireDamage();
            dmg += this.GetIceDamage();
            dmg += this.GetPoisonDamage();
            dmg += this.GetLightningDamage();

            float animTime = this.AnimationLength;
            int attackSpeedPct = this.GetAttackSpeedPct();
            if (attackSpeedPct > 0) {
                animTime = animTime - (animTime * (float)attackSpeedPct / 100f);
            }

            if (this.IsRanged) {
                animTime *= 0.9f;
            }
            else {
                animTime *= 0.9f;
            }

            // If the time is zero or below, which happens when AnimationLength is 0 or attack
            // speed is 100% or more, the raw damage is returned instead of a rate.
            if (animTime > 0f) {
                return dmg / animTime;
            }

            return dmg;
        }
        #endregion
    }
}
