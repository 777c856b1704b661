using Newtonsoft.Json;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Stats;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// A companion that fights beside the hero, driven by the same AI as the enemies. Its kind
    /// and level are saved; its stats, spells and hire costs come from EnemyStatsHelper.
    /// </summary>
    public class Ally : Enemy
    {
        [JsonProperty("alt")]
        public XQConsts.AllyTypes AllyType;

        [JsonIgnore, XmlIgnore]
        public int HireGoldCost;
        [JsonIgnore, XmlIgnore]
        public int HireArcanesCost;
        [JsonIgnore, XmlIgnore]
        public int RatingOffense;
        [JsonIgnore, XmlIgnore]
        public int RatingDefense;
        [JsonIgnore, XmlIgnore]
        public int RatingSupport;

        public Ally()
        {
        }

        public Ally(XQConsts.AllyTypes allyType, int level)
        {
            AllyType = allyType;
            SetAllyLevel(level);
            Name = GetCharacterName();
        }

        [JsonIgnore, XmlIgnore]
        public override XQConsts.CharTypes CharType
        {
            get { return XQConsts.CharTypes.Ally; }
        }

        /// <summary>
        /// Rebuilds the stats for the new level; a living ally comes back with full HP and MP.
        /// </summary>
        public void SetAllyLevel(int level)
        {
            CharLevel = level;
            InitStats();

            if (IsPlaying)
            {
                HPCurrent = GetMaxHealthPoints();
                MPCurrent = GetMaxMagicPoints();
            }
        }

        protected override string GetCharacterName()
        {
            // Slot 1 holds the Italian form of the names that have one.
            return EnemyStatsHelper.GetAllyNames(AllyType)[XQHelper.GetCurrentLanguage() == "it" ? 1 : 0];
        }

        protected override void InitStats()
        {
            EnemyStatsHelper.InitAllyStats(this);
        }
    }
}
