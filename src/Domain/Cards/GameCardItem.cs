using Newtonsoft.Json;
using System.Xml.Serialization;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// A carried item: potions, the scroll of teleportation and quest items. Only the type is
    /// saved; price and effect come from the table in Init.
    /// </summary>
    public class GameCardItem : GameCard
    {
        [JsonProperty("itt")]
        public XQConsts.ItemCardTypes ItemType;

        [JsonIgnore, XmlIgnore]
        public int RestoreHP;
        [JsonIgnore, XmlIgnore]
        public int RestoreMP;
        // The scroll of teleportation takes the hero back to the act base.
        [JsonIgnore, XmlIgnore]
        public bool ReturnToBase;
        // How many items of this type a stacked inventory icon stands for.
        [JsonIgnore, XmlIgnore]
        public int ItemsCountUI;

        private GameCardItem()
        {
        }

        public GameCardItem(XQConsts.ItemCardTypes itemType)
        {
            ItemType = itemType;
            Init();
        }

        public void Init()
        {
            RestoreHP = 0;
            RestoreMP = 0;
            ReturnToBase = false;
            IsPurchasable = true;
            IsSellable = true;

            switch (ItemType)
            {
                case XQConsts.ItemCardTypes.PotionHP01: GoldCost = 40; RestoreHP = 50; break;
                case XQConsts.ItemCardTypes.PotionHP02: GoldCost = 100; RestoreHP = 120; break;
                case XQConsts.ItemCardTypes.PotionHP03: GoldCost = 250; RestoreHP = 250; break;
                case XQConsts.ItemCardTypes.PotionHP04: GoldCost = 600; RestoreHP = 500; break;
                case XQConsts.ItemCardTypes.PotionHP05: GoldCost = 1500; RestoreHP = 1000; break;
                case XQConsts.ItemCardTypes.PotionMP01: GoldCost = 40; RestoreMP = 30; break;
                case XQConsts.ItemCardTypes.PotionMP02: GoldCost = 100; RestoreMP = 70; break;
                case XQConsts.ItemCardTypes.PotionMP03: GoldCost = 250; RestoreMP = 150; break;
                case XQConsts.ItemCardTypes.PotionMP04: GoldCost = 600; RestoreMP = 300; break;
                case XQConsts.ItemCardTypes.PotionMP05: GoldCost = 1500; RestoreMP = 600; break;
                case XQConsts.ItemCardTypes.ScrollOfTeleportation: GoldCost = 150; ReturnToBase = true; break;
                default:
                    // Quest items are neither bought nor sold.
                    GoldCost = 0;
                    IsPurchasable = false;
                    IsSellable = false;
                    break;
            }

            PrefabName = ItemType.ToString();
            Name = XCardsRes.GetString("item" + ItemType);
            if (RestoreHP > 0)
            {
                Description = XCardsRes.GetString("itemRestoreHP") + " " + RestoreHP;
            }
            else if (RestoreMP > 0)
            {
                Description = XCardsRes.GetString("itemRestoreMP") + " " + RestoreMP;
            }
            else
            {
                Description = XCardsRes.GetString("item" + ItemType + "Desc");
            }
        }

        /// <summary>
        /// Selling pays 30% of the price, rounded down to a multiple of 5 above 10, as for
        /// equipment.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public int SellCost
        {
            get
            {
                int sellCost = (int)(GoldCost * 0.3f);
                if (sellCost > 10)
                {
                    sellCost = sellCost - (sellCost % 5);
                }
                return sellCost;
            }
        }

        public override string GetImageFileNameNoPath()
        {
            return ItemType.ToString();
        }
    }
}
