using Newtonsoft.Json;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// One affix (socket gem) of an equipment card. A rolled affix has a level from 1 up, and its
    /// value follows from type and level; a level of 0 keeps the value it was given (the
    /// generated gear of enemies and allies).
    /// </summary>
    public class EquipmentAffix
    {
        [JsonProperty("aft")]
        public XQConsts.EquipmentAffixesTypes Type { get; set; }

        [JsonProperty("afv")]
        public int Value { get; set; }

        [JsonProperty("afl")]
        public int Level;

        // Seconds a stun from this affix lasts.
        [JsonIgnore, XmlIgnore]
        public float EffectLength;

        public void Init()
        {
            if (Level > 0)
            {
                Value = GameCardEquipmentHelper.GetAffixValue(Type, Level);
            }

            EffectLength = 0f;
            if (Type == XQConsts.EquipmentAffixesTypes.stun_pct)
            {
                // 1 s at level 1, then 0.2 s more per level.
                EffectLength = 1f + 0.2f * (Level > 1 ? Level - 1 : 0);
            }
        }

        /// <summary>
        /// For example "Life +20" or "Critical hit +3%". An unidentified affix shows "???".
        /// </summary>
        public string GetDescription(bool isUnidentified)
        {
            if (isUnidentified)
            {
                return "???";
            }

            // "V" types add flat points (damage included); the others and the leeches are percents.
            string typeName = Type.ToString();
            bool isPct = (typeName.EndsWith("_pct") && !typeName.EndsWith("V_pct")) || typeName.EndsWith("leech");

            string desc = XCardsRes.GetString("affix_" + typeName);
            if (Type != XQConsts.EquipmentAffixesTypes.indistruct)
            {
                desc += " +" + Value + (isPct ? "%" : string.Empty);
            }
            if (EffectLength > 0f)
            {
                desc += " (" + EffectLength.ToString("0.#") + "s)";
            }
            return desc;
        }
    }
}
