/*
 * Fills in a GameCardEquipment's fixed stats from its EquipmentType. InitEquipment switches on
 * that type, and the matching case writes category, sub-category, animation, gold cost, level
 * gate, stat requirements, effects and prefab or icon names straight onto the object passed in.
 * Nothing is cleared first and there is no default branch. Any field a case leaves out keeps the
 * value it had on entry, and so does every field when the type matches no case. After the switch,
 * two adjustments run on every call: a zero suffix slot count is filled from the suffix list, and
 * a positive SetNumber raises the level gate and scales armor, block, move speed and stat
 * requirements. EquipmentType, and SetNumber when sets are used, must therefore be set on the
 * object before the call.
 */
using Zenvodor.XQuestARPG1.Common;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    public partial class GameCardEquipmentHelper
    {
        /// <summary>
        /// Works in place and returns nothing. A null equip throws NullReferenceException as soon
        /// as EquipmentType is read. Each case is a hard-coded row of values; the post-switch
        /// passes then adjust some of them. Calling it twice on one object rewrites the fields each
        /// case assigns. The set scaling is then applied again on top of any field the case does
        /// not reassign, such as RequiredStats.Con, or Dex in cases that never write Dex.
        /// </summary>
        public static void InitEquipment(GameCardEquipment equip)
        {
            // The case labels are compile-time constants from XQConsts.EquipCardTypes, and each
            // case ends in break. With no default, a type not listed here skips straight to the
            // suffix and set steps with all case fields unchanged.
            switch (equip.EquipmentType)
            {
                // First of fifteen one-handed axe tiers. It writes no RequiredStats and no
                // IsTwoHanded, so both keep their entry values. Its damage runs from 4 to 13, a
                // spread of 9.
                case XQConsts.EquipCardTypes.Axe01:
                    // Every weapon case assigns this same Weapon category; the sub-category on the
                    // next line is what separates axes, maces, swords, staffs and bows.
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    // Axes reuse the "Sword1H" animation category rather than a category of their
                    // own, so a change to that category's clips affects both families.
                    equip.AnimationCategory = "Sword1H";
                    // The 0.805 used by every one-handed melee and staff case equals 0.7 × 1.15,
                    // the AxeTH and MaceTH value; SwordTH and StaffTH use 1.035 = 0.9 × 1.15.
                    equip.AnimationLength = 0.805f;
                    // One-handed axe, mace and sword costs run through the same fifteen values
                    // from 500 to 45000. The two-handed families price each tier at a fixed
                    // multiple of these.
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    // DamageMin and DamageMax are written only by weapon cases. The set scaling
                    // after the switch never multiplies them, so a weapon's damage does not change
                    // with SetNumber.
                    equip.Effects.DamageMin = 4;
                    equip.Effects.DamageMax = 13;
                    // The one-handed durability sequence 28, 26, 26, 28, 30, 28, 26, 30, 30, 32,
                    // 34, 34, 36, 36, 38 is shared by axes, maces and swords. It is not monotonic.
                    equip.Effects.DurabilityMax = 28;
                    // In each case of this switch PrefabName repeats the member name of its case
                    // label, here "Axe01".
                    equip.PrefabName = "Axe01";
                    break;
                // Cost rises from 500 to 800 and the level gate to 2, and damage moves to 6–16.
                // DurabilityMax drops from 28 to 26, following the shared non-monotonic durability
                // sequence.
                case XQConsts.EquipCardTypes.Axe02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 800;
                    equip.MinHeroLevel = 2;
                    equip.Effects.DamageMin = 6;
                    equip.Effects.DamageMax = 16;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Axe02";
                    break;
                // The first axe tier that writes a Str requirement (27). Levels 4, 6, 9 … 32 pair
                // with Str 27, 32, 40 … 97 identically across axe, mace and sword tiers three to
                // fifteen.
                case XQConsts.EquipCardTypes.Axe03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 1500;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 8;
                    equip.Effects.DamageMax = 19;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Axe03";
                    break;
                // Tier four: cost 2500, five times Axe01. Level 6, Str 32, damage 10–22 and
                // durability back to 28.
                case XQConsts.EquipCardTypes.Axe04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 2500;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 10;
                    equip.Effects.DamageMax = 22;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Axe04";
                    break;
                // Level 9 with Str 40, damage 12–26 (spread 14), durability 30 and cost 4000.
                case XQConsts.EquipCardTypes.Axe05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 4000;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 26;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Axe05";
                    break;
                // Level 11, Str 45 and damage 14–30. Durability falls back to 28 while cost rises
                // to 6000.
                case XQConsts.EquipCardTypes.Axe06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 6000;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.Effects.DamageMin = 14;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Axe06";
                    break;
                // Level 13 and Str 50. Damage is 17–33, a spread of 16, and durability dips to 26,
                // the lowest value in the sequence.
                case XQConsts.EquipCardTypes.Axe07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 8500;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 17;
                    equip.Effects.DamageMax = 33;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Axe07";
                    break;
                // Level 15 and Str 55, with damage 20–38 and durability 30. Cost is 11500.
                case XQConsts.EquipCardTypes.Axe08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 11500;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.Effects.DamageMin = 20;
                    equip.Effects.DamageMax = 38;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Axe08";
                    break;
                // Level 18 and Str 62. Damage is 23–43 and durability stays at 30 for the second
                // tier running.
                case XQConsts.EquipCardTypes.Axe09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.Effects.DamageMin = 23;
                    equip.Effects.DamageMax = 43;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Axe09";
                    break;
                // One of only two one-handed axe tiers that also write a Dex requirement: 36 here,
                // 45 on Axe14. The others leave Dex at its entry value.
                case XQConsts.EquipCardTypes.Axe10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 19000;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.RequiredStats.Dex = 36;
                    equip.Effects.DamageMin = 25;
                    equip.Effects.DamageMax = 48;
                    equip.Effects.DurabilityMax = 32;
                    equip.PrefabName = "Axe10";
                    break;
                // Level 22 and Str 72, with no Dex line, unlike Axe10. Damage is 28–52 and
                // durability 34.
                case XQConsts.EquipCardTypes.Axe11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 23500;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 52;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Axe11";
                    break;
                // Level 25 and Str 80. Damage is 32–58 (spread 26), durability 34 and cost 28500.
                case XQConsts.EquipCardTypes.Axe12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 28500;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.DamageMin = 32;
                    equip.Effects.DamageMax = 58;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Axe12";
                    break;
                // Level 27 and Str 85. Damage is 36–66, a spread of 30, and durability reaches 36.
                case XQConsts.EquipCardTypes.Axe13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 34000;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.Effects.DamageMin = 36;
                    equip.Effects.DamageMax = 66;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Axe13";
                    break;
                // Level 29 with Str 90 and Dex 45; Dex is exactly half the Str figure here. Damage
                // is 40–72.
                case XQConsts.EquipCardTypes.Axe14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 40000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.RequiredStats.Dex = 45;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 72;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Axe14";
                    break;
                // Top one-handed axe: cost 45000, level 32, Str 97, damage 46–79 and durability
                // 38, the highest one-handed durability.
                case XQConsts.EquipCardTypes.Axe15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Axe;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 45000;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.Effects.DamageMin = 46;
                    equip.Effects.DamageMax = 79;
                    equip.Effects.DurabilityMax = 38;
                    equip.PrefabName = "Axe15";
                    break;
                // First two-handed axe tier. Unlike the one-handed tiers, it already asks for Str
                // 20 at level 1. Cost 650 is 1.3 × Axe01's 500, and that ratio holds for every
                // AxeTH and MaceTH tier.
                case XQConsts.EquipCardTypes.AxeTH01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    // The "Axe2H" category is used only by the AxeTH cases; maces, swords and
                    // staffs have their own 2H categories.
                    equip.AnimationCategory = "Axe2H";
                    // Only ever set to true. One-handed cases never write this flag, so they keep
                    // whatever value equip already carried.
                    equip.IsTwoHanded = true;
                    // 1.15 is the longest animation length in this switch and is shared by the
                    // AxeTH and MaceTH cases.
                    equip.AnimationLength = 1.15f;
                    // Only the AxeTH, MaceTH, SwordTH and StaffTH cases assign SplashPct. The set
                    // scaling after the switch does not touch it.
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 650;
                    equip.MinHeroLevel = 1;
                    equip.RequiredStats.Str = 20;
                    equip.Effects.DamageMin = 8;
                    equip.Effects.DamageMax = 17;
                    // Two-handed durability runs 34, 38, 36, 42, 40, 44, 44, 44, 42, 46, 48, 48,
                    // 50, 54, 60 for axes, maces, swords, staffs and bows alike.
                    equip.Effects.DurabilityMax = 34;
                    // Every TH case, the StaffTH ones included, writes this 0.5. One-handed melee
                    // cases leave MeleeStats untouched.
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH01";
                    break;
                // Splash 11, cost 1040 (1.3 × 800), level 2 and Str 22. The one-handed tier two
                // has no Str line. Damage is 12–22.
                case XQConsts.EquipCardTypes.AxeTH02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 11;
                    equip.GoldCost = 1040;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Str = 22;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 22;
                    equip.Effects.DurabilityMax = 38;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH02";
                    break;
                // From tier three onward the AxeTH Str requirements match the one-handed sequence:
                // here 27 at level 4. Splash is 12, damage 16–25 and cost 1950.
                case XQConsts.EquipCardTypes.AxeTH03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 1950;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 16;
                    equip.Effects.DamageMax = 25;
                    equip.Effects.DurabilityMax = 36;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH03";
                    break;
                // Splash 13, level 6 and Str 32. Damage is 20–30 and durability 42; cost 3250 is
                // 1.3 × 2500.
                case XQConsts.EquipCardTypes.AxeTH04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 13;
                    equip.GoldCost = 3250;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 20;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH04";
                    break;
                // Splash 14, level 9 and Str 40. Damage is 24–35 and durability dips to 40 from
                // the previous tier's 42.
                case XQConsts.EquipCardTypes.AxeTH05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 5200;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.Effects.DamageMin = 24;
                    equip.Effects.DamageMax = 35;
                    equip.Effects.DurabilityMax = 40;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH05";
                    break;
                // Splash 15, level 11 and Str 45. Damage is 28–40, durability 44 and cost 7800.
                case XQConsts.EquipCardTypes.AxeTH06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 15;
                    equip.GoldCost = 7800;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 40;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH06";
                    break;
                // Splash jumps by two to 17, skipping 16, unlike the one-point steps around it.
                // Damage is 35–44, a spread of only 9, against 17–33 on Axe07.
                case XQConsts.EquipCardTypes.AxeTH07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 17;
                    equip.GoldCost = 11050;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 35;
                    equip.Effects.DamageMax = 44;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH07";
                    break;
                // The first AxeTH tier with a Dex requirement (31) next to Str 55. Splash is 18
                // and damage 40–51.
                case XQConsts.EquipCardTypes.AxeTH08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 18;
                    equip.GoldCost = 14950;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.RequiredStats.Dex = 31;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 51;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH08";
                    break;
                // Splash 19, level 18 and Str 62, with no Dex line. Damage is 46–57 and durability
                // 42.
                case XQConsts.EquipCardTypes.AxeTH09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 19;
                    equip.GoldCost = 19500;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.Effects.DamageMin = 46;
                    equip.Effects.DamageMax = 57;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH09";
                    break;
                // Splash 20 and level 20, with cost 24700 = 1.3 × 19000. Damage is 51–64 and
                // durability 46.
                case XQConsts.EquipCardTypes.AxeTH10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 20;
                    equip.GoldCost = 24700;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.Effects.DamageMin = 51;
                    equip.Effects.DamageMax = 64;
                    equip.Effects.DurabilityMax = 46;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH10";
                    break;
                // Splash 21, level 22 and Str 72. Damage is 57–70 and durability 48.
                case XQConsts.EquipCardTypes.AxeTH11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 21;
                    equip.GoldCost = 30550;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 57;
                    equip.Effects.DamageMax = 70;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH11";
                    break;
                // The second AxeTH tier with Dex (41), alongside Str 80. Splash is 22 and damage
                // 64–78.
                case XQConsts.EquipCardTypes.AxeTH12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 22;
                    equip.GoldCost = 37050;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.RequiredStats.Dex = 41;
                    equip.Effects.DamageMin = 64;
                    equip.Effects.DamageMax = 78;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH12";
                    break;
                // Splash 23, level 27 and Str 85. Damage is 72–88 and durability 50; cost is
                // 44200.
                case XQConsts.EquipCardTypes.AxeTH13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 23;
                    equip.GoldCost = 44200;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.Effects.DamageMin = 72;
                    equip.Effects.DamageMax = 88;
                    equip.Effects.DurabilityMax = 50;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH13";
                    break;
                // Splash 24, level 29 and Str 90. Damage is 80–96 and durability 54; cost is
                // 52000.
                case XQConsts.EquipCardTypes.AxeTH14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 24;
                    equip.GoldCost = 52000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.Effects.DamageMin = 80;
                    equip.Effects.DamageMax = 96;
                    equip.Effects.DurabilityMax = 54;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH14";
                    break;
                // Top AxeTH tier: splash 25, cost 58500, level 32 and Str 97. Damage 92–105 has a
                // spread of just 13. Durability is 60.
                case XQConsts.EquipCardTypes.AxeTH15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.AxeTH;
                    equip.AnimationCategory = "Axe2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 25;
                    equip.GoldCost = 58500;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.Effects.DamageMin = 92;
                    equip.Effects.DamageMax = 105;
                    equip.Effects.DurabilityMax = 60;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "AxeTH15";
                    break;
                // First one-handed mace. Compared with Axe01 at the same cost, level and
                // durability, its minimum is one lower and its maximum one higher (3–14 against
                // 4–13).
                case XQConsts.EquipCardTypes.Mace01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    // "Mace1H" is used only by the fifteen one-handed mace cases.
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    equip.Effects.DamageMin = 3;
                    equip.Effects.DamageMax = 14;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Mace01";
                    break;
                // Level 2 and cost 800 with no stat requirement. Damage is 5–18 and durability 26.
                case XQConsts.EquipCardTypes.Mace02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 800;
                    equip.MinHeroLevel = 2;
                    equip.Effects.DamageMin = 5;
                    equip.Effects.DamageMax = 18;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Mace02";
                    break;
                // Str 27 at level 4, the same gate as Axe03 and Sword03. Damage is 7–20.
                case XQConsts.EquipCardTypes.Mace03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 1500;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 7;
                    equip.Effects.DamageMax = 20;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Mace03";
                    break;
                // Level 6 and Str 32. Damage is 9–24 and durability 28; cost is 2500.
                case XQConsts.EquipCardTypes.Mace04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 2500;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 9;
                    equip.Effects.DamageMax = 24;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Mace04";
                    break;
                // Level 9 and Str 40. Damage is 10–28, a spread of 18, and durability 30.
                case XQConsts.EquipCardTypes.Mace05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 4000;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.Effects.DamageMin = 10;
                    equip.Effects.DamageMax = 28;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Mace05";
                    break;
                // Level 11 and Str 45. Damage is 12–32 and durability 28; cost is 6000.
                case XQConsts.EquipCardTypes.Mace06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 6000;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 32;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Mace06";
                    break;
                // Level 13 and Str 50. Damage is 15–36 and durability 26.
                case XQConsts.EquipCardTypes.Mace07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 8500;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 15;
                    equip.Effects.DamageMax = 36;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Mace07";
                    break;
                // Level 15 and Str 55. Damage is 17–41, a spread of 24, and durability 30.
                case XQConsts.EquipCardTypes.Mace08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 11500;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.Effects.DamageMin = 17;
                    equip.Effects.DamageMax = 41;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Mace08";
                    break;
                // Level 18 and Str 62. Damage is 20–46; cost is 15000.
                case XQConsts.EquipCardTypes.Mace09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.Effects.DamageMin = 20;
                    equip.Effects.DamageMax = 46;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Mace09";
                    break;
                // Level 20 and Str 67. No mace tier, one-handed or two-handed, writes a Dex
                // requirement. Damage is 22–52.
                case XQConsts.EquipCardTypes.Mace10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 19000;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.Effects.DamageMin = 22;
                    equip.Effects.DamageMax = 52;
                    equip.Effects.DurabilityMax = 32;
                    equip.PrefabName = "Mace10";
                    break;
                // Level 22 and Str 72. Damage is 25–57 and durability 34.
                case XQConsts.EquipCardTypes.Mace11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 23500;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 25;
                    equip.Effects.DamageMax = 57;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Mace11";
                    break;
                // Level 25 and Str 80. Damage is 28–63 and durability 34; cost is 28500.
                case XQConsts.EquipCardTypes.Mace12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 28500;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 63;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Mace12";
                    break;
                // Level 27 and Str 85. Damage is 31–71, a spread of 40, and durability 36.
                case XQConsts.EquipCardTypes.Mace13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 34000;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.Effects.DamageMin = 31;
                    equip.Effects.DamageMax = 71;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Mace13";
                    break;
                // Level 29 and Str 90. Damage is 35–78 and durability 36; cost is 40000.
                case XQConsts.EquipCardTypes.Mace14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 40000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.Effects.DamageMin = 35;
                    equip.Effects.DamageMax = 78;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Mace14";
                    break;
                // Top one-handed mace: level 32, Str 97 and damage 40–85. That 45-point spread is
                // the widest among the one-handed weapons.
                case XQConsts.EquipCardTypes.Mace15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Mace;
                    equip.AnimationCategory = "Mace1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 45000;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 85;
                    equip.Effects.DurabilityMax = 38;
                    equip.PrefabName = "Mace15";
                    break;
                // First two-handed mace, priced like AxeTH01 at 650. Its damage is 7–18 against
                // AxeTH01's 8–17, the same shift seen between Mace01 and Axe01.
                case XQConsts.EquipCardTypes.MaceTH01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    // "Mace2H" appears only in the MaceTH cases.
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 650;
                    equip.MinHeroLevel = 1;
                    equip.RequiredStats.Str = 20;
                    equip.Effects.DamageMin = 7;
                    equip.Effects.DamageMax = 18;
                    equip.Effects.DurabilityMax = 34;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH01";
                    break;
                // Splash 11, level 2 and Str 22. Damage is 12–23 and durability 38.
                case XQConsts.EquipCardTypes.MaceTH02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 11;
                    equip.GoldCost = 1040;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Str = 22;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 23;
                    equip.Effects.DurabilityMax = 38;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH02";
                    break;
                // Splash 12, level 4 and Str 27. Damage is 15–27 and durability 36.
                case XQConsts.EquipCardTypes.MaceTH03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 1950;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 15;
                    equip.Effects.DamageMax = 27;
                    equip.Effects.DurabilityMax = 36;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH03";
                    break;
                // Splash 13, level 6 and Str 32. Damage is 19–32; cost is 3250.
                case XQConsts.EquipCardTypes.MaceTH04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 13;
                    equip.GoldCost = 3250;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 19;
                    equip.Effects.DamageMax = 32;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH04";
                    break;
                // Splash 14, level 9 and Str 40. Damage is 22–37 and durability 40.
                case XQConsts.EquipCardTypes.MaceTH05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 5200;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.Effects.DamageMin = 22;
                    equip.Effects.DamageMax = 37;
                    equip.Effects.DurabilityMax = 40;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH05";
                    break;
                // Splash 15, level 11 and Str 45. Damage is 27–42 and durability 44.
                case XQConsts.EquipCardTypes.MaceTH06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 15;
                    equip.GoldCost = 7800;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.Effects.DamageMin = 27;
                    equip.Effects.DamageMax = 42;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH06";
                    break;
                // Splash stays at 15 for a second tier here, where AxeTH07 jumps to 17. Damage is
                // 33–47.
                case XQConsts.EquipCardTypes.MaceTH07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 15;
                    equip.GoldCost = 11050;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 33;
                    equip.Effects.DamageMax = 47;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH07";
                    break;
                // Splash 16, level 15 and Str 55, with no Dex, unlike AxeTH08. Damage is 37–54.
                case XQConsts.EquipCardTypes.MaceTH08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 16;
                    equip.GoldCost = 14950;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.Effects.DamageMin = 37;
                    equip.Effects.DamageMax = 54;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH08";
                    break;
                // Splash 17, level 18 and Str 62. Damage is 43–61 and durability 42.
                case XQConsts.EquipCardTypes.MaceTH09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 17;
                    equip.GoldCost = 19500;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.Effects.DamageMin = 43;
                    equip.Effects.DamageMax = 61;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH09";
                    break;
                // Splash 18, level 20 and Str 67. Damage is 48–68; cost is 24700.
                case XQConsts.EquipCardTypes.MaceTH10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 18;
                    equip.GoldCost = 24700;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.Effects.DamageMin = 48;
                    equip.Effects.DamageMax = 68;
                    equip.Effects.DurabilityMax = 46;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH10";
                    break;
                // Splash 19, level 22 and Str 72. Damage is 54–74 and durability 48.
                case XQConsts.EquipCardTypes.MaceTH11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 19;
                    equip.GoldCost = 30550;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 54;
                    equip.Effects.DamageMax = 74;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH11";
                    break;
                // Splash 20, level 25 and Str 80. Damage is 60–83, and there is no Dex line,
                // unlike AxeTH12.
                case XQConsts.EquipCardTypes.MaceTH12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 20;
                    equip.GoldCost = 37050;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.DamageMin = 60;
                    equip.Effects.DamageMax = 83;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH12";
                    break;
                // Splash 21, level 27 and Str 85. Damage is 67–93 and durability 50.
                case XQConsts.EquipCardTypes.MaceTH13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 21;
                    equip.GoldCost = 44200;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.Effects.DamageMin = 67;
                    equip.Effects.DamageMax = 93;
                    equip.Effects.DurabilityMax = 50;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH13";
                    break;
                // Splash 22, level 29 and Str 90. Damage is 75–102, the first MaceTH maximum above
                // 100.
                case XQConsts.EquipCardTypes.MaceTH14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 22;
                    equip.GoldCost = 52000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.Effects.DamageMin = 75;
                    equip.Effects.DamageMax = 102;
                    equip.Effects.DurabilityMax = 54;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH14";
                    break;
                // Top MaceTH tier: splash 23, level 32 and Str 97. Its damage of 87–112 gives the
                // highest DamageMax of any case in this switch.
                case XQConsts.EquipCardTypes.MaceTH15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.MaceTH;
                    equip.AnimationCategory = "Mace2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.15f;
                    equip.Effects.SplashPct = 23;
                    equip.GoldCost = 58500;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.Effects.DamageMin = 87;
                    equip.Effects.DamageMax = 112;
                    equip.Effects.DurabilityMax = 60;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "MaceTH15";
                    break;
                // First one-handed sword: same cost, level and durability as Axe01 and Mace01, but
                // the narrowest damage range of the three (4–12).
                case XQConsts.EquipCardTypes.Sword01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    // Swords and one-handed axes both use "Sword1H".
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    equip.Effects.DamageMin = 4;
                    equip.Effects.DamageMax = 12;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Sword01";
                    break;
                // Level 2 and cost 800. Damage is 7–15, a higher minimum than Axe02 (6) or Mace02
                // (5).
                case XQConsts.EquipCardTypes.Sword02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 800;
                    equip.MinHeroLevel = 2;
                    equip.Effects.DamageMin = 7;
                    equip.Effects.DamageMax = 15;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Sword02";
                    break;
                // Str 27 at level 4. Damage is 9–17 and durability 26.
                case XQConsts.EquipCardTypes.Sword03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 1500;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 9;
                    equip.Effects.DamageMax = 17;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Sword03";
                    break;
                // Level 6 and Str 32. Damage is 11–20 and durability 28.
                case XQConsts.EquipCardTypes.Sword04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 2500;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 11;
                    equip.Effects.DamageMax = 20;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Sword04";
                    break;
                // The first one-handed sword with a Dex requirement (25), alongside Str 40. Damage
                // is 13–24.
                case XQConsts.EquipCardTypes.Sword05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 4000;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.RequiredStats.Dex = 25;
                    equip.Effects.DamageMin = 13;
                    equip.Effects.DamageMax = 24;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Sword05";
                    break;
                // Level 11 with Str 45 and Dex 27. Damage is 16–27 and durability 28.
                case XQConsts.EquipCardTypes.Sword06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 6000;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.RequiredStats.Dex = 27;
                    equip.Effects.DamageMin = 16;
                    equip.Effects.DamageMax = 27;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Sword06";
                    break;
                // Level 13 and Str 50 with no Dex line, so Dex keeps its entry value. Damage is
                // 19–30.
                case XQConsts.EquipCardTypes.Sword07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 8500;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 19;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Sword07";
                    break;
                // Level 15 and Str 55 without Dex. Damage is 22–35 and durability 30.
                case XQConsts.EquipCardTypes.Sword08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 11500;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.Effects.DamageMin = 22;
                    equip.Effects.DamageMax = 35;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Sword08";
                    break;
                // Level 18 with Str 62 and Dex 34. Damage is 26–39; cost is 15000.
                case XQConsts.EquipCardTypes.Sword09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.RequiredStats.Dex = 34;
                    equip.Effects.DamageMin = 26;
                    equip.Effects.DamageMax = 39;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Sword09";
                    break;
                // Level 20 with Str 67 and Dex 36, the same pair as Axe10. Damage is 28–44.
                case XQConsts.EquipCardTypes.Sword10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 19000;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.RequiredStats.Dex = 36;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 44;
                    equip.Effects.DurabilityMax = 32;
                    equip.PrefabName = "Sword10";
                    break;
                // Level 22 and Str 72 without Dex. Damage is 32–48 and durability 34.
                case XQConsts.EquipCardTypes.Sword11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 23500;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 32;
                    equip.Effects.DamageMax = 48;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Sword11";
                    break;
                // Level 25 and Str 80 without Dex. Damage is 36–53; cost is 28500.
                case XQConsts.EquipCardTypes.Sword12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 28500;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.DamageMin = 36;
                    equip.Effects.DamageMax = 53;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Sword12";
                    break;
                // Level 27 with Str 85 and Dex 43. Damage is 40–60 and durability 36.
                case XQConsts.EquipCardTypes.Sword13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 34000;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.RequiredStats.Dex = 43;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 60;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Sword13";
                    break;
                // Level 29 with Str 90 and Dex 45. Damage is 45–66; cost is 40000.
                case XQConsts.EquipCardTypes.Sword14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 40000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.RequiredStats.Dex = 45;
                    equip.Effects.DamageMin = 45;
                    equip.Effects.DamageMax = 66;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Sword14";
                    break;
                // Top one-handed sword: level 32 with Str 97 and Dex 48. Its damage of 52–72 has
                // the highest minimum among the one-handed weapons.
                case XQConsts.EquipCardTypes.Sword15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Sword;
                    equip.AnimationCategory = "Sword1H";
                    equip.AnimationLength = 0.805f;
                    equip.GoldCost = 45000;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.RequiredStats.Dex = 48;
                    equip.Effects.DamageMin = 52;
                    equip.Effects.DamageMax = 72;
                    equip.Effects.DurabilityMax = 38;
                    equip.PrefabName = "Sword15";
                    break;
                // First two-handed sword. Cost 700 is 1.4 × 500, and every SwordTH tier keeps that
                // 1.4 ratio to the one-handed price at the same tier.
                case XQConsts.EquipCardTypes.SwordTH01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    // 1.035 is shared with the StaffTH cases and is 0.9 × the AxeTH and MaceTH
                    // length of 1.15.
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 700;
                    equip.MinHeroLevel = 1;
                    equip.RequiredStats.Str = 20;
                    equip.Effects.DamageMin = 7;
                    equip.Effects.DamageMax = 17;
                    equip.Effects.DurabilityMax = 34;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH01";
                    break;
                // Splash 11, level 2 and Str 22. Damage is 12–22; cost is 1120.
                case XQConsts.EquipCardTypes.SwordTH02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 11;
                    equip.GoldCost = 1120;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Str = 22;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 22;
                    equip.Effects.DurabilityMax = 38;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH02";
                    break;
                // Splash stays at 11 while level rises to 4 and Str to 27. Damage is 15–25.
                case XQConsts.EquipCardTypes.SwordTH03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 11;
                    equip.GoldCost = 2100;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.DamageMin = 15;
                    equip.Effects.DamageMax = 25;
                    equip.Effects.DurabilityMax = 36;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH03";
                    break;
                // Splash 12, level 6 and Str 32. Damage is 19–30 and durability 42; cost is 3500.
                case XQConsts.EquipCardTypes.SwordTH04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 3500;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Str = 32;
                    equip.Effects.DamageMin = 19;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH04";
                    break;
                // Splash 13, level 9 and Str 40. Damage is 22–35 and durability 40.
                case XQConsts.EquipCardTypes.SwordTH05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 13;
                    equip.GoldCost = 5600;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Str = 40;
                    equip.Effects.DamageMin = 22;
                    equip.Effects.DamageMax = 35;
                    equip.Effects.DurabilityMax = 40;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH05";
                    break;
                // Splash repeats at 13. This is the first SwordTH with Dex (27), with Str 45.
                // Damage is 27–40.
                case XQConsts.EquipCardTypes.SwordTH06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 13;
                    equip.GoldCost = 8400;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Str = 45;
                    equip.RequiredStats.Dex = 27;
                    equip.Effects.DamageMin = 27;
                    equip.Effects.DamageMax = 40;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH06";
                    break;
                // Splash 14, level 13 and Str 50 without Dex. Damage is 33–44; cost is 11900.
                case XQConsts.EquipCardTypes.SwordTH07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 11900;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.DamageMin = 33;
                    equip.Effects.DamageMax = 44;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH07";
                    break;
                // Splash 15, level 15 with Str 55 and Dex 31, the same pair as AxeTH08. Damage is
                // 37–51.
                case XQConsts.EquipCardTypes.SwordTH08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 15;
                    equip.GoldCost = 16100;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Str = 55;
                    equip.RequiredStats.Dex = 31;
                    equip.Effects.DamageMin = 37;
                    equip.Effects.DamageMax = 51;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH08";
                    break;
                // Splash 16, level 18 with Str 62 and Dex 34. Damage is 43–57; cost is 21000.
                case XQConsts.EquipCardTypes.SwordTH09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 16;
                    equip.GoldCost = 21000;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Str = 62;
                    equip.RequiredStats.Dex = 34;
                    equip.Effects.DamageMin = 43;
                    equip.Effects.DamageMax = 57;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH09";
                    break;
                // Splash repeats at 16, level 20 with Str 67 and Dex 36. Damage is 48–64.
                case XQConsts.EquipCardTypes.SwordTH10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 16;
                    equip.GoldCost = 26600;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Str = 67;
                    equip.RequiredStats.Dex = 36;
                    equip.Effects.DamageMin = 48;
                    equip.Effects.DamageMax = 64;
                    equip.Effects.DurabilityMax = 46;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH10";
                    break;
                // Splash 17, level 22 and Str 72 without Dex. Damage is 54–70; cost is 32900.
                case XQConsts.EquipCardTypes.SwordTH11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 17;
                    equip.GoldCost = 32900;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.DamageMin = 54;
                    equip.Effects.DamageMax = 70;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH11";
                    break;
                // Splash 18, level 25 and Str 80 without Dex. Damage is 60–78 and durability 48.
                case XQConsts.EquipCardTypes.SwordTH12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 18;
                    equip.GoldCost = 39900;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.DamageMin = 60;
                    equip.Effects.DamageMax = 78;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH12";
                    break;
                // Splash repeats at 18, level 27 with Str 85 and Dex 43. Damage is 67–88.
                case XQConsts.EquipCardTypes.SwordTH13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 18;
                    equip.GoldCost = 47600;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Str = 85;
                    equip.RequiredStats.Dex = 43;
                    equip.Effects.DamageMin = 67;
                    equip.Effects.DamageMax = 88;
                    equip.Effects.DurabilityMax = 50;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH13";
                    break;
                // Splash 19, level 29 with Str 90 and Dex 45. Damage is 75–96; cost is 56000.
                case XQConsts.EquipCardTypes.SwordTH14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 19;
                    equip.GoldCost = 56000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Str = 90;
                    equip.RequiredStats.Dex = 45;
                    equip.Effects.DamageMin = 75;
                    equip.Effects.DamageMax = 96;
                    equip.Effects.DurabilityMax = 54;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH14";
                    break;
                // Top SwordTH tier: splash 20, cost 63000, level 32 with Str 97 and Dex 48. Damage
                // is 87–105 and durability 60.
                case XQConsts.EquipCardTypes.SwordTH15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.SwordTH;
                    equip.AnimationCategory = "Sword2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 20;
                    equip.GoldCost = 63000;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Str = 97;
                    equip.RequiredStats.Dex = 48;
                    equip.Effects.DamageMin = 87;
                    equip.Effects.DamageMax = 105;
                    equip.Effects.DurabilityMax = 60;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "SwordTH15";
                    break;
                // First of ten one-handed staffs, the only one-handed family set to IsRanged. It
                // writes no stat requirement. Cost 700 is 1.4 × 500, the same ratio as SwordTH.
                case XQConsts.EquipCardTypes.Staff01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    // "Staff1H" is used only by the ten Staff cases.
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    // Only Staff and Bow cases set IsRanged. Staff cases never set IsTwoHanded, so
                    // that flag keeps its entry value.
                    equip.IsRanged = true;
                    // Each staff tier has its own projectile type. The matching impact name goes
                    // in ProjectileExplosion a few lines below.
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffArcane";
                    // Every staff uses speed 1.2 and lifetime 2.5. Bows share the 2.5 lifetime but
                    // use speed 1.5.
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffArcaneImpact";
                    // A fresh Vector3 value is stored in each staff case, and all ten use the same
                    // offset. Bow cases never write ProjectileSpawnOffset or ProjectileExplosion.
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 700;
                    equip.MinHeroLevel = 1;
                    equip.Effects.DamageMin = 4;
                    equip.Effects.DamageMax = 16;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Staff01";
                    break;
                // First staff with an Int requirement (22). Damage is 6–21 and cost 1120 = 1.4 ×
                // 800.
                case XQConsts.EquipCardTypes.Staff02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffWater";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffWaterImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 1120;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Int = 22;
                    equip.Effects.DamageMin = 6;
                    equip.Effects.DamageMax = 21;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Staff02";
                    break;
                // The level gate jumps to 6 here. The staff sequence 1, 2, 6, 9, 13, 18, 24, 30,
                // 35, 40 departs from the weapon sequence used by the other families. Int is 34.
                case XQConsts.EquipCardTypes.Staff03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffFire";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffFireImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 2100;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Int = 34;
                    equip.Effects.DamageMin = 8;
                    equip.Effects.DamageMax = 24;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Staff03";
                    break;
                // Level 9 and Int 42. Damage is 10–28; cost is 3500.
                case XQConsts.EquipCardTypes.Staff04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffFrost";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffFrostImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 3500;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Int = 42;
                    equip.Effects.DamageMin = 10;
                    equip.Effects.DamageMax = 28;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Staff04";
                    break;
                // Level 13 and Int 54. Damage is 12–33 and durability 30.
                case XQConsts.EquipCardTypes.Staff05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffEarth";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffEarthImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 5600;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Int = 54;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 33;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Staff05";
                    break;
                // Level 18 and Int 68. Damage is 14–37 and durability 28; cost is 8400.
                case XQConsts.EquipCardTypes.Staff06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffPoison";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffPoisonImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 8400;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Int = 68;
                    equip.Effects.DamageMin = 14;
                    equip.Effects.DamageMax = 37;
                    equip.Effects.DurabilityMax = 28;
                    equip.PrefabName = "Staff06";
                    break;
                // Level 24 and Int 85. Damage is 17–42 and durability 26.
                case XQConsts.EquipCardTypes.Staff07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffLightning";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffLightningImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 11900;
                    equip.MinHeroLevel = 24;
                    equip.RequiredStats.Int = 85;
                    equip.Effects.DamageMin = 17;
                    equip.Effects.DamageMax = 42;
                    equip.Effects.DurabilityMax = 26;
                    equip.PrefabName = "Staff07";
                    break;
                // Level 30 and Int 102. Damage is 20–48; cost is 16100.
                case XQConsts.EquipCardTypes.Staff08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffStorm";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffStormImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 16100;
                    equip.MinHeroLevel = 30;
                    equip.RequiredStats.Int = 102;
                    equip.Effects.DamageMin = 20;
                    equip.Effects.DamageMax = 48;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Staff08";
                    break;
                // Level 35 and Int 116. Damage is 23–54 and durability 30.
                case XQConsts.EquipCardTypes.Staff09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffShadow";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffShadowImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 21000;
                    equip.MinHeroLevel = 35;
                    equip.RequiredStats.Int = 116;
                    equip.Effects.DamageMin = 23;
                    equip.Effects.DamageMax = 54;
                    equip.Effects.DurabilityMax = 30;
                    equip.PrefabName = "Staff09";
                    break;
                // Top staff. Its level gate of 40 is the highest MinHeroLevel any case writes; Int
                // is 131. Damage is 25–60 and cost 26600 = 1.4 × 19000.
                case XQConsts.EquipCardTypes.Staff10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Staff;
                    equip.AnimationCategory = "Staff1H";
                    equip.AnimationLength = 0.805f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileStaffLight";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.2f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.RangedStats.ProjectileStats.ProjectileExplosion = "StaffLightImpact";
                    equip.RangedStats.ProjectileStats.ProjectileSpawnOffset = new UnityEngine.Vector3(0.7f, 0.5f, 0.3f);
                    equip.GoldCost = 26600;
                    equip.MinHeroLevel = 40;
                    equip.RequiredStats.Int = 131;
                    equip.Effects.DamageMin = 25;
                    equip.Effects.DamageMax = 60;
                    equip.Effects.DurabilityMax = 32;
                    equip.PrefabName = "Staff10";
                    break;
                // First two-handed staff: a melee weapon with splash and ExtraRange but no
                // IsRanged. Cost 750 is 1.5 × 500, a ratio every StaffTH and Bow tier keeps. It
                // has no Int requirement.
                case XQConsts.EquipCardTypes.StaffTH01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    // "Staff2H" appears only in the StaffTH cases.
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    // StaffTH splash starts at 8 and ends at 15, the lowest splash range of the
                    // four TH families.
                    equip.Effects.SplashPct = 8;
                    equip.GoldCost = 750;
                    equip.MinHeroLevel = 1;
                    equip.Effects.DamageMin = 4;
                    equip.Effects.DamageMax = 13;
                    equip.Effects.DurabilityMax = 34;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH01";
                    break;
                // Splash stays at 8, level 2 and Int 21. Damage is 7–16; cost is 1200.
                case XQConsts.EquipCardTypes.StaffTH02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 8;
                    equip.GoldCost = 1200;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Int = 21;
                    equip.Effects.DamageMin = 7;
                    equip.Effects.DamageMax = 16;
                    equip.Effects.DurabilityMax = 38;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH02";
                    break;
                // Splash 9, level 4 and Int 27. Damage is 9–19 and durability 36.
                case XQConsts.EquipCardTypes.StaffTH03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 9;
                    equip.GoldCost = 2250;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Int = 27;
                    equip.Effects.DamageMin = 9;
                    equip.Effects.DamageMax = 19;
                    equip.Effects.DurabilityMax = 36;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH03";
                    break;
                // Splash 10, level 6 and Int 32. Damage is 11–22; cost is 3750.
                case XQConsts.EquipCardTypes.StaffTH04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 3750;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Int = 32;
                    equip.Effects.DamageMin = 11;
                    equip.Effects.DamageMax = 22;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH04";
                    break;
                // Splash 10 again, level 9 and Int 40. Damage is 13–26 and durability 40.
                case XQConsts.EquipCardTypes.StaffTH05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 6000;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Int = 40;
                    equip.Effects.DamageMin = 13;
                    equip.Effects.DamageMax = 26;
                    equip.Effects.DurabilityMax = 40;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH05";
                    break;
                // Splash 10 for a third tier, level 11 and Int 45. Damage is 16–30.
                case XQConsts.EquipCardTypes.StaffTH06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 10;
                    equip.GoldCost = 9000;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Int = 45;
                    equip.Effects.DamageMin = 16;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH06";
                    break;
                // Splash 11, level 13 and Int 51. Damage is 19–33; cost is 12750.
                case XQConsts.EquipCardTypes.StaffTH07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 11;
                    equip.GoldCost = 12750;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Int = 51;
                    equip.Effects.DamageMin = 19;
                    equip.Effects.DamageMax = 33;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH07";
                    break;
                // Splash 12, level 15 and Int 56. Damage is 22–38 and durability 44.
                case XQConsts.EquipCardTypes.StaffTH08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 17250;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Int = 56;
                    equip.Effects.DamageMin = 22;
                    equip.Effects.DamageMax = 38;
                    equip.Effects.DurabilityMax = 44;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH08";
                    break;
                // Splash 12, level 18 and Int 64. Damage is 26–43; cost is 22500.
                case XQConsts.EquipCardTypes.StaffTH09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 22500;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Int = 64;
                    equip.Effects.DamageMin = 26;
                    equip.Effects.DamageMax = 43;
                    equip.Effects.DurabilityMax = 42;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH09";
                    break;
                // Splash 12 for a third tier, level 20 and Int 70. Damage is 28–48.
                case XQConsts.EquipCardTypes.StaffTH10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 12;
                    equip.GoldCost = 28500;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Int = 70;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 48;
                    equip.Effects.DurabilityMax = 46;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH10";
                    break;
                // Splash 13, level 22 and Int 75. Damage is 32–52; cost is 35250.
                case XQConsts.EquipCardTypes.StaffTH11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 13;
                    equip.GoldCost = 35250;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Int = 75;
                    equip.Effects.DamageMin = 32;
                    equip.Effects.DamageMax = 52;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH11";
                    break;
                // Splash 14, level 25 and Int 83. Damage is 36–58 and durability 48.
                case XQConsts.EquipCardTypes.StaffTH12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 42750;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Int = 83;
                    equip.Effects.DamageMin = 36;
                    equip.Effects.DamageMax = 58;
                    equip.Effects.DurabilityMax = 48;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH12";
                    break;
                // Splash 14, level 27 and Int 89. Damage is 40–66; cost is 51000.
                case XQConsts.EquipCardTypes.StaffTH13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 51000;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Int = 89;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 66;
                    equip.Effects.DurabilityMax = 50;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH13";
                    break;
                // Splash 14 for a third tier, level 29 and Int 94. Damage is 45–72.
                case XQConsts.EquipCardTypes.StaffTH14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 14;
                    equip.GoldCost = 60000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Int = 94;
                    equip.Effects.DamageMin = 45;
                    equip.Effects.DamageMax = 72;
                    equip.Effects.DurabilityMax = 54;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH14";
                    break;
                // Top StaffTH tier: splash 15, level 32 and Int 102, the same Int as Staff08.
                // Damage is 52–79 and cost 67500.
                case XQConsts.EquipCardTypes.StaffTH15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.StaffTH;
                    equip.AnimationCategory = "Staff2H";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 1.035f;
                    equip.Effects.SplashPct = 15;
                    equip.GoldCost = 67500;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Int = 102;
                    equip.Effects.DamageMin = 52;
                    equip.Effects.DamageMax = 79;
                    equip.Effects.DurabilityMax = 60;
                    equip.MeleeStats.ExtraRange = 0.5f;
                    equip.PrefabName = "StaffTH15";
                    break;
                // First bow: both two-handed and ranged, with the same prices as StaffTH (1.5 ×
                // the one-handed cost). Its damage of 4–12 matches Sword01. No Dex requirement is
                // written.
                case XQConsts.EquipCardTypes.Bow01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    // "Bow" is used only by the Bow cases.
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    // 0.8625 equals 0.75 × 1.15, between the one-handed 0.805 and the SwordTH
                    // 1.035.
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    // All fifteen bows share the one projectile type, speed and lifetime; only
                    // cost, level, Dex, damage and durability change between tiers.
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 750;
                    equip.MinHeroLevel = 1;
                    equip.Effects.DamageMin = 4;
                    equip.Effects.DamageMax = 12;
                    equip.Effects.DurabilityMax = 34;
                    equip.PrefabName = "Bow01";
                    break;
                // Level 2 and still no Dex. Damage is 6–15 and durability 38.
                case XQConsts.EquipCardTypes.Bow02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 1200;
                    equip.MinHeroLevel = 2;
                    equip.Effects.DamageMin = 6;
                    equip.Effects.DamageMax = 15;
                    equip.Effects.DurabilityMax = 38;
                    equip.PrefabName = "Bow02";
                    break;
                // First bow with a Dex requirement (25). Bows use Dex alone, never Str. Damage is
                // 8–17.
                case XQConsts.EquipCardTypes.Bow03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 2250;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Dex = 25;
                    equip.Effects.DamageMin = 8;
                    equip.Effects.DamageMax = 17;
                    equip.Effects.DurabilityMax = 36;
                    equip.PrefabName = "Bow03";
                    break;
                // Level 6 and Dex 29. Damage is 10–20 and durability 42.
                case XQConsts.EquipCardTypes.Bow04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 3750;
                    equip.MinHeroLevel = 6;
                    equip.RequiredStats.Dex = 29;
                    equip.Effects.DamageMin = 10;
                    equip.Effects.DamageMax = 20;
                    equip.Effects.DurabilityMax = 42;
                    equip.PrefabName = "Bow04";
                    break;
                // Level 9 and Dex 35. Damage is 12–24; cost is 6000.
                case XQConsts.EquipCardTypes.Bow05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 6000;
                    equip.MinHeroLevel = 9;
                    equip.RequiredStats.Dex = 35;
                    equip.Effects.DamageMin = 12;
                    equip.Effects.DamageMax = 24;
                    equip.Effects.DurabilityMax = 40;
                    equip.PrefabName = "Bow05";
                    break;
                // Level 11 and Dex 38. Damage is 14–27 and durability 44.
                case XQConsts.EquipCardTypes.Bow06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 9000;
                    equip.MinHeroLevel = 11;
                    equip.RequiredStats.Dex = 38;
                    equip.Effects.DamageMin = 14;
                    equip.Effects.DamageMax = 27;
                    equip.Effects.DurabilityMax = 44;
                    equip.PrefabName = "Bow06";
                    break;
                // Level 13 and Dex 42. Damage is 17–30; cost is 12750.
                case XQConsts.EquipCardTypes.Bow07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 12750;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Dex = 42;
                    equip.Effects.DamageMin = 17;
                    equip.Effects.DamageMax = 30;
                    equip.Effects.DurabilityMax = 44;
                    equip.PrefabName = "Bow07";
                    break;
                // Level 15 and Dex 46. Damage is 20–35 and durability 44.
                case XQConsts.EquipCardTypes.Bow08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 17250;
                    equip.MinHeroLevel = 15;
                    equip.RequiredStats.Dex = 46;
                    equip.Effects.DamageMin = 20;
                    equip.Effects.DamageMax = 35;
                    equip.Effects.DurabilityMax = 44;
                    equip.PrefabName = "Bow08";
                    break;
                // Level 18 and Dex 52. Damage is 23–39 and durability 42.
                case XQConsts.EquipCardTypes.Bow09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 22500;
                    equip.MinHeroLevel = 18;
                    equip.RequiredStats.Dex = 52;
                    equip.Effects.DamageMin = 23;
                    equip.Effects.DamageMax = 39;
                    equip.Effects.DurabilityMax = 42;
                    equip.PrefabName = "Bow09";
                    break;
                // Level 20 and Dex 56. Damage is 25–44; cost is 28500.
                case XQConsts.EquipCardTypes.Bow10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 28500;
                    equip.MinHeroLevel = 20;
                    equip.RequiredStats.Dex = 56;
                    equip.Effects.DamageMin = 25;
                    equip.Effects.DamageMax = 44;
                    equip.Effects.DurabilityMax = 46;
                    equip.PrefabName = "Bow10";
                    break;
                // Level 22 and Dex 59. Damage is 28–48 and durability 48.
                case XQConsts.EquipCardTypes.Bow11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 35250;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Dex = 59;
                    equip.Effects.DamageMin = 28;
                    equip.Effects.DamageMax = 48;
                    equip.Effects.DurabilityMax = 48;
                    equip.PrefabName = "Bow11";
                    break;
                // Level 25 and Dex 65. Damage is 32–53; cost is 42750.
                case XQConsts.EquipCardTypes.Bow12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 42750;
                    equip.MinHeroLevel = 25;
                    equip.RequiredStats.Dex = 65;
                    equip.Effects.DamageMin = 32;
                    equip.Effects.DamageMax = 53;
                    equip.Effects.DurabilityMax = 48;
                    equip.PrefabName = "Bow12";
                    break;
                // Level 27 and Dex 69. Damage is 36–60 and durability 50.
                case XQConsts.EquipCardTypes.Bow13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 51000;
                    equip.MinHeroLevel = 27;
                    equip.RequiredStats.Dex = 69;
                    equip.Effects.DamageMin = 36;
                    equip.Effects.DamageMax = 60;
                    equip.Effects.DurabilityMax = 50;
                    equip.PrefabName = "Bow13";
                    break;
                // Level 29 and Dex 73. Damage is 40–66; cost is 60000.
                case XQConsts.EquipCardTypes.Bow14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 60000;
                    equip.MinHeroLevel = 29;
                    equip.RequiredStats.Dex = 73;
                    equip.Effects.DamageMin = 40;
                    equip.Effects.DamageMax = 66;
                    equip.Effects.DurabilityMax = 54;
                    equip.PrefabName = "Bow14";
                    break;
                // Top bow: level 32 and Dex 78. Damage is 46–72, the same range as Sword15's
                // maximum and Axe15's minimum. Durability is 60.
                case XQConsts.EquipCardTypes.Bow15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Weapon;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Bow;
                    equip.AnimationCategory = "Bow";
                    equip.IsTwoHanded = true;
                    equip.AnimationLength = 0.8625f;
                    equip.IsRanged = true;
                    equip.RangedStats.ProjectileStats.ProjectileType = "ProjectileArrowStd";
                    equip.RangedStats.ProjectileStats.ProjectileSpeed = 1.5f;
                    equip.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                    equip.GoldCost = 67500;
                    equip.MinHeroLevel = 32;
                    equip.RequiredStats.Dex = 78;
                    equip.Effects.DamageMin = 46;
                    equip.Effects.DamageMax = 72;
                    equip.Effects.DurabilityMax = 60;
                    equip.PrefabName = "Bow15";
                    break;
                // First of ten shields. These cases write no AnimationLength, damage or
                // durability; they set ArmorClass and BlockPct instead, and every tier needs Str.
                case XQConsts.EquipCardTypes.Shield01:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    // Shields, belts and accessories all use the None sub-category.
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    // At 100 gold this is the cheapest GoldCost in the switch.
                    equip.GoldCost = 100;
                    equip.MinHeroLevel = 1;
                    equip.RequiredStats.Str = 20;
                    equip.Effects.ArmorClass = 5;
                    // The Shield cases are the only ones that write BlockPct. The set scaling
                    // still multiplies BlockPct for every type.
                    equip.Effects.BlockPct = 6;
                    equip.PrefabName = "Shield01";
                    break;
                // ArmorClass 7 and block 8: each shield tier up to Shield08 adds 2 to both. Str is
                // 22 and level 2.
                case XQConsts.EquipCardTypes.Shield02:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 350;
                    equip.MinHeroLevel = 2;
                    equip.RequiredStats.Str = 22;
                    equip.Effects.ArmorClass = 7;
                    equip.Effects.BlockPct = 8;
                    equip.PrefabName = "Shield02";
                    break;
                // ArmorClass 9 and block 10, level 4 and Str 27; cost is 750.
                case XQConsts.EquipCardTypes.Shield03:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 750;
                    equip.MinHeroLevel = 4;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.ArmorClass = 9;
                    equip.Effects.BlockPct = 10;
                    equip.PrefabName = "Shield03";
                    break;
                // The level gate jumps to 7 with Str 35. ArmorClass is 11 and block 12; cost is
                // 1800.
                case XQConsts.EquipCardTypes.Shield04:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 1800;
                    equip.MinHeroLevel = 7;
                    equip.RequiredStats.Str = 35;
                    equip.Effects.ArmorClass = 11;
                    equip.Effects.BlockPct = 12;
                    equip.PrefabName = "Shield04";
                    break;
                // Level 10 and Str 42. ArmorClass is 13 and block 14; cost triples to 5500.
                case XQConsts.EquipCardTypes.Shield05:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 5500;
                    equip.MinHeroLevel = 10;
                    equip.RequiredStats.Str = 42;
                    equip.Effects.ArmorClass = 13;
                    equip.Effects.BlockPct = 14;
                    equip.PrefabName = "Shield05";
                    break;
                // Level 13 and Str 50. ArmorClass is 15 and block 16; cost is 10500.
                case XQConsts.EquipCardTypes.Shield06:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 10500;
                    equip.MinHeroLevel = 13;
                    equip.RequiredStats.Str = 50;
                    equip.Effects.ArmorClass = 15;
                    equip.Effects.BlockPct = 16;
                    equip.PrefabName = "Shield06";
                    break;
                // Level 16 and Str 57. ArmorClass is 17 and block 18.
                case XQConsts.EquipCardTypes.Shield07:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 14000;
                    equip.MinHeroLevel = 16;
                    equip.RequiredStats.Str = 57;
                    equip.Effects.ArmorClass = 17;
                    equip.Effects.BlockPct = 18;
                    equip.PrefabName = "Shield07";
                    break;
                // Level 17, only one above Shield07, with Str 60. ArmorClass is 19 and block 20.
                case XQConsts.EquipCardTypes.Shield08:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 17500;
                    equip.MinHeroLevel = 17;
                    equip.RequiredStats.Str = 60;
                    equip.Effects.ArmorClass = 19;
                    equip.Effects.BlockPct = 20;
                    equip.PrefabName = "Shield08";
                    break;
                // ArmorClass steps by 3 to 22 and now equals block, also 22. Level is 22 and Str
                // 72.
                case XQConsts.EquipCardTypes.Shield09:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 21000;
                    equip.MinHeroLevel = 22;
                    equip.RequiredStats.Str = 72;
                    equip.Effects.ArmorClass = 22;
                    equip.Effects.BlockPct = 22;
                    equip.PrefabName = "Shield09";
                    break;
                // Top shield: level 28 and Str 87. ArmorClass 25 now exceeds block 24. Cost is
                // 26000.
                case XQConsts.EquipCardTypes.Shield10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Shield;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.AnimationCategory = "Shield";
                    equip.GoldCost = 26000;
                    equip.MinHeroLevel = 28;
                    equip.RequiredStats.Str = 87;
                    equip.Effects.ArmorClass = 25;
                    equip.Effects.BlockPct = 24;
                    equip.PrefabName = "Shield10";
                    break;
                // Entry body piece. Like the other Poor1 pieces it writes no MinHeroLevelPerSet,
                // AvailableSetsCount or stat requirement, so the set steps work from whatever
                // those fields already hold.
                case XQConsts.EquipCardTypes.BodyPoor1:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    // Every Body case writes this same single DisabledParts entry; the Head cases
                    // use their own strings.
                    equip.DisabledParts = "HU_BRA";
                    // Both the M and F replace flags are set in every Body, Lower, Gloves and
                    // Boots case; only some Head cases set them.
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.GoldCost = 450;
                    equip.MinHeroLevel = 1;
                    equip.Effects.ArmorClass = 20;
                    equip.PrefabName = "BodyPoor1";
                    // IconName is shared across slots within a family: "poor1" here and on
                    // LowerPoor1 and BootsPoor1, "heavy1" on every Fighter piece, and so on.
                    equip.IconName = "poor1";
                    break;
                // Writes CommonPartsM only, not CommonPartsF, so CommonPartsF keeps its entry
                // value. It sets NumberOfPartsM 2 and no F count. Str is 16 and ArmorClass 35.
                case XQConsts.EquipCardTypes.BodyFighter:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.NumberOfPartsM = 2;
                    equip.GoldCost = 750;
                    equip.MinHeroLevel = 1;
                    // Added once per set step by the level adjustment after the switch. With
                    // SetNumber 2 this body piece needs level 1 + 3 × 2 = 7.
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 16;
                    equip.Effects.ArmorClass = 35;
                    equip.PrefabName = "BodyFighter";
                    equip.IconName = "heavy1";
                    // Heavy and Light pieces write 3 here, Magic pieces write 4. Poor1 pieces,
                    // weapons, shields, belts and accessories do not write it.
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 8 and Str 33 with ArmorClass 50. It sets NumberOfPartsF 2 and no M count;
                // cost is 2750.
                case XQConsts.EquipCardTypes.BodyChainmail:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 2750;
                    equip.MinHeroLevel = 8;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 33;
                    equip.Effects.ArmorClass = 50;
                    equip.PrefabName = "BodyChainmail";
                    equip.IconName = "heavy2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 15 and Str 49 with ArmorClass 75. NumberOfPartsF is 3; cost is 8600.
                case XQConsts.EquipCardTypes.BodyWolfArmor:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 8600;
                    equip.MinHeroLevel = 15;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 49;
                    equip.Effects.ArmorClass = 75;
                    equip.PrefabName = "BodyWolfArmor";
                    equip.IconName = "heavy3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 23 and Str 67 with ArmorClass 100 and NumberOfPartsF 2. Its cost of 15805
                // is the one gold value in the switch not a multiple of 5 × 2.
                case XQConsts.EquipCardTypes.BodyHighElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 15805;
                    equip.MinHeroLevel = 23;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 67;
                    equip.Effects.ArmorClass = 100;
                    equip.PrefabName = "BodyHighElf";
                    equip.IconName = "heavy4";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top heavy body piece: level 30 and Str 82 with ArmorClass 120, the highest
                // ArmorClass any case writes. Cost is 32500.
                case XQConsts.EquipCardTypes.BodyDarkElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 32500;
                    equip.MinHeroLevel = 30;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 82;
                    equip.Effects.ArmorClass = 120;
                    equip.PrefabName = "BodyDarkElf";
                    equip.IconName = "heavy5";
                    equip.AvailableSetsCount = 3;
                    break;
                // First light body piece. It is the only case using "Neck2" for both common parts,
                // with three parts on each of M and F. Dex is 16 and ArmorClass 30.
                case XQConsts.EquipCardTypes.BodyWanderer:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck2";
                    equip.CommonPartsF = "Neck2";
                    equip.NumberOfPartsM = 3;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 850;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Dex = 16;
                    equip.Effects.ArmorClass = 30;
                    equip.PrefabName = "BodyWanderer";
                    equip.IconName = "light1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Needs both Str 26 and Dex 29. It writes no NumberOfParts, so both counts keep
                // their entry values. ArmorClass is 45 and MinHeroLevelPerSet 4.
                case XQConsts.EquipCardTypes.BodyRogue:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.GoldCost = 3500;
                    equip.MinHeroLevel = 8;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 26;
                    equip.RequiredStats.Dex = 29;
                    equip.Effects.ArmorClass = 45;
                    equip.PrefabName = "BodyRogue";
                    equip.IconName = "light2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 17 with Str 41 and Dex 45, and NumberOfPartsF 2. ArmorClass is 65 and cost
                // 11200.
                case XQConsts.EquipCardTypes.BodyRanger:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 11200;
                    equip.MinHeroLevel = 17;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 41;
                    equip.RequiredStats.Dex = 45;
                    equip.Effects.ArmorClass = 65;
                    equip.PrefabName = "BodyRanger";
                    equip.IconName = "light3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top light body piece: level 27 with Str 58 and Dex 62, and two parts each for M
                // and F. ArmorClass 85 and a per-set step of 5.
                case XQConsts.EquipCardTypes.BodyLeather:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsM = 2;
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 29500;
                    equip.MinHeroLevel = 27;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 58;
                    equip.RequiredStats.Dex = 62;
                    equip.Effects.ArmorClass = 85;
                    equip.PrefabName = "BodyLeather";
                    equip.IconName = "light4";
                    equip.AvailableSetsCount = 3;
                    break;
                // First Magic body piece, gated by Int 18. Three parts each for M and F;
                // ArmorClass 25 and cost 1450.
                case XQConsts.EquipCardTypes.BodyPeasant:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsM = 3;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 1450;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Int = 18;
                    equip.Effects.ArmorClass = 25;
                    equip.PrefabName = "BodyPeasant";
                    equip.IconName = "magic1";
                    equip.AvailableSetsCount = 4;
                    break;
                // Sets lower-part counts (1 for M, 2 for F) and IsIncludingLower. Int is 43 and
                // ArmorClass 45.
                case XQConsts.EquipCardTypes.BodyCleric:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsM = 2;
                    equip.NumberOfPartsF = 2;
                    // The NumberOfParts*Lower fields are written only by the Cleric and Mage body
                    // cases, the two that also set IsIncludingLower.
                    equip.NumberOfPartsMLower = 1;
                    equip.NumberOfPartsFLower = 2;
                    equip.GoldCost = 6500;
                    equip.MinHeroLevel = 10;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Int = 43;
                    equip.Effects.ArmorClass = 45;
                    equip.PrefabName = "BodyCleric";
                    equip.IconName = "magic2";
                    // Only BodyCleric and BodyMage set this flag. No Lower case exists for Cleric
                    // or Mage among the Lower entries below.
                    equip.IsIncludingLower = true;
                    equip.AvailableSetsCount = 4;
                    break;
                // Top Magic body piece: level 23 and Int 78 with ArmorClass 55. Single upper parts
                // for M and F, lower counts 1 and 2; per-set step 5.
                case XQConsts.EquipCardTypes.BodyMage:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Body;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_BRA";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.CommonPartsM = "Neck";
                    equip.CommonPartsF = "Neck";
                    equip.NumberOfPartsM = 1;
                    equip.NumberOfPartsF = 1;
                    equip.NumberOfPartsMLower = 1;
                    equip.NumberOfPartsFLower = 2;
                    equip.GoldCost = 24000;
                    equip.MinHeroLevel = 23;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Int = 78;
                    equip.Effects.ArmorClass = 55;
                    equip.PrefabName = "BodyMage";
                    equip.IconName = "magic3";
                    equip.IsIncludingLower = true;
                    equip.AvailableSetsCount = 4;
                    break;
                // Entry lower piece: ArmorClass 5 and cost 360. Like every Lower case it writes no
                // DisabledParts or CommonParts.
                case XQConsts.EquipCardTypes.LowerPoor1:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 360;
                    equip.MinHeroLevel = 1;
                    equip.Effects.ArmorClass = 5;
                    equip.PrefabName = "LowerPoor1";
                    equip.IconName = "poor1";
                    break;
                // Level 1 with Str 15 and ArmorClass 10; per-set step 3.
                case XQConsts.EquipCardTypes.LowerFighter:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 600;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 15;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "LowerFighter";
                    equip.IconName = "heavy1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 6 and Str 27 with NumberOfPartsF 2. ArmorClass is 15 and cost 2200.
                case XQConsts.EquipCardTypes.LowerChainmail:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 2200;
                    equip.MinHeroLevel = 6;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 27;
                    equip.Effects.ArmorClass = 15;
                    equip.PrefabName = "LowerChainmail";
                    equip.IconName = "heavy2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 13 and Str 42 with NumberOfPartsF 3. ArmorClass is 20 and cost 6880.
                case XQConsts.EquipCardTypes.LowerWolfArmor:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 6880;
                    equip.MinHeroLevel = 13;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 42;
                    equip.Effects.ArmorClass = 20;
                    equip.PrefabName = "LowerWolfArmor";
                    equip.IconName = "heavy3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 23 and Str 63 with NumberOfPartsF 2. The per-set step rises to 5;
                // ArmorClass is 25.
                case XQConsts.EquipCardTypes.LowerHighElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 12645;
                    equip.MinHeroLevel = 23;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 63;
                    equip.Effects.ArmorClass = 25;
                    equip.PrefabName = "LowerHighElf";
                    equip.IconName = "heavy4";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 34 is the highest gate outside the staffs. Str is 86, ArmorClass 30 and
                // per-set step 6, so SetNumber 2 lifts the gate to 46.
                case XQConsts.EquipCardTypes.LowerDarkElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 26000;
                    equip.MinHeroLevel = 34;
                    equip.MinHeroLevelPerSet = 6;
                    equip.RequiredStats.Str = 86;
                    equip.Effects.ArmorClass = 30;
                    equip.PrefabName = "LowerDarkElf";
                    equip.IconName = "heavy5";
                    equip.AvailableSetsCount = 3;
                    break;
                // First light lower piece: Dex 14 and ArmorClass 7; cost 680.
                case XQConsts.EquipCardTypes.LowerWanderer:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 680;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Dex = 14;
                    equip.Effects.ArmorClass = 7;
                    equip.PrefabName = "LowerWanderer";
                    equip.IconName = "light1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 6 with Str 18 and Dex 23. ArmorClass is 10 and per-set step 4.
                case XQConsts.EquipCardTypes.LowerRogue:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 2800;
                    equip.MinHeroLevel = 6;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 18;
                    equip.RequiredStats.Dex = 23;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "LowerRogue";
                    equip.IconName = "light2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 14 with Str 30 and Dex 35. ArmorClass is 15 and per-set step 5; cost 8960.
                case XQConsts.EquipCardTypes.LowerRanger:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 8960;
                    equip.MinHeroLevel = 14;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 30;
                    equip.RequiredStats.Dex = 35;
                    equip.Effects.ArmorClass = 15;
                    equip.PrefabName = "LowerRanger";
                    equip.IconName = "light3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top light lower piece: level 28 with Str 49 and Dex 56. ArmorClass is 20 and
                // cost 23600.
                case XQConsts.EquipCardTypes.LowerLeather:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 23600;
                    equip.MinHeroLevel = 28;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 49;
                    equip.RequiredStats.Dex = 56;
                    equip.Effects.ArmorClass = 20;
                    equip.PrefabName = "LowerLeather";
                    equip.IconName = "light4";
                    equip.AvailableSetsCount = 3;
                    break;
                // The only Magic lower piece: Int 27 at level 1, with a per-set step of 6 that is
                // unusually large for an entry piece. ArmorClass is 8.
                case XQConsts.EquipCardTypes.LowerPeasant:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Lower;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 1160;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 6;
                    equip.RequiredStats.Int = 27;
                    equip.Effects.ArmorClass = 8;
                    equip.PrefabName = "LowerPeasant";
                    equip.IconName = "magic1";
                    equip.AvailableSetsCount = 4;
                    break;
                // First head piece. It disables a single entry and writes neither replace flag, so
                // both keep their entry values. Str is 16 and ArmorClass 10.
                case XQConsts.EquipCardTypes.HeadFighter:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    // Most Head cases write this single-entry string; Chainmail, WolfArmor and
                    // HighElf list three comma-separated entries.
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 635;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 16;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "HeadFighter";
                    equip.IconName = "heavy1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Sets only IsReplacingPartF, with four F parts, the largest part count in the
                // switch. Level 5, Str 26 and ArmorClass 15.
                case XQConsts.EquipCardTypes.HeadChainmail:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    // The same three-entry string, "(f)" markers included, is repeated in
                    // HeadWolfArmor; HeadHighElf lists the entries without those markers.
                    equip.DisabledParts = "HU_HAIR,HU_EYES(f),HU_TEETH(f)";
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 4;
                    equip.GoldCost = 2335;
                    equip.MinHeroLevel = 5;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 26;
                    equip.Effects.ArmorClass = 15;
                    equip.PrefabName = "HeadChainmail";
                    equip.IconName = "heavy2";
                    equip.AvailableSetsCount = 3;
                    break;
                // F-only replacement again, with three F parts. Level 10 and Str 36 with
                // ArmorClass 20; per-set step 4.
                case XQConsts.EquipCardTypes.HeadWolfArmor:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_HAIR,HU_EYES(f),HU_TEETH(f)";
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 7310;
                    equip.MinHeroLevel = 10;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 36;
                    equip.Effects.ArmorClass = 20;
                    equip.PrefabName = "HeadWolfArmor";
                    equip.IconName = "heavy3";
                    equip.AvailableSetsCount = 3;
                    break;
                // The only head piece with both replace flags and part counts for M and F (3
                // each). Level 20 and Str 58 with ArmorClass 25.
                case XQConsts.EquipCardTypes.HeadHighElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_HAIR,HU_EYES,HU_TEETH";
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsM = 3;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 13435;
                    equip.MinHeroLevel = 20;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 58;
                    equip.Effects.ArmorClass = 25;
                    equip.PrefabName = "HeadHighElf";
                    equip.IconName = "heavy4";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top heavy head piece: back to the single disabled entry and no replace flags.
                // Level 30 and Str 80 with ArmorClass 30.
                case XQConsts.EquipCardTypes.HeadDarkElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 27625;
                    equip.MinHeroLevel = 30;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 80;
                    equip.Effects.ArmorClass = 30;
                    equip.PrefabName = "HeadDarkElf";
                    equip.IconName = "heavy5";
                    equip.AvailableSetsCount = 3;
                    break;
                // First light head piece: Dex 16 and ArmorClass 10, matching HeadFighter's
                // ArmorClass. Cost 720.
                case XQConsts.EquipCardTypes.HeadWanderer:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 720;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Dex = 16;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "HeadWanderer";
                    equip.IconName = "light1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 6 and Dex 24 with ArmorClass 14; per-set step 4.
                case XQConsts.EquipCardTypes.HeadRogue:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 2975;
                    equip.MinHeroLevel = 6;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Dex = 24;
                    equip.Effects.ArmorClass = 14;
                    equip.PrefabName = "HeadRogue";
                    equip.IconName = "light2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 14 and Dex 37 with ArmorClass 18; cost 9520.
                case XQConsts.EquipCardTypes.HeadRanger:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 9520;
                    equip.MinHeroLevel = 14;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Dex = 37;
                    equip.Effects.ArmorClass = 18;
                    equip.PrefabName = "HeadRanger";
                    equip.IconName = "light3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top light head piece: level 24 and Dex 53 with ArmorClass 22, and a per-set step
                // of 5.
                case XQConsts.EquipCardTypes.HeadLeather:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 25075;
                    equip.MinHeroLevel = 24;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Dex = 53;
                    equip.Effects.ArmorClass = 22;
                    equip.PrefabName = "HeadLeather";
                    equip.IconName = "light4";
                    equip.AvailableSetsCount = 3;
                    break;
                // First Magic head piece: Int 18 and ArmorClass 1. With int truncation, any
                // SetNumberMultiplier below 2 leaves this at 1 (1 × 1.9 = 1.9 → 1).
                case XQConsts.EquipCardTypes.HeadPeasant:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 1230;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Int = 18;
                    equip.Effects.ArmorClass = 1;
                    equip.PrefabName = "HeadPeasant";
                    equip.IconName = "magic1";
                    equip.AvailableSetsCount = 4;
                    break;
                // Level 7 and Int 33 with ArmorClass 2. A multiplier of 1.4 still gives 2 (2.8
                // truncated); 1.5 gives 3.
                case XQConsts.EquipCardTypes.HeadCleric:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 5525;
                    equip.MinHeroLevel = 7;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Int = 33;
                    equip.Effects.ArmorClass = 2;
                    equip.PrefabName = "HeadCleric";
                    equip.IconName = "magic2";
                    equip.AvailableSetsCount = 4;
                    break;
                // Top Magic head piece: level 18 and Int 61 with ArmorClass 2, the same as Cleric.
                // The per-set step of 6 makes SetNumber 3 need level 36.
                case XQConsts.EquipCardTypes.HeadMage:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Head;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.DisabledParts = "HU_HAIR";
                    equip.GoldCost = 20400;
                    equip.MinHeroLevel = 18;
                    equip.MinHeroLevelPerSet = 6;
                    equip.RequiredStats.Int = 61;
                    equip.Effects.ArmorClass = 2;
                    equip.PrefabName = "HeadMage";
                    equip.IconName = "magic3";
                    equip.AvailableSetsCount = 4;
                    break;
                // First glove piece. Gloves write no DisabledParts, CommonParts or part counts.
                // Str is 15 and ArmorClass 8.
                case XQConsts.EquipCardTypes.GlovesFighter:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 485;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 15;
                    equip.Effects.ArmorClass = 8;
                    equip.PrefabName = "GlovesFighter";
                    equip.IconName = "heavy1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 6 and Str 26 with ArmorClass 10; cost 1785.
                case XQConsts.EquipCardTypes.GlovesChainmail:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 1785;
                    equip.MinHeroLevel = 6;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 26;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "GlovesChainmail";
                    equip.IconName = "heavy2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 12 and Str 39 with ArmorClass 12; per-set step still 3.
                case XQConsts.EquipCardTypes.GlovesWolfArmor:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 5590;
                    equip.MinHeroLevel = 12;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 39;
                    equip.Effects.ArmorClass = 12;
                    equip.PrefabName = "GlovesWolfArmor";
                    equip.IconName = "heavy3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 20 and Str 55 with ArmorClass 15; per-set step 4.
                case XQConsts.EquipCardTypes.GlovesHighElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 10275;
                    equip.MinHeroLevel = 20;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 55;
                    equip.Effects.ArmorClass = 15;
                    equip.PrefabName = "GlovesHighElf";
                    equip.IconName = "heavy4";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top heavy gloves: level 30 and Str 76 with ArmorClass 20; per-set step 5 and
                // cost 21125.
                case XQConsts.EquipCardTypes.GlovesDarkElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 21125;
                    equip.MinHeroLevel = 30;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 76;
                    equip.Effects.ArmorClass = 20;
                    equip.PrefabName = "GlovesDarkElf";
                    equip.IconName = "heavy5";
                    equip.AvailableSetsCount = 3;
                    break;
                // First light gloves: Dex 15 and ArmorClass 8, equal to GlovesFighter. Cost 550.
                case XQConsts.EquipCardTypes.GlovesWanderer:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 550;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Dex = 15;
                    equip.Effects.ArmorClass = 8;
                    equip.PrefabName = "GlovesWanderer";
                    equip.IconName = "light1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 6 and Dex 23. ArmorClass stays at 8, the same as the previous light tier.
                case XQConsts.EquipCardTypes.GlovesRogue:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 2275;
                    equip.MinHeroLevel = 6;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Dex = 23;
                    equip.Effects.ArmorClass = 8;
                    equip.PrefabName = "GlovesRogue";
                    equip.IconName = "light2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 13 and Dex 34 with ArmorClass 10; cost 7280.
                case XQConsts.EquipCardTypes.GlovesRanger:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 7280;
                    equip.MinHeroLevel = 13;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Dex = 34;
                    equip.Effects.ArmorClass = 10;
                    equip.PrefabName = "GlovesRanger";
                    equip.IconName = "light3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top light gloves: level 24 and Dex 51 with ArmorClass 14. Its per-set step of 6
                // is the largest among the light pieces.
                case XQConsts.EquipCardTypes.GlovesLeather:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 19175;
                    equip.MinHeroLevel = 24;
                    equip.MinHeroLevelPerSet = 6;
                    equip.RequiredStats.Dex = 51;
                    equip.Effects.ArmorClass = 14;
                    equip.PrefabName = "GlovesLeather";
                    equip.IconName = "light4";
                    equip.AvailableSetsCount = 3;
                    break;
                // First Magic gloves: Int 18. ArmorClass 14 here already equals the top light
                // gloves.
                case XQConsts.EquipCardTypes.GlovesPeasant:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 940;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Int = 18;
                    equip.Effects.ArmorClass = 14;
                    equip.PrefabName = "GlovesPeasant";
                    equip.IconName = "magic1";
                    equip.AvailableSetsCount = 4;
                    break;
                // Level 7 and Int 33. ArmorClass stays at 14; all three Magic gloves write the
                // same value.
                case XQConsts.EquipCardTypes.GlovesCleric:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 4225;
                    equip.MinHeroLevel = 7;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Int = 33;
                    equip.Effects.ArmorClass = 14;
                    equip.PrefabName = "GlovesCleric";
                    equip.IconName = "magic2";
                    equip.AvailableSetsCount = 4;
                    break;
                // Top Magic gloves: level 18 and Int 62 with ArmorClass 14 again; per-set step 6
                // and cost 15600.
                case XQConsts.EquipCardTypes.GlovesMage:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Gloves;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 15600;
                    equip.MinHeroLevel = 18;
                    equip.MinHeroLevelPerSet = 6;
                    equip.RequiredStats.Int = 62;
                    equip.Effects.ArmorClass = 14;
                    equip.PrefabName = "GlovesMage";
                    equip.IconName = "magic3";
                    equip.AvailableSetsCount = 4;
                    break;
                // Entry boots. Every Boots case writes MoveSpeedPct, the only family that does;
                // here it is 10 with ArmorClass 2. There is no per-set step or set count.
                case XQConsts.EquipCardTypes.BootsPoor1:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 250;
                    equip.MinHeroLevel = 1;
                    equip.Effects.ArmorClass = 2;
                    // MoveSpeedPct is scaled by the set multiplier after the switch with int
                    // truncation: 10 × 1.25 gives 12 (12.5 truncated).
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsPoor1";
                    equip.IconName = "poor1";
                    break;
                // Level 1 with Str 15. ArmorClass 4 and move speed 10; cost 300.
                case XQConsts.EquipCardTypes.BootsFighter:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 300;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 15;
                    equip.Effects.ArmorClass = 4;
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsFighter";
                    equip.IconName = "heavy1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 5 and Str 25. ArmorClass 6, while move speed drops to 5.
                case XQConsts.EquipCardTypes.BootsChainmail:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 1100;
                    equip.MinHeroLevel = 5;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Str = 25;
                    equip.Effects.ArmorClass = 6;
                    equip.Effects.MoveSpeedPct = 5;
                    equip.PrefabName = "BootsChainmail";
                    equip.IconName = "heavy2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 13 and Str 43 with NumberOfPartsF 2. ArmorClass 8 and move speed 5.
                case XQConsts.EquipCardTypes.BootsWolfArmor:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 2;
                    equip.GoldCost = 3440;
                    equip.MinHeroLevel = 13;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 43;
                    equip.Effects.ArmorClass = 8;
                    equip.Effects.MoveSpeedPct = 5;
                    equip.PrefabName = "BootsWolfArmor";
                    equip.IconName = "heavy3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 23 and Str 64. ArmorClass 10 and move speed back up to 10.
                case XQConsts.EquipCardTypes.BootsHighElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 6320;
                    equip.MinHeroLevel = 23;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Str = 64;
                    equip.Effects.ArmorClass = 10;
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsHighElf";
                    equip.IconName = "heavy4";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top heavy boots: level 32 and Str 83 with NumberOfPartsF 3. ArmorClass 12 and
                // move speed 15.
                case XQConsts.EquipCardTypes.BootsDarkElf:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Heavy;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.NumberOfPartsF = 3;
                    equip.GoldCost = 13000;
                    equip.MinHeroLevel = 32;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Str = 83;
                    equip.Effects.ArmorClass = 12;
                    equip.Effects.MoveSpeedPct = 15;
                    equip.PrefabName = "BootsDarkElf";
                    equip.IconName = "heavy5";
                    equip.AvailableSetsCount = 3;
                    break;
                // First light boots: Dex 17 with ArmorClass 2 and move speed 10, the same
                // ArmorClass as BootsPoor1.
                case XQConsts.EquipCardTypes.BootsWanderer:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 340;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Dex = 17;
                    equip.Effects.ArmorClass = 2;
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsWanderer";
                    equip.IconName = "light1";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 5 and Dex 25. ArmorClass 4 and move speed 15.
                case XQConsts.EquipCardTypes.BootsRogue:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 1400;
                    equip.MinHeroLevel = 5;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Dex = 25;
                    equip.Effects.ArmorClass = 4;
                    equip.Effects.MoveSpeedPct = 15;
                    equip.PrefabName = "BootsRogue";
                    equip.IconName = "light2";
                    equip.AvailableSetsCount = 3;
                    break;
                // Level 13 and Dex 40. ArmorClass 6 and move speed 20; per-set step 5.
                case XQConsts.EquipCardTypes.BootsRanger:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 4480;
                    equip.MinHeroLevel = 13;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Dex = 40;
                    equip.Effects.ArmorClass = 6;
                    equip.Effects.MoveSpeedPct = 20;
                    equip.PrefabName = "BootsRanger";
                    equip.IconName = "light3";
                    equip.AvailableSetsCount = 3;
                    break;
                // Top light boots: level 28 and Dex 66. Move speed 25 is the highest MoveSpeedPct
                // any case writes. ArmorClass is 8.
                case XQConsts.EquipCardTypes.BootsLeather:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Light;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 11800;
                    equip.MinHeroLevel = 28;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Dex = 66;
                    equip.Effects.ArmorClass = 8;
                    equip.Effects.MoveSpeedPct = 25;
                    equip.PrefabName = "BootsLeather";
                    equip.IconName = "light4";
                    equip.AvailableSetsCount = 3;
                    break;
                // First Magic boots: Int 16 with ArmorClass 2 and move speed 5.
                case XQConsts.EquipCardTypes.BootsPeasant:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 580;
                    equip.MinHeroLevel = 1;
                    equip.MinHeroLevelPerSet = 3;
                    equip.RequiredStats.Int = 16;
                    equip.Effects.ArmorClass = 2;
                    equip.Effects.MoveSpeedPct = 5;
                    equip.PrefabName = "BootsPeasant";
                    equip.IconName = "magic1";
                    equip.AvailableSetsCount = 4;
                    break;
                // Level 8 and Int 32. ArmorClass 4 and move speed 10.
                case XQConsts.EquipCardTypes.BootsCleric:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 2600;
                    equip.MinHeroLevel = 8;
                    equip.MinHeroLevelPerSet = 4;
                    equip.RequiredStats.Int = 32;
                    equip.Effects.ArmorClass = 4;
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsCleric";
                    equip.IconName = "magic2";
                    equip.AvailableSetsCount = 4;
                    break;
                // Top Magic boots: level 20 and Int 60. ArmorClass 6 and move speed 10; per-set
                // step 5.
                case XQConsts.EquipCardTypes.BootsMage:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Boots;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.Magic;
                    equip.IsReplacingPartM = true;
                    equip.IsReplacingPartF = true;
                    equip.GoldCost = 9600;
                    equip.MinHeroLevel = 20;
                    equip.MinHeroLevelPerSet = 5;
                    equip.RequiredStats.Int = 60;
                    equip.Effects.ArmorClass = 6;
                    equip.Effects.MoveSpeedPct = 10;
                    equip.PrefabName = "BootsMage";
                    equip.IconName = "magic3";
                    equip.AvailableSetsCount = 4;
                    break;
                // First of six belts. These write only category, cost, level, inventory increase
                // and prefab: no stat requirement, IconName or set fields.
                case XQConsts.EquipCardTypes.Belt1:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 250;
                    equip.MinHeroLevel = 1;
                    // IncreaseInventorySize is written only by belt cases and is not part of the
                    // set scaling.
                    equip.Effects.IncreaseInventorySize = 2;
                    equip.PrefabName = "Belt1";
                    break;
                // Level 3 and an inventory increase of 4; cost 600.
                case XQConsts.EquipCardTypes.Belt2:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 600;
                    equip.MinHeroLevel = 3;
                    equip.Effects.IncreaseInventorySize = 4;
                    equip.PrefabName = "Belt2";
                    break;
                // Level 6 and an inventory increase of 7; cost 2600.
                case XQConsts.EquipCardTypes.Belt3:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 2600;
                    equip.MinHeroLevel = 6;
                    equip.Effects.IncreaseInventorySize = 7;
                    equip.PrefabName = "Belt3";
                    break;
                // Level 10 and an inventory increase of 10; cost 7500.
                case XQConsts.EquipCardTypes.Belt4:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 7500;
                    equip.MinHeroLevel = 10;
                    equip.Effects.IncreaseInventorySize = 10;
                    equip.PrefabName = "Belt4";
                    break;
                // Level 16 and an inventory increase of 14; cost 14500.
                case XQConsts.EquipCardTypes.Belt5:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 14500;
                    equip.MinHeroLevel = 16;
                    equip.Effects.IncreaseInventorySize = 14;
                    equip.PrefabName = "Belt5";
                    break;
                // Top belt: level 25 and an inventory increase of 18; cost 26000.
                case XQConsts.EquipCardTypes.Belt6:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Belt;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 26000;
                    equip.MinHeroLevel = 25;
                    equip.Effects.IncreaseInventorySize = 18;
                    equip.PrefabName = "Belt6";
                    break;
                // Accessories come in five price bands: 500, 5000, 15000, 21500 and 27500 gold.
                // MaxAffixes climbs from 1 to 5 with the band, and the level gate varies within a
                // band.
                case XQConsts.EquipCardTypes.Accessory1:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    // MaxAffixes is written only by accessory cases. Suffix slots are handled
                    // after the switch and do not read it.
                    equip.Effects.MaxAffixes = 1;
                    equip.PrefabName = "Accessory1";
                    break;
                // Identical to Accessory1 except for PrefabName.
                case XQConsts.EquipCardTypes.Accessory2:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    equip.Effects.MaxAffixes = 1;
                    equip.PrefabName = "Accessory2";
                    break;
                // Also identical to Accessory1 apart from PrefabName.
                case XQConsts.EquipCardTypes.Accessory3:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 500;
                    equip.MinHeroLevel = 1;
                    equip.Effects.MaxAffixes = 1;
                    equip.PrefabName = "Accessory3";
                    break;
                // Start of the 5000-gold band: level 2 and two affixes.
                case XQConsts.EquipCardTypes.Accessory4:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 5000;
                    equip.MinHeroLevel = 2;
                    equip.Effects.MaxAffixes = 2;
                    equip.PrefabName = "Accessory4";
                    break;
                // Same values as Accessory4; only the prefab differs.
                case XQConsts.EquipCardTypes.Accessory5:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 5000;
                    equip.MinHeroLevel = 2;
                    equip.Effects.MaxAffixes = 2;
                    equip.PrefabName = "Accessory5";
                    break;
                // Same values as Accessory4 and Accessory5.
                case XQConsts.EquipCardTypes.Accessory6:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 5000;
                    equip.MinHeroLevel = 2;
                    equip.Effects.MaxAffixes = 2;
                    equip.PrefabName = "Accessory6";
                    break;
                // Last 5000-gold accessory; only its level gate (3) differs from the other members
                // of the band.
                case XQConsts.EquipCardTypes.Accessory7:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 5000;
                    equip.MinHeroLevel = 3;
                    equip.Effects.MaxAffixes = 2;
                    equip.PrefabName = "Accessory7";
                    break;
                // Start of the 15000-gold band: three affixes at level 4.
                case XQConsts.EquipCardTypes.Accessory8:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 4;
                    equip.Effects.MaxAffixes = 3;
                    equip.PrefabName = "Accessory8";
                    break;
                // Same band, with the level gate raised to 5.
                case XQConsts.EquipCardTypes.Accessory9:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 5;
                    equip.Effects.MaxAffixes = 3;
                    equip.PrefabName = "Accessory9";
                    break;
                // Same band at level 6.
                case XQConsts.EquipCardTypes.Accessory10:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 6;
                    equip.Effects.MaxAffixes = 3;
                    equip.PrefabName = "Accessory10";
                    break;
                // Last of the 15000-gold band, at level 8.
                case XQConsts.EquipCardTypes.Accessory11:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 15000;
                    equip.MinHeroLevel = 8;
                    equip.Effects.MaxAffixes = 3;
                    equip.PrefabName = "Accessory11";
                    break;
                // Start of the 21500-gold band: four affixes at level 10.
                case XQConsts.EquipCardTypes.Accessory12:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 21500;
                    equip.MinHeroLevel = 10;
                    equip.Effects.MaxAffixes = 4;
                    equip.PrefabName = "Accessory12";
                    break;
                // Same band at level 13.
                case XQConsts.EquipCardTypes.Accessory13:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 21500;
                    equip.MinHeroLevel = 13;
                    equip.Effects.MaxAffixes = 4;
                    equip.PrefabName = "Accessory13";
                    break;
                // Same band at level 16.
                case XQConsts.EquipCardTypes.Accessory14:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 21500;
                    equip.MinHeroLevel = 16;
                    equip.Effects.MaxAffixes = 4;
                    equip.PrefabName = "Accessory14";
                    break;
                // Last of the 21500-gold band; its level 22 sits just below the next band's 23.
                case XQConsts.EquipCardTypes.Accessory15:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 21500;
                    equip.MinHeroLevel = 22;
                    equip.Effects.MaxAffixes = 4;
                    equip.PrefabName = "Accessory15";
                    break;
                // Start of the top band: 27500 gold and five affixes at level 23.
                case XQConsts.EquipCardTypes.Accessory16:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 27500;
                    equip.MinHeroLevel = 23;
                    equip.Effects.MaxAffixes = 5;
                    equip.PrefabName = "Accessory16";
                    break;
                // Top band at level 24.
                case XQConsts.EquipCardTypes.Accessory17:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 27500;
                    equip.MinHeroLevel = 24;
                    equip.Effects.MaxAffixes = 5;
                    equip.PrefabName = "Accessory17";
                    break;
                // Last case, the top band at level 25.
                case XQConsts.EquipCardTypes.Accessory18:
                    equip.EquipmentCategory = XQConsts.EquipCategories.Accessories;
                    equip.EquipmentSubCategory = XQConsts.EquipSubCategories.None;
                    equip.GoldCost = 27500;
                    equip.MinHeroLevel = 25;
                    equip.Effects.MaxAffixes = 5;
                    equip.PrefabName = "Accessory18";
                    break;
            }
            
            // Fills the slot count only while it is still zero and the list has entries. The null
            // test comes first, so the short-circuit && never reads Count on a null list. A
            // nonzero SuffixesSlots is kept even if it differs from the list size. No case above
            // touches suffixes, so this depends only on what the caller stored.
            if (equip.SuffixesSlots == 0 && equip.Suffixes != null && equip.Suffixes.Count > 0) {
                // For example, a list of three suffixes with SuffixesSlots 0 leaves SuffixesSlots
                // at 3.
                equip.SuffixesSlots = equip.Suffixes.Count;
            }

            // Set scaling runs only when SetNumber is above zero; zero or negative leaves the case
            // values untouched. Weapon, shield, belt, accessory and Poor1 cases never write
            // MinHeroLevelPerSet, so for them the level step comes from whatever the field held on
            // entry.
            if (equip.SetNumber > 0) {
                // The level gate grows linearly on top of the value the case just wrote.
                // GlovesWolfArmor (12, step 3) at SetNumber 2 needs 18; HeadMage (18, step 6) at
                // SetNumber 3 needs 36.
                equip.MinHeroLevel += equip.MinHeroLevelPerSet * equip.SetNumber;
                // Each scaled value is multiplied by SetNumberMultiplier and cast to int, which
                // truncates toward zero: at 1.5, BodyFighter's 35 becomes 52 (52.5 truncated).
                // Damage, durability, splash, gold cost and inventory size lie outside this block
                // and never change with the set.
                equip.Effects.ArmorClass = (int)(equip.Effects.ArmorClass*equip.SetNumberMultiplier);
                // Multiplied for every type, though only Shield cases write BlockPct; a zero stays
                // zero. At 1.5, Shield05's 14 becomes 21.
                equip.Effects.BlockPct = (int)(equip.Effects.BlockPct*equip.SetNumberMultiplier);
                // At 1.3, BootsRanger's 20 becomes 26, and BootsChainmail's 5 becomes 6 (6.5
                // truncated).
                equip.Effects.MoveSpeedPct = (int)(equip.Effects.MoveSpeedPct*equip.SetNumberMultiplier);
                // Str requirements grow by the same factor as armor: LowerLeather's 49 at 1.5
                // becomes 73 (73.5 truncated).
                equip.RequiredStats.Str = (int)(equip.RequiredStats.Str*equip.SetNumberMultiplier);
                // Dex is scaled for every type, including cases that write no Dex, where the entry
                // value is what gets multiplied. At 1.5, BodyRogue's 29 becomes 43.
                equip.RequiredStats.Dex = (int)(equip.RequiredStats.Dex*equip.SetNumberMultiplier);
                // The Int gates of Magic pieces scale here: BootsMage's 60 at 1.25 becomes 75.
                equip.RequiredStats.Int = (int)(equip.RequiredStats.Int*equip.SetNumberMultiplier);
                // No case in this switch writes Con, so the scaled result depends only on the Con
                // the caller supplied; a zero stays zero.
                equip.RequiredStats.Con = (int)(equip.RequiredStats.Con*equip.SetNumberMultiplier);
            }
        }
    }
}
