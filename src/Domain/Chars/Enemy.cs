using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// A computer-driven fighter: an enemy, and the base of the allies. Its fight values come
    /// from EnemyStatsHelper by type, variant and level and are never saved.
    /// </summary>
    public class Enemy : LevelCharacter
    {
        [JsonIgnore, XmlIgnore]
        public XQConsts.EnemiesTypes EnemyType;
        [JsonIgnore, XmlIgnore]
        public XQConsts.EnemiesVariants EnemyVariant;
        [JsonIgnore, XmlIgnore]
        public XQConsts.EnemiesGrades EnemyGrade;

        [JsonIgnore, XmlIgnore]
        public float MoveSpeed;
        [JsonIgnore, XmlIgnore]
        public float AttackCooldown;
        // Per attack animation: the wanted length, the weapon trail direction and the sound.
        [JsonIgnore, XmlIgnore]
        public Dictionary<string, float> TargetLengths;
        [JsonIgnore, XmlIgnore]
        public Dictionary<string, string> TrailDirections;
        [JsonIgnore, XmlIgnore]
        public Dictionary<string, string> SfxTypes;
        [JsonIgnore, XmlIgnore]
        public int AvailableAttacksCount;
        // AI: chance to step back after attacking (0..3) and how soon it comes back (1..3).
        [JsonIgnore, XmlIgnore]
        public int AiFallbackChances;
        [JsonIgnore, XmlIgnore]
        public int AiFallbackAggressive;

        public Enemy()
        {
            TargetLengths = new Dictionary<string, float>();
            TrailDirections = new Dictionary<string, string>();
            SfxTypes = new Dictionary<string, string>();
        }

        /// <summary>
        /// A new enemy ready to play: stats for its kind and level, full HP.
        /// </summary>
        public Enemy(XQConsts.EnemiesTypes enemyType, XQConsts.EnemiesVariants enemyVariant, XQConsts.EnemiesGrades enemyGrade, int level) : this()
        {
            EnemyType = enemyType;
            EnemyVariant = enemyVariant;
            EnemyGrade = enemyGrade;
            CharLevel = level;
            InitStats();
            Name = GetCharacterName();
            InitForNewGame();
        }

        [JsonIgnore, XmlIgnore]
        public override XQConsts.CharTypes CharType
        {
            get { return XQConsts.CharTypes.Enemy; }
        }

        public override float GetBaseMoveSpeed()
        {
            return MoveSpeed;
        }

        /// <summary>
        /// The pause between two attacks; slowing effects lengthen it, speed buffs shorten it.
        /// </summary>
        public float GetAttackCooldown()
        {
            float speedFactor = GetAttackSpeedFactor();
            return (speedFactor > 0f ? AttackCooldown / speedFactor : AttackCooldown);
        }

        protected override string GetCharacterName()
        {
            return EnemyStatsHelper.GetEnemyName(EnemyType, EnemyVariant);
        }

        /// <summary>
        /// Enemies and allies cast every active spell they have; buttons are the hero's.
        /// </summary>
        public override List<GameCardSpell> GetSpellsCastableInGame()
        {
            return Spells.Where(x => !x.IsPassive).ToList();
        }

        protected virtual void InitStats()
        {
            EnemyStatsHelper.InitEnemyStats(this);
        }

        /// <summary>
        /// The stats helper replaces the equipment and spells, so it runs after the base Init,
        /// which would otherwise rebuild the generated cards from their empty definitions.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitStats();
        }

        /// <summary>
        /// Effects that have run out are not saved.
        /// </summary>
        public override void PrepareForSave()
        {
            SpellEffects.RemoveAll(x => x.CurrentDurationValue <= 0f);
        }
    }
}
