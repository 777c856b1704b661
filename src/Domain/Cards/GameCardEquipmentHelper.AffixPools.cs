/*
 * Builds the pool of affix types that a piece of equipment may carry, picked from the item's
 * category and, for some categories, its subcategory. The one method reads those two fields, runs
 * through a nested switch, and appends a fixed run of enum values for the matching case. No state
 * is kept between calls, and nothing has to be called first. Each call returns a new list, so
 * callers may change it freely. A category or subcategory that no case handles gives back an empty
 * list.
 */
using System.Collections.Generic;
using static Zenvodor.XQuestARPG1.Common.XQConsts;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
	public partial class GameCardEquipmentHelper
	{
		/// <summary>
		/// Returns the affix types allowed for equip. No branch adds the same value twice, so each
		/// list holds distinct entries. Values appear in the order of the Add calls. The method
		/// only reads equip and never changes it. When equip is null, reading EquipmentCategory
		/// throws a NullReferenceException before any list is returned.
		/// </summary>
		public static List<EquipmentAffixesTypes> GetAffixTypesByEquipment(GameCardEquipment equip)
		{
			// A new list is made on every call, so no two callers share one. If the switch matches
			// nothing, this empty list is what gets returned.
			List<EquipmentAffixesTypes> list = new List<EquipmentAffixesTypes>();
			// The category picks the outer branch. Only Body, Gloves, Head, Lower and Weapon read
			// the subcategory as well. Shield, Boots, Belt and Accessories ignore it.
			EquipCategories equipmentCategory = equip.EquipmentCategory;
			// This outer switch has no default. Any category not listed here leaves the list
			// empty.
			switch (equipmentCategory)
			{
			// The armour-style categories (Body, Gloves, Head, Lower) only fill the list for the
			// Heavy, Light and Magic subcategories. Any other subcategory under them has no case
			// and yields an empty list.
			case EquipCategories.Body:
			{
				EquipSubCategories equipmentSubCategory = equip.EquipmentSubCategory;
				switch (equipmentSubCategory)
				{
				// Each of the three Body subcategories adds the same 12 entries, so the
				// subcategory does not change the result here. An edit to one block has to be
				// repeated in the other two to keep them equal.
				case EquipSubCategories.Heavy:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				// This block is the same as the Heavy block: 12 entries, dodge through gold.
				case EquipSubCategories.Light:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				// This block is also the same 12 entries as Heavy and Light.
				case EquipSubCategories.Magic:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				}
				// This break ends the Body case after the inner switch. Without it, control would
				// not fall through to Gloves, because C# forbids fall-through, so the break is
				// needed for the code to compile.
				break;
			}
			// Gloves copies the Body pools exactly: 12 entries for each of Heavy, Light and Magic.
			case EquipCategories.Gloves:
			{
				EquipSubCategories equipmentSubCategory = equip.EquipmentSubCategory;
				switch (equipmentSubCategory)
				{
				case EquipSubCategories.Heavy:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Light:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Magic:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				}
				break;
			}
			// Head is the one armour category that leaves out atkspeed_pct. Each of its
			// subcategories adds 11 entries, the Body list minus that one value.
			case EquipCategories.Head:
			{
				EquipSubCategories equipmentSubCategory = equip.EquipmentSubCategory;
				switch (equipmentSubCategory)
				{
				// There are 11 entries: dodge, armor, mana, life, the four attributes, both regen
				// types and gold.
				case EquipSubCategories.Heavy:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Light:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Magic:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				}
				break;
			}
			// Lower matches Body and Gloves, with the same 12 entries for each of Heavy, Light and
			// Magic.
			case EquipCategories.Lower:
			{
				EquipSubCategories equipmentSubCategory = equip.EquipmentSubCategory;
				switch (equipmentSubCategory)
				{
				case EquipSubCategories.Heavy:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Light:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				case EquipSubCategories.Magic:
					list.Add(EquipmentAffixesTypes.dodge_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.armor_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.gold_pct);
					break;
				}
				break;
			}
			// Weapon is the only category with a default inner case. So every weapon subcategory
			// gets a non-empty pool, including ones not named here.
			case EquipCategories.Weapon:
			{
				EquipSubCategories equipmentSubCategory = equip.EquipmentSubCategory;
				switch (equipmentSubCategory)
				{
				// Staff and StaffTH share a case label, so both get the same 19 entries. Unlike
				// the other weapon groups, this pool adds manaV and redmagic_cooldown_pct and
				// leaves out stun_pct.
				case EquipSubCategories.Staff:
				case EquipSubCategories.StaffTH:
					list.Add(EquipmentAffixesTypes.dmg_pct);
					list.Add(EquipmentAffixesTypes.crit_pct);
					list.Add(EquipmentAffixesTypes.dmgV_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.firedmgV_pct);
					list.Add(EquipmentAffixesTypes.lightdmgV_pct);
					list.Add(EquipmentAffixesTypes.icedmgV_pct);
					list.Add(EquipmentAffixesTypes.poisondmgV_pct);
					list.Add(EquipmentAffixesTypes.manaV);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.redmagic_cooldown_pct);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.lifeleech);
					list.Add(EquipmentAffixesTypes.manaleech);
					break;
				// Bow adds 18 entries: the shared weapon damage and attribute set plus stun_pct,
				// with no manaV and no redmagic_cooldown_pct.
				case EquipSubCategories.Bow:
					list.Add(EquipmentAffixesTypes.dmg_pct);
					list.Add(EquipmentAffixesTypes.crit_pct);
					list.Add(EquipmentAffixesTypes.dmgV_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.firedmgV_pct);
					list.Add(EquipmentAffixesTypes.lightdmgV_pct);
					list.Add(EquipmentAffixesTypes.icedmgV_pct);
					list.Add(EquipmentAffixesTypes.poisondmgV_pct);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.lifeleech);
					list.Add(EquipmentAffixesTypes.manaleech);
					list.Add(EquipmentAffixesTypes.stun_pct);
					break;
				// The three two-handed melee subcategories share one label and get the same 18
				// entries as Bow, in the same order.
				case EquipSubCategories.AxeTH:
				case EquipSubCategories.MaceTH:
				case EquipSubCategories.SwordTH:
					list.Add(EquipmentAffixesTypes.dmg_pct);
					list.Add(EquipmentAffixesTypes.crit_pct);
					list.Add(EquipmentAffixesTypes.dmgV_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.firedmgV_pct);
					list.Add(EquipmentAffixesTypes.lightdmgV_pct);
					list.Add(EquipmentAffixesTypes.icedmgV_pct);
					list.Add(EquipmentAffixesTypes.poisondmgV_pct);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.lifeleech);
					list.Add(EquipmentAffixesTypes.manaleech);
					list.Add(EquipmentAffixesTypes.stun_pct);
					break;
				// Any other weapon subcategory gets the Bow list plus splash_pct, which makes 19
				// entries. This default is the only place in the method where splash_pct appears.
				default:
					list.Add(EquipmentAffixesTypes.dmg_pct);
					list.Add(EquipmentAffixesTypes.crit_pct);
					list.Add(EquipmentAffixesTypes.dmgV_pct);
					list.Add(EquipmentAffixesTypes.atkspeed_pct);
					list.Add(EquipmentAffixesTypes.firedmgV_pct);
					list.Add(EquipmentAffixesTypes.lightdmgV_pct);
					list.Add(EquipmentAffixesTypes.icedmgV_pct);
					list.Add(EquipmentAffixesTypes.poisondmgV_pct);
					list.Add(EquipmentAffixesTypes.lifeV);
					list.Add(EquipmentAffixesTypes.strengthV);
					list.Add(EquipmentAffixesTypes.dexV);
					list.Add(EquipmentAffixesTypes.intV);
					list.Add(EquipmentAffixesTypes.conV);
					list.Add(EquipmentAffixesTypes.liferegen_pct);
					list.Add(EquipmentAffixesTypes.manaregen_pct);
					list.Add(EquipmentAffixesTypes.lifeleech);
					list.Add(EquipmentAffixesTypes.manaleech);
					list.Add(EquipmentAffixesTypes.stun_pct);
					list.Add(EquipmentAffixesTypes.splash_pct);
					break;
				}
				break;
			}
			// Shield never looks at the subcategory and always adds the same 6 entries. These are
			// armor, life and the four attributes, with no mana, regen or gold.
			case EquipCategories.Shield:
				list.Add(EquipmentAffixesTypes.armor_pct);
				list.Add(EquipmentAffixesTypes.lifeV);
				list.Add(EquipmentAffixesTypes.strengthV);
				list.Add(EquipmentAffixesTypes.dexV);
				list.Add(EquipmentAffixesTypes.intV);
				list.Add(EquipmentAffixesTypes.conV);
				break;
			// Boots adds 8 entries regardless of subcategory: armor, mana, life, the four
			// attributes and gold.
			case EquipCategories.Boots:
				list.Add(EquipmentAffixesTypes.armor_pct);
				list.Add(EquipmentAffixesTypes.manaV);
				list.Add(EquipmentAffixesTypes.lifeV);
				list.Add(EquipmentAffixesTypes.strengthV);
				list.Add(EquipmentAffixesTypes.dexV);
				list.Add(EquipmentAffixesTypes.intV);
				list.Add(EquipmentAffixesTypes.conV);
				list.Add(EquipmentAffixesTypes.gold_pct);
				break;
			// Belt adds exactly the same 8 entries as Boots, in the same order.
			case EquipCategories.Belt:
				list.Add(EquipmentAffixesTypes.armor_pct);
				list.Add(EquipmentAffixesTypes.manaV);
				list.Add(EquipmentAffixesTypes.lifeV);
				list.Add(EquipmentAffixesTypes.strengthV);
				list.Add(EquipmentAffixesTypes.dexV);
				list.Add(EquipmentAffixesTypes.intV);
				list.Add(EquipmentAffixesTypes.conV);
				list.Add(EquipmentAffixesTypes.gold_pct);
				break;
			// Accessories does not check the subcategory and adds 18 entries. Besides the usual
			// ones, it is the only category that offers movspeed_pct and luck_pct.
			case EquipCategories.Accessories:
				list.Add(EquipmentAffixesTypes.dodge_pct);
				list.Add(EquipmentAffixesTypes.crit_pct);
				list.Add(EquipmentAffixesTypes.atkspeed_pct);
				list.Add(EquipmentAffixesTypes.manaV);
				list.Add(EquipmentAffixesTypes.lifeV);
				list.Add(EquipmentAffixesTypes.strengthV);
				list.Add(EquipmentAffixesTypes.dexV);
				list.Add(EquipmentAffixesTypes.intV);
				list.Add(EquipmentAffixesTypes.conV);
				list.Add(EquipmentAffixesTypes.redmagic_cooldown_pct);
				list.Add(EquipmentAffixesTypes.liferegen_pct);
				list.Add(EquipmentAffixesTypes.manaregen_pct);
				list.Add(EquipmentAffixesTypes.lifeleech);
				list.Add(EquipmentAffixesTypes.manaleech);
				list.Add(EquipmentAffixesTypes.movspeed_pct);
				list.Add(EquipmentAffixesTypes.luck_pct);
				list.Add(EquipmentAffixesTypes.gold_pct);
				list.Add(EquipmentAffixesTypes.stun_pct);
				break;
			}
			// The list is returned in the order it was filled. It is empty when the category, or
			// for armour-style categories the subcategory, matched no case.
			return list;
		}
	}
}
