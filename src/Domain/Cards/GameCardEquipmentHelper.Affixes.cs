using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public partial class GameCardEquipmentHelper
    {
        private const int AffixMaxLevel = 10;

        /// <summary>
        /// Rolls the affixes of a card: distinct types from its pool, at most one per group. The
        /// level follows the hero's level (1 to 10 gives level 1, 11 to 20 level 1 or 2, and so on
        /// up to 10), or the card's own level when there is no hero. The pool may run out before
        /// the count is reached; the slots left stay empty.
        /// </summary>
        public static void InitEquipmentAffixes(GameCardEquipment equip, int affixesSlots, int affixesToAssign)
        {
            List<XQConsts.EquipmentAffixesTypes> pool = GetAffixTypesByEquipment(equip);

            int charLevel = (XQContext.Hero != null ? XQContext.Hero.CharLevel : equip.MinHeroLevel);
            int baseLevel = 1 + (charLevel > 1 ? charLevel - 1 : 0) / 10;
            if (baseLevel > AffixMaxLevel)
            {
                baseLevel = AffixMaxLevel;
            }

            int count = (affixesToAssign < affixesSlots ? affixesToAssign : affixesSlots);
            for (int i = 0; i < count && pool.Count > 0; i++)
            {
                XQConsts.EquipmentAffixesTypes type = pool[XQGameContext.Rnd.Next(pool.Count)];
                string group = GetAffixGroup(type);
                pool.RemoveAll(x => x == type || (group.Length > 0 && GetAffixGroup(x) == group));

                EquipmentAffix affix = new EquipmentAffix()
                {
                    Type = type,
                    Level = XQGameContext.Rnd.Next(baseLevel > 1 ? baseLevel - 1 : 1, baseLevel + 1)
                };
                affix.Init();
                equip.Suffixes.Add(affix);
            }
        }

        /// <summary>
        /// Affixes of one group exclude each other on a card: an item deals one element and
        /// leeches one resource. Empty when the type has no group.
        /// </summary>
        public static string GetAffixGroup(XQConsts.EquipmentAffixesTypes type)
        {
            switch (type)
            {
                case XQConsts.EquipmentAffixesTypes.firedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.icedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.lightdmgV_pct:
                case XQConsts.EquipmentAffixesTypes.poisondmgV_pct:
                    return "elemental";
                case XQConsts.EquipmentAffixesTypes.lifeleech:
                case XQConsts.EquipmentAffixesTypes.manaleech:
                    return "leech";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Worth of an affix for the price: its level, doubled for the strongest kinds.
        /// </summary>
        public static int GetAffixRank(XQConsts.EquipmentAffixesTypes type, int level)
        {
            int rank = (level > 1 ? level : 1);
            switch (type)
            {
                case XQConsts.EquipmentAffixesTypes.indistruct:
                case XQConsts.EquipmentAffixesTypes.crit_pct:
                case XQConsts.EquipmentAffixesTypes.stun_pct:
                case XQConsts.EquipmentAffixesTypes.dmg_pct:
                case XQConsts.EquipmentAffixesTypes.atkspeed_pct:
                case XQConsts.EquipmentAffixesTypes.lifeleech:
                case XQConsts.EquipmentAffixesTypes.manaleech:
                    return rank * 2;
                default:
                    return rank;
            }
        }

        /// <summary>
        /// The value of an affix: its base at level 1 plus a step per level, truncated. For
        /// example lifeV gives 10, 20, 30...; crit_pct gives 2, 3, 4...
        /// </summary>
        public static int GetAffixValue(XQConsts.EquipmentAffixesTypes type, int level)
        {
            float baseValue, step;
            switch (type)
            {
                case XQConsts.EquipmentAffixesTypes.indistruct:
                    return 1;
                case XQConsts.EquipmentAffixesTypes.lifeV:
                    baseValue = 10f; step = 10f; break;
                case XQConsts.EquipmentAffixesTypes.manaV:
                    baseValue = 10f; step = 8f; break;
                case XQConsts.EquipmentAffixesTypes.strengthV:
                case XQConsts.EquipmentAffixesTypes.dexV:
                case XQConsts.EquipmentAffixesTypes.intV:
                case XQConsts.EquipmentAffixesTypes.conV:
                case XQConsts.EquipmentAffixesTypes.dmgV_pct:
                    baseValue = 2f; step = 2f; break;
                case XQConsts.EquipmentAffixesTypes.firedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.icedmgV_pct:
                case XQConsts.EquipmentAffixesTypes.lightdmgV_pct:
                case XQConsts.EquipmentAffixesTypes.poisondmgV_pct:
                    baseValue = 3f; step = 3f; break;
                case XQConsts.EquipmentAffixesTypes.stun_pct:
                case XQConsts.EquipmentAffixesTypes.dodge_pct:
                case XQConsts.EquipmentAffixesTypes.crit_pct:
                case XQConsts.EquipmentAffixesTypes.redmagic_cooldown_pct:
                case XQConsts.EquipmentAffixesTypes.movspeed_pct:
                    baseValue = 2f; step = 1f; break;
                case XQConsts.EquipmentAffixesTypes.lifeleech:
                case XQConsts.EquipmentAffixesTypes.manaleech:
                    baseValue = 1f; step = 0.5f; break;
                case XQConsts.EquipmentAffixesTypes.atkspeed_pct:
                    baseValue = 3f; step = 1.5f; break;
                case XQConsts.EquipmentAffixesTypes.armor_pct:
                case XQConsts.EquipmentAffixesTypes.dmg_pct:
                case XQConsts.EquipmentAffixesTypes.luck_pct:
                    baseValue = 5f; step = 3f; break;
                default:
                    // splash, gold, durability and both regens
                    baseValue = 10f; step = 5f; break;
            }
            return (int)(baseValue + step * (level - 1));
        }
    }
}
