using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Card lists (equipment by category, merchant stock, spell trees), rarity and the texts the
    /// card panels show.
    /// </summary>
    public static class CardsHelper
    {
        #region Equipment

        /// <summary>
        /// One common card of set 0 for every equipment type of the category (the enemies' own
        /// gear is not a card of the game).
        /// </summary>
        public static List<GameCardEquipment> GetAllEquipmentCards(XQConsts.EquipCategories category)
        {
            List<GameCardEquipment> result = new List<GameCardEquipment>();
            foreach (XQConsts.EquipCardTypes type in Enum.GetValues(typeof(XQConsts.EquipCardTypes)))
            {
                if (type == XQConsts.EquipCardTypes.EnemyWeapon || type == XQConsts.EquipCardTypes.EnemyArmor)
                {
                    continue;
                }
                GameCardEquipment equip = new GameCardEquipment(type);
                if (equip.EquipmentCategory == category)
                {
                    result.Add(equip);
                }
            }
            return result;
        }

        /// <summary>
        /// Rarity follows the affixes: slots and filled slots together, 0 to 10 points. No affix
        /// is Common, a full five-slot card is Unique.
        /// </summary>
        public static XQConsts.EquipRarities GetEquipmentRarity(int maxAffixes, int availableAffixes)
        {
            int points = Math.Max(0, maxAffixes) + Math.Max(0, Math.Min(availableAffixes, maxAffixes));
            if (points <= 0) return XQConsts.EquipRarities.A_Common;
            if (points <= 3) return XQConsts.EquipRarities.B_Uncommon;
            if (points <= 5) return XQConsts.EquipRarities.C_Rare;
            if (points <= 7) return XQConsts.EquipRarities.D_Heroic;
            if (points <= 9) return XQConsts.EquipRarities.E_Legendary;
            return XQConsts.EquipRarities.F_Unique;
        }

        /// <summary>
        /// The merchant's stock for a hero level: for each category, a few cards drawn from the
        /// eight best types and sets the hero can wear now or within two levels. Some come with
        /// affix slots; their rarity follows.
        /// </summary>
        public static List<GameCardEquipment> GetMerchantEquipments(int heroLevel)
        {
            List<GameCardEquipment> result = new List<GameCardEquipment>();
            foreach (XQConsts.EquipCategories category in Enum.GetValues(typeof(XQConsts.EquipCategories)))
            {
                List<GameCardEquipment> candidates = new List<GameCardEquipment>();
                foreach (GameCardEquipment card in GetAllEquipmentCards(category))
                {
                    for (int set = 0; set < Math.Max(1, card.AvailableSetsCount); set++)
                    {
                        GameCardEquipment equip = new GameCardEquipment(card.EquipmentType, XQConsts.EquipRarities.A_Common, set);
                        if (equip.MinHeroLevel <= heroLevel + 2)
                        {
                            candidates.Add(equip);
                        }
                    }
                }
                candidates = candidates.OrderByDescending(x => x.MinHeroLevel).Take(8).ToList();

                int count = (category == XQConsts.EquipCategories.Weapon ? 6 : 3);
                for (int i = 0; i < count && candidates.Count > 0; i++)
                {
                    GameCardEquipment equip = candidates[XQGameContext.Rnd.Next(candidates.Count)];
                    candidates.Remove(equip);

                    int maxAff = XQGameContext.Rnd.Next(0, 4);
                    int availAff = (maxAff > 0 ? XQGameContext.Rnd.Next(1, maxAff + 1) : 0);
                    if (maxAff > 0 || category == XQConsts.EquipCategories.Accessories)
                    {
                        equip.InitAffixes(maxAff, availAff);
                    }
                    equip.Rarity = GetEquipmentRarity(equip.SuffixesSlots, equip.Suffixes.Count);
                    result.Add(equip);
                }
            }
            return result;
        }

        /// <summary>
        /// The hero's level and attributes meet the card's requirements.
        /// </summary>
        public static bool IsEquipmentEquippable(GameCardEquipment equip, Hero hero)
        {
            return equip.IsEquippableBy(hero.CharLevel, hero.Stats);
        }

        /// <summary>
        /// Order of the categories in lists: from the weapon down to the accessories.
        /// </summary>
        public static int GetEquipmentCategorySortIndex(XQConsts.EquipCategories category)
        {
            switch (category)
            {
                case XQConsts.EquipCategories.Weapon: return 0;
                case XQConsts.EquipCategories.Shield: return 1;
                case XQConsts.EquipCategories.Head: return 2;
                case XQConsts.EquipCategories.Body: return 3;
                case XQConsts.EquipCategories.Gloves: return 4;
                case XQConsts.EquipCategories.Lower: return 5;
                case XQConsts.EquipCategories.Boots: return 6;
                case XQConsts.EquipCategories.Belt: return 7;
                default: return 8;
            }
        }

        public static Color GetColorByRarity(XQConsts.EquipRarities rarity)
        {
            switch (rarity)
            {
                case XQConsts.EquipRarities.B_Uncommon: return new Color(0.3f, 0.85f, 0.3f, 1f);
                case XQConsts.EquipRarities.C_Rare: return new Color(0.3f, 0.55f, 1f, 1f);
                case XQConsts.EquipRarities.D_Heroic: return new Color(0.7f, 0.35f, 0.95f, 1f);
                case XQConsts.EquipRarities.E_Legendary: return new Color(1f, 0.55f, 0.1f, 1f);
                case XQConsts.EquipRarities.F_Unique: return new Color(0.99f, 0.7f, 0.1f, 1f);
                default: return Color.white;
            }
        }

        public static string GetRarityName(XQConsts.EquipRarities rarity)
        {
            return XCardsRes.GetString("rarity" + rarity);
        }

        /// <summary>
        /// For example "Weapon - Two-handed sword" or "Boots - Heavy".
        /// </summary>
        public static string GetEquipmentCategoryName(GameCardEquipment equip)
        {
            string name = XCardsRes.GetString("category" + equip.EquipmentCategory);
            if (equip.EquipmentSubCategory != XQConsts.EquipSubCategories.None)
            {
                name += " - " + XCardsRes.GetString("subcategory" + equip.EquipmentSubCategory);
            }
            return name;
        }

        /// <summary>
        /// The main value of a card: damage for a weapon, armour (and block) for the pieces, the
        /// carried items a belt adds. Empty when it has none (accessories).
        /// </summary>
        public static string GetEquipPrimaryAttributeDesc(GameCardEquipment equip)
        {
            if (equip.EquipmentCategory == XQConsts.EquipCategories.Weapon)
            {
                return XRes.GetString("equipDamage") + " " + equip.GetDamageMin() + "-" + equip.GetDamageMax();
            }
            if (equip.EquipmentCategory == XQConsts.EquipCategories.Belt)
            {
                return equip.Effects.IncreaseInventorySize > 0 ? XRes.GetString("equipInventorySize") + " +" + equip.Effects.IncreaseInventorySize : string.Empty;
            }

            string desc = string.Empty;
            if (equip.GetArmorClass() > 0)
            {
                desc = XRes.GetString("equipArmor") + " " + equip.GetArmorClass();
            }
            if (equip.GetBlockPct() > 0)
            {
                desc += (desc.Length > 0 ? ", " : string.Empty) + XRes.GetString("equipBlock") + " " + equip.GetBlockPct() + "%";
            }
            return desc;
        }

        /// <summary>
        /// One line per affix; an unidentified card shows "???" for each.
        /// </summary>
        public static string GetEquipAffixesDesc(GameCardEquipment equip)
        {
            if (equip.Suffixes == null)
            {
                return string.Empty;
            }
            return string.Join("\n", equip.Suffixes.Select(x => x.GetDescription(equip.IsUnidentified)).ToArray());
        }

        /// <summary>
        /// "label value", the value in red when the requirement is not met.
        /// </summary>
        public static string GetStatsText(string label, string value, bool isOk)
        {
            return label + " " + (isOk ? value : "<color=#ff3c3c>" + value + "</color>");
        }

        /// <summary>
        /// The attribute requirements, for example "Str 31, Dex 34"; empty when there is none.
        /// </summary>
        public static string GetStatsString(Hero hero, StdStats required)
        {
            List<string> parts = new List<string>();
            if (required == null)
            {
                return string.Empty;
            }
            if (required.Str > 0) parts.Add(GetStatsText(XRes.GetString("heroStatStr"), required.Str.ToString(), hero.Stats.Str >= required.Str));
            if (required.Dex > 0) parts.Add(GetStatsText(XRes.GetString("heroStatDex"), required.Dex.ToString(), hero.Stats.Dex >= required.Dex));
            if (required.Int > 0) parts.Add(GetStatsText(XRes.GetString("heroStatInt"), required.Int.ToString(), hero.Stats.Int >= required.Int));
            if (required.Con > 0) parts.Add(GetStatsText(XRes.GetString("heroStatCon"), required.Con.ToString(), hero.Stats.Con >= required.Con));
            return string.Join(", ", parts.ToArray());
        }

        #endregion

        #region Spells

        public static List<XQConsts.SpellCategories> GetSpellCategories()
        {
            return new List<XQConsts.SpellCategories> { XQConsts.SpellCategories.warrior, XQConsts.SpellCategories.ranger, XQConsts.SpellCategories.mage };
        }

        public static string GetSpellCategoryName(XQConsts.SpellCategories category)
        {
            return XSpellsRes.GetString("category" + category);
        }

        /// <summary>
        /// The spells of a tree in row and column order: the hero's own card where it has learned
        /// the spell, a level 1 card otherwise.
        /// </summary>
        public static List<GameCardSpell> GetHeroSpellTree(Hero hero, XQConsts.SpellCategories category)
        {
            List<GameCardSpell> result = new List<GameCardSpell>();
            for (XQConsts.SpellCardTypes type = XQConsts.SpellCardTypes.ChargedHit; type <= XQConsts.SpellCardTypes.ElectricTornado; type++)
            {
                GameCardSpell spell = hero.Spells.FirstOrDefault(x => x.SpellType == type);
                if (spell != null)
                {
                    spell.IsEquipped = true;
                }
                else
                {
                    spell = new GameCardSpell(type);
                }
                if (spell.SpellCategory == category)
                {
                    result.Add(spell);
                }
            }
            return result.OrderBy(x => x.TreeRow).ThenBy(x => x.TreeCol).ToList();
        }

        /// <summary>
        /// The card of the next level, null at the highest level. It keeps the learned state
        /// and toggle of the card it follows.
        /// </summary>
        public static GameCardSpell GetSpellNextLevel(GameCardSpell spell)
        {
            if (spell.SpellType > XQConsts.SpellCardTypes.ElectricTornado || spell.SpellLevel >= GameCardSpell.MaxSpellLevel)
            {
                return null;
            }
            GameCardSpell next = new GameCardSpell(spell.SpellType, spell.SpellLevel + 1);
            next.IsEquipped = spell.IsEquipped;
            next.IsToggleActive = spell.IsToggleActive;
            return next;
        }

        #endregion
    }
}
