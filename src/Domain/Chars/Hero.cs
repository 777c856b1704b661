using Newtonsoft.Json;
using System.Linq;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// The player's character. Level, XP, assigned points, spells and worn equipment are saved;
    /// the base values (attributes, HP/MP, sounds, XP window) are rebuilt by InitStats. The
    /// carried items are the slot's list (XQContext.Items); the hero gives its size.
    /// </summary>
    public class Hero : LevelCharacter
    {
        private const int StatsPointsPerLevel = 5;

        [JsonProperty("cxp")]
        public long CurrentXP;
        [JsonProperty("avstp")]
        public int AvailableStatsPoints;
        [JsonProperty("avspp")]
        public int AvailableSpellPoints;

        [JsonIgnore, XmlIgnore]
        public long StartLevelRequiredXP;
        [JsonIgnore, XmlIgnore]
        public long NextLevelRequiredXP;

        // Points moved in the stats page but not confirmed yet; they are already taken from
        // AvailableStatsPoints.
        [JsonIgnore, XmlIgnore]
        public StdStats EditStats;

        public Hero()
        {
            CharLevel = 1;
            InitStats();
        }

        [JsonIgnore, XmlIgnore]
        public override XQConsts.CharTypes CharType
        {
            get { return XQConsts.CharTypes.Hero; }
        }

        public override float GetBaseMoveSpeed()
        {
            return 6.5f;
        }

        protected override string GetCharacterName()
        {
            return XQContext.GetRandomHeroName();
        }

        /// <summary>
        /// Rebuilds the base values from the hero rules; assigned points, level and XP are kept.
        /// </summary>
        public void InitStats()
        {
            HeroStatsHelper.InitHero(this);
            HPMax = 50;
            MPMax = 20;
            BaseMaxItemsCount = 12;
            SpellPtsPerLevel = 1f;

            if (EditStats == null)
            {
                EditStats = new StdStats();
            }
        }

        public override void Init()
        {
            InitStats();
            base.Init();

            // Every spell the hero holds is learned.
            foreach (GameCardSpell spell in Spells)
            {
                spell.IsEquipped = true;
            }
        }

        /// <summary>
        /// Unconfirmed stat edits are not saved, so their points go back to the pool. Effects
        /// that have run out are dropped.
        /// </summary>
        public override void PrepareForSave()
        {
            SpellEffects.RemoveAll(x => x.CurrentDurationValue <= 0f);
            ResetEditStats();
        }

        /// <summary>
        /// Drops the unconfirmed stat edits and gives their points back to the pool.
        /// </summary>
        public void ResetEditStats()
        {
            if (EditStats != null)
            {
                AvailableStatsPoints += EditStats.Str + EditStats.Dex + EditStats.Int + EditStats.Con;
            }
            EditStats = new StdStats();
        }

        public void SetFemale(bool isFemale)
        {
            IsFemale = isFemale;
            // The sound names depend on the gender.
            HeroStatsHelper.InitHeroStats(this);
        }

        /// <summary>
        /// Adds XP and raises the level while the total reaches the next threshold (level 100,
        /// whose threshold is 0, is the last). Each level gives 5 stat points and the spell points
        /// of SpellPtsPerLevel, counted on the running total so a fraction adds up over levels.
        /// Returns true when at least one level was gained.
        /// </summary>
        public bool IncreaseCurrentXP(long xp)
        {
            bool levelUp = false;
            CurrentXP += xp;

            while (NextLevelRequiredXP > 0 && CurrentXP >= NextLevelRequiredXP && CharLevel < 100)
            {
                CharLevel++;
                AvailableStatsPoints += StatsPointsPerLevel;
                AvailableSpellPoints += (int)(CharLevel * SpellPtsPerLevel) - (int)((CharLevel - 1) * SpellPtsPerLevel);
                HeroStatsHelper.InitHeroXP(this);
                levelUp = true;
            }

            return levelUp;
        }

        /// <summary>
        /// Puts the card in its slot. With removeConflicts, a two-handed weapon takes the shield
        /// off and a body armour that covers the legs takes the lower piece off.
        /// </summary>
        public void EquipItem(GameCardEquipment equip, bool removeConflicts)
        {
            EquipmentSlots.Set(LevelHelper.GetEquipmentSlot(equip), equip);

            if (removeConflicts)
            {
                if (equip.EquipmentCategory == XQConsts.EquipCategories.Weapon && equip.IsTwoHanded)
                {
                    EquipmentSlots.Set(XQConsts.EquipSlots.WeaponSecondary, null);
                }
                else if (equip.EquipmentCategory == XQConsts.EquipCategories.Body && equip.IsIncludingLower)
                {
                    EquipmentSlots.Set(XQConsts.EquipSlots.Lower, null);
                }
            }
        }

        public void UnequipItem(GameCardEquipment equip)
        {
            XQConsts.EquipSlots slot = LevelHelper.GetEquipmentSlot(equip);
            if (equip.Equals(EquipmentSlots.Get(slot)))
            {
                EquipmentSlots.Set(slot, null);
            }
        }

        /// <summary>
        /// Takes off the pieces whose level or attribute requirements are no longer met, e.g.
        /// after a respec. The weapon stays: it can only be replaced, never taken off.
        /// </summary>
        public void CheckHeroesEquipment()
        {
            foreach (GameCardEquipment equip in EquipmentSlots.GetAsList())
            {
                if (equip.EquipmentCategory != XQConsts.EquipCategories.Weapon && !equip.IsEquippableBy(CharLevel, Stats))
                {
                    UnequipItem(equip);
                }
            }
        }

        /// <summary>
        /// How many items the hero can carry: the base count plus what the worn belts add.
        /// </summary>
        public int GetCurrentInventorySize()
        {
            return BaseMaxItemsCount + GetEquipments().Sum(x => x.Effects.IncreaseInventorySize);
        }

        public int GetInventorySpace()
        {
            int space = GetCurrentInventorySize() - (XQContext.Items != null ? XQContext.Items.Count : 0);
            return (space > 0 ? space : 0);
        }

        public bool HasInventorySpace()
        {
            return GetInventorySpace() > 0;
        }
    }
}
