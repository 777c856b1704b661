using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// Base of every card (equipment, item, spell). Only the card id is saved here; the texts,
    /// prices and flags are rebuilt from the card tables by each card's Init.
    /// </summary>
    public abstract class GameCard
    {
        // Identifies one card object across saves, so equal-looking cards stay apart.
        [JsonProperty("acid")]
        public string AssignedCardId;

        [JsonIgnore, XmlIgnore]
        public string Name;
        [JsonIgnore, XmlIgnore]
        public string Description;
        [JsonIgnore, XmlIgnore]
        public string PrefabName;
        [JsonIgnore, XmlIgnore]
        public bool IsPurchasable;
        [JsonIgnore, XmlIgnore]
        public bool IsSellable;

        // The base price from the card table; GoldCost may derive the shown price from it.
        protected int _goldCost;

        protected GameCard()
        {
            AssignedCardId = Guid.NewGuid().ToString();
        }

        [JsonIgnore, XmlIgnore]
        public int GoldCost
        {
            get { return GetGoldCost(); }
            set { _goldCost = value; }
        }

        protected virtual int GetGoldCost()
        {
            return _goldCost;
        }

        public abstract string GetImageFileNameNoPath();
    }
}
