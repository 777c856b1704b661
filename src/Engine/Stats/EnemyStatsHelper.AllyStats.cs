/*
 * Fills in an ally's combat, sound and AI values from its ally type and character level. A single
 * static method creates a new weapon card and a new armor card, and gives the ally a new spell
 * list and new per-attack lookup dictionaries. One switch branch per type then writes fixed
 * numbers and level-scaled numbers into the ally and into both cards. Most scaled values take the
 * form base + step × (CharLevel − 1), so level 1 yields the base and each further level adds one
 * step, rounded to an int. After the switch, the weapon's animation length is tied to the cooldown
 * the branch chose, and only then are both cards placed into the ally's weapon and body slots.
 */
using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Cards;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public partial class EnemyStatsHelper
    {
        /// <summary>
        /// Rebuilds the ally's stats from its AllyType and CharLevel as they are at the time of the
        /// call. Both ally and its EquipmentSlots are dereferenced, so neither may be null. Fields
        /// a branch does not write keep whatever values the ally already had. This covers hire
        /// costs on the baron, templar and demon types, ratings on every type but six, and
        /// BloodColor on all but the fire demon. A type with no matching case keeps all its scalar
        /// fields but still gets empty collections and two default cards.
        /// </summary>
        public static void InitAllyStats(Ally ally)
        {
            // Read once for the switch. Every branch reads ally.CharLevel directly, so the level
            // has to be set before this method runs for the scaled values to match it.
            var allyType = ally.AllyType;

            // Both cards are new objects on every call, so values written by an earlier call are
            // not reused. The branches only fill them in, and the ally gets them through the two
            // Set calls at the end.
            var enemyWeapon = new GameCardEquipment(XQConsts.EquipCardTypes.EnemyWeapon);
            var enemyArmor = new GameCardEquipment(XQConsts.EquipCardTypes.EnemyArmor);

            // These collections are replaced rather than cleared, so a second call for the same
            // ally starts empty. That keeps the Dictionary.Add calls in the branches from throwing
            // ArgumentException on a repeated key such as "Attack1".
            ally.Spells = new List<GameCardSpell>();
            ally.TargetLengths = new Dictionary<string, float>();
            // No branch adds to TrailDirections, so it is always empty when this method returns.
            ally.TrailDirections = new Dictionary<string, string>();
            ally.SfxTypes = new Dictionary<string, string>();

            // There is no default case, so an unlisted type skips every per-type write. The
            // weapon's AnimationLength then copies whatever AttackCooldown the ally already held.
            switch (allyType)
            {
                // The knight is the only branch that sets both hire costs to zero explicitly, and
                // it sets no ratings.
                case XQConsts.AllyTypes.default_knight:
                    {
                        //knight
                        ally.MoveSpeed = 6.5f;
                        // Block grows by about one point every ten levels: level 1 gives 3, level
                        // 11 gives 4 and level 21 gives 5. Convert.ToInt32 rounds to the nearest
                        // integer, with exact halves going to the even one, rather than
                        // truncating.
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        // The crit affix is added at every level, even when it rounds to 0. Level
                        // 1 gives 0, level 10 gives 0.9 → 1 and level 20 gives 1.9 → 2. The same
                        // formula appears in every branch except the two demons.
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1))
                        });
                        // The chained assignment gives the weapon one fixed damage value with no
                        // min–max spread. At level 1 it is 10, at level 3 it is 10 + 2.5 × 2 = 15,
                        // and at level 5 it is 20.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(10f + 2.5f * (ally.CharLevel - 1));
                        // This cooldown is also copied into the weapon's AnimationLength after the
                        // switch, so changing it changes both values.
                        ally.AttackCooldown = 1.08f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.5f * (ally.CharLevel - 1));
                        // At level 10 the knight's health is 160 + 6 × 9 = 214.
                        ally.HPMax = Convert.ToInt32(160f + 6f * (ally.CharLevel - 1));
                        ally.MPMax = 0;
                        // Every branch uses the same 10 × CharLevel, so a level 7 ally is worth 70
                        // whatever its type.
                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 0;
                        ally.HireArcanesCost = 0;

                        // Each attack is registered twice, as AttackN and AttackRangeN, with the
                        // same value. In every branch the number of distinct N values matches
                        // AvailableAttacksCount.
                        ally.TargetLengths.Add("Attack1", 0.85f);
                        ally.TargetLengths.Add("AttackRange1", 0.85f);

                        // Sound keys mirror the TargetLengths keys one for one, so both
                        // dictionaries always hold the same key set.
                        ally.SfxTypes.Add("Attack1", "Short3");
                        ally.SfxTypes.Add("AttackRange1", "Short3");

                        // This matches the single Attack1 key added above. The same agreement
                        // holds in every branch.
                        ally.AvailableAttacksCount = 1;
                        ally.SfxDeathName = "ally-male-dead";
                        ally.SfxHurtName = "ally-male-hurt";
                        ally.SfxSteps = "x";

                        ally.AiFallbackChances = 2;
                        ally.AiFallbackAggressive = 3;

                        break;
                    }

                // The barbarian has two attacks and the lowest nonzero hire cost of any type, at
                // 25000 gold and 2 arcanes.
                case XQConsts.AllyTypes.barbarian1:
                    {
                        //barbarian1
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 13, and level 11 gives 13 + 3 × 10 = 43.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(13f + 3f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.2f;
                        // Armor class scales more slowly than damage. Level 11 gives 15 + 1.2 × 10
                        // = 27.
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(15f + 1.2f * (ally.CharLevel - 1));
                        ally.HPMax = Convert.ToInt32(190f + 6f * (ally.CharLevel - 1));
                        ally.MPMax = 0;
                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 25000;
                        ally.HireArcanesCost = 2;

                        ally.TargetLengths.Add("Attack1", 0.95f);
                        ally.TargetLengths.Add("AttackRange1", 0.95f);
                        ally.TargetLengths.Add("Attack2", 1f);
                        ally.TargetLengths.Add("AttackRange2", 1f);

                        ally.SfxTypes.Add("Attack1", "Med1");
                        ally.SfxTypes.Add("AttackRange1", "Med1");
                        ally.SfxTypes.Add("Attack2", "Med3");
                        ally.SfxTypes.Add("AttackRange2", "Med3");

                        ally.AvailableAttacksCount = 2;
                        ally.SfxDeathName = "barbarian-brog-dead";
                        ally.SfxHurtName = "barbarian-brog-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 2;
                        ally.AiFallbackAggressive = 3;

                        // Ratings are written only in the barbarian, wizard, paladin, thief,
                        // shaman and dwarf branches. Every other type keeps its existing ratings.
                        ally.RatingOffense = 5;
                        ally.RatingDefense = 4;
                        ally.RatingSupport = 1;

                        break;
                    }

                // The wizard is one of three ranged types, together with the shaman and the fire
                // demon. It is also one of three types that get a spell card.
                case XQConsts.AllyTypes.wizard1:
                    {
                        //wizard
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 15, and level 6 gives 15 + 4 × 5 = 35.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(15f + 4f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.5f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.1f * (ally.CharLevel - 1));

                        // The wizard and the shaman share the lowest base health among the
                        // hireable types: 130 at level 1 and 170 at level 11.
                        ally.HPMax = Convert.ToInt32(130f + 4f * (ally.CharLevel - 1));
                        // MPMax is a flat 100 at every level for the wizard, paladin and shaman,
                        // the three types that receive spells. Every other branch sets it to 0.
                        ally.MPMax = Convert.ToInt32(100);

                        // Only the three ranged branches set IsRanged and RangedStats. The melee
                        // branches leave both at whatever the new weapon card starts with.
                        enemyWeapon.IsRanged = true;
                        // The wizard and the shaman use a range of 8, and the fire demon uses 7.
                        enemyWeapon.RangedStats.RangeSize = 8f;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpeed = 1;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                        // The offset is a Unity Vector3. The shaman uses (0, 0.1, 0) and the fire
                        // demon uses all zeros, so the wizard is the only type with nonzero x and
                        // z.
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0.6f, 0.1f, 1f);

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 45000;
                        ally.HireArcanesCost = 7;

                        ally.TargetLengths.Add("Attack1", 0.9f);
                        ally.TargetLengths.Add("AttackRange1", 0.9f);

                        ally.SfxTypes.Add("Attack1", "NA");
                        ally.SfxTypes.Add("AttackRange1", "NA");

                        ally.AvailableAttacksCount = 1;
                        ally.SfxDeathName = "ally-wizard-dead";
                        ally.SfxHurtName = "ally-general-male-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 3;
                        ally.AiFallbackAggressive = 3;
                        ally.RatingOffense = 6;
                        ally.RatingDefense = 1;
                        ally.RatingSupport = 4;

                        // The spell card is built from EnemySpellStats and given the CharLevel
                        // value at the time of this call. The wizard passes a named string and 1.4
                        // in two argument positions where the paladin and shaman pass string.Empty
                        // and 0.
                        ally.Spells.Add(new GameCardSpell(new EnemySpellStats(
                            XQConsts.SpellCardTypes.AllyFirePillar,
                            ally.CharLevel,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            "AllyWizardSpell",
                            0f,
                            50,
                            0,
                            1.4f
                            )));
                        break;
                    }

                // The paladin has three attacks, the lowest base damage of any type (8), the
                // highest support rating (8) and the highest hire cost (125000 gold, 15 arcanes).
                case XQConsts.AllyTypes.paladin1:
                    {
                        //paladin
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 8, and level 11 gives 8 + 2.4 × 10 = 32.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(8f + 2.4f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.32f;
                        // Level 1 gives 25, and level 11 gives 25 + 1.4 × 10 = 39.
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(25f + 1.4f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(150f + 5f * (ally.CharLevel - 1));
                        ally.MPMax = Convert.ToInt32(100);

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 125000;
                        ally.HireArcanesCost = 15;

                        // All three paladin attacks share the same 1.05 value, which is registered
                        // under six keys.
                        ally.TargetLengths.Add("Attack1", 1.05f);
                        ally.TargetLengths.Add("AttackRange1", 1.05f);
                        ally.TargetLengths.Add("Attack2", 1.05f);
                        ally.TargetLengths.Add("AttackRange2", 1.05f);
                        ally.TargetLengths.Add("Attack3", 1.05f);
                        ally.TargetLengths.Add("AttackRange3", 1.05f);

                        ally.SfxTypes.Add("Attack1", "AllyPaladinAttack1");
                        ally.SfxTypes.Add("AttackRange1", "AllyPaladinAttack1");
                        ally.SfxTypes.Add("Attack2", "AllyPaladinAttack2");
                        ally.SfxTypes.Add("AttackRange2", "AllyPaladinAttack2");
                        ally.SfxTypes.Add("Attack3", "AllyPaladinAttack3");
                        ally.SfxTypes.Add("AttackRange3", "AllyPaladinAttack3");

                        ally.AvailableAttacksCount = 3;
                        ally.SfxDeathName = "ally-paladin-dead";
                        ally.SfxHurtName = "ally-general-female-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 1;
                        ally.AiFallbackAggressive = 3;

                        ally.RatingOffense = 2;
                        ally.RatingDefense = 6;
                        ally.RatingSupport = 8;

                        // This is the same constructor call as the wizard's, but with AllyHealing
                        // and 80 in the position where the wizard and shaman pass 50.
                        ally.Spells.Add(new GameCardSpell(new EnemySpellStats(
                            XQConsts.SpellCardTypes.AllyHealing,
                            ally.CharLevel,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            string.Empty,
                            0f,
                            80,
                            0,
                            0f)));

                        break;
                    }

                // The thief has the highest offense rating (8) and the highest base damage (16) of
                // all types.
                case XQConsts.AllyTypes.thief1:
                    {
                        //thief
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 16, and level 6 gives 16 + 3.6 × 5 = 34.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(16f + 3.6f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.32f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.2f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(140f + 5f * (ally.CharLevel - 1));
                        ally.MPMax = 0;

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 105000;
                        ally.HireArcanesCost = 12;

                        ally.TargetLengths.Add("Attack1", 1.05f);
                        ally.TargetLengths.Add("AttackRange1", 1.05f);
                        ally.TargetLengths.Add("Attack2", 1.05f);
                        ally.TargetLengths.Add("AttackRange2", 1.05f);

                        ally.SfxTypes.Add("Attack1", "AllyThiefAttack1");
                        ally.SfxTypes.Add("AttackRange1", "AllyThiefAttack1");
                        ally.SfxTypes.Add("Attack2", "AllyThiefAttack2");
                        ally.SfxTypes.Add("AttackRange2", "AllyThiefAttack2");

                        ally.AvailableAttacksCount = 2;
                        ally.SfxDeathName = "ally-thief-dead";
                        ally.SfxHurtName = "ally-general-male-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 2;
                        ally.AiFallbackAggressive = 3;

                        ally.RatingOffense = 8;
                        ally.RatingDefense = 4;
                        ally.RatingSupport = 2;

                        break;
                    }

                // The shaman repeats the wizard's ranged setup with different projectile names and
                // a spell card of type AllyShadowPillar.
                case XQConsts.AllyTypes.shaman1:
                    {
                        //shaman
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 14, and level 11 gives 14 + 3.5 × 10 = 49.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(14f + 3.5f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.44f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.1f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(130f + 4f * (ally.CharLevel - 1));
                        ally.MPMax = Convert.ToInt32(100);

                        enemyWeapon.IsRanged = true;
                        enemyWeapon.RangedStats.RangeSize = 8f;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileDarkWorm";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileExplosion = "DarkWormExplosion";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpeed = 1;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0, 0.1f, 0);

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 70000;
                        ally.HireArcanesCost = 8;

                        ally.TargetLengths.Add("Attack1", 1.15f);
                        ally.TargetLengths.Add("AttackRange1", 1.15f);

                        ally.SfxTypes.Add("Attack1", "NA");
                        ally.SfxTypes.Add("AttackRange1", "NA");

                        ally.AvailableAttacksCount = 1;
                        ally.SfxDeathName = "ally-shaman-dead";
                        ally.SfxHurtName = "ally-general-female-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 3;
                        ally.AiFallbackAggressive = 3;

                        ally.RatingOffense = 5;
                        ally.RatingDefense = 1;
                        ally.RatingSupport = 6;

                        // The argument list matches the paladin's call except for the spell type
                        // and the 50 in place of 80.
                        ally.Spells.Add(new GameCardSpell(new EnemySpellStats(
                            XQConsts.SpellCardTypes.AllyShadowPillar,
                            ally.CharLevel,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            string.Empty,
                            0f,
                            0f,
                            string.Empty,
                            string.Empty,
                            0f,
                            50,
                            0,
                            0f)));
                        break;
                    }

                // Among the types that set hire costs, the dwarf has the highest base armor class
                // (30), the highest base health (200) and the slowest cooldown (1.56).
                case XQConsts.AllyTypes.dwarf1:
                    {
                        //dwarf
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 12, and level 11 gives 12 + 3.3 × 10 = 45.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(12f + 3.3f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.56f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(30f + 1.5f * (ally.CharLevel - 1));

                        // Level 1 gives 200, and level 11 gives 200 + 7 × 10 = 270.
                        ally.HPMax = Convert.ToInt32(200f + 7f * (ally.CharLevel - 1));
                        ally.MPMax = 0;

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.HireGoldCost = 95000;
                        ally.HireArcanesCost = 10;

                        ally.TargetLengths.Add("Attack1", 1.2f);
                        ally.TargetLengths.Add("AttackRange1", 1.2f);
                        ally.TargetLengths.Add("Attack2", 1.1f);
                        ally.TargetLengths.Add("AttackRange2", 1.1f);

                        ally.SfxTypes.Add("Attack1", "AllyDwarfAttack1");
                        ally.SfxTypes.Add("AttackRange1", "AllyDwarfAttack1");
                        ally.SfxTypes.Add("Attack2", "AllyDwarfAttack2");
                        ally.SfxTypes.Add("AttackRange2", "AllyDwarfAttack2");

                        ally.AvailableAttacksCount = 2;
                        ally.SfxDeathName = "ally-dwarf-dead";
                        ally.SfxHurtName = "ally-general-male-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 1;
                        ally.AiFallbackAggressive = 3;

                        ally.RatingOffense = 4;
                        ally.RatingDefense = 8;
                        ally.RatingSupport = 1;

                        break;
                    }

                // No hire costs or ratings are written here. This branch has the highest base
                // health of any type, at 400.
                case XQConsts.AllyTypes.baron_daughter:
                    {
                        //ally:
                        ally.MoveSpeed = 6.5f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(14f + 3f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.26f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.4f * (ally.CharLevel - 1));

                        // Level 1 gives 400, and level 11 gives 400 + 8 × 10 = 480.
                        ally.HPMax = Convert.ToInt32(400f + 8f * (ally.CharLevel - 1));

                        ally.MPMax = 0;

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.TargetLengths.Add("Attack1", 0.95f);
                        ally.TargetLengths.Add("AttackRange1", 0.95f);
                        ally.TargetLengths.Add("Attack2", 1f);
                        ally.TargetLengths.Add("AttackRange2", 1f);
                        ally.TargetLengths.Add("Attack3", 1f);
                        ally.TargetLengths.Add("AttackRange3", 1f);

                        ally.SfxTypes.Add("Attack1", "BaronDaughterAttack1");
                        ally.SfxTypes.Add("AttackRange1", "BaronDaughterAttack1");
                        ally.SfxTypes.Add("Attack2", "BaronDaughterAttack2");
                        ally.SfxTypes.Add("AttackRange2", "BaronDaughterAttack2");
                        ally.SfxTypes.Add("Attack3", "BaronDaughterAttack3");
                        ally.SfxTypes.Add("AttackRange3", "BaronDaughterAttack3");

                        ally.AvailableAttacksCount = 3;
                        ally.SfxDeathName = "baron-daughter-dead";
                        ally.SfxHurtName = "baron-daughter-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 2;
                        ally.AiFallbackAggressive = 3;

                        break;
                    }

                // The baron soldier and the templar move at 6.3, slightly slower than the 6.5 used
                // by the first eight types.
                case XQConsts.AllyTypes.baron_soldier:
                    {
                        //ally:
                        ally.MoveSpeed = 6.3f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 10, and level 11 gives 10 + 2.6 × 10 = 36.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(10f + 2.6f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.32f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(10f + 1.4f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(150f + 6f * (ally.CharLevel - 1));

                        ally.MPMax = 0;

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.TargetLengths.Add("Attack1", 1f);
                        ally.TargetLengths.Add("AttackRange1", 1f);
                        ally.TargetLengths.Add("Attack2", 1f);
                        ally.TargetLengths.Add("AttackRange2", 1f);
                        ally.TargetLengths.Add("Attack3", 1f);
                        ally.TargetLengths.Add("AttackRange3", 1f);

                        ally.SfxTypes.Add("Attack1", "AllyGeneralMaleAttack1");
                        ally.SfxTypes.Add("AttackRange1", "AllyGeneralMaleAttack1");
                        ally.SfxTypes.Add("Attack2", "AllyGeneralMaleAttack2");
                        ally.SfxTypes.Add("AttackRange2", "AllyGeneralMaleAttack2");
                        ally.SfxTypes.Add("Attack3", "AllyGeneralMaleAttack3");
                        ally.SfxTypes.Add("AttackRange3", "AllyGeneralMaleAttack3");

                        ally.AvailableAttacksCount = 3;
                        ally.SfxDeathName = "ally-general-male-dead";
                        ally.SfxHurtName = "ally-general-male-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 1;
                        // This is the only branch with an AiFallbackAggressive of 2. The two
                        // demons use 1 and every other type uses 3.
                        ally.AiFallbackAggressive = 2;

                        break;
                    }

                // The templar registers 1.0 for its first attack and 0.8 for its second and third.
                case XQConsts.AllyTypes.templar1:
                    {
                        //ally:
                        ally.MoveSpeed = 6.3f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(3 + 0.1f * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0.1f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 15, and level 11 gives 15 + 2.9 × 10 = 44.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(15f + 2.9f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.32f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(20f + 1.3f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(250f + 6f * (ally.CharLevel - 1));

                        ally.MPMax = 0;

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.TargetLengths.Add("Attack1", 1f);
                        ally.TargetLengths.Add("AttackRange1", 1f);
                        ally.TargetLengths.Add("Attack2", 0.8f);
                        ally.TargetLengths.Add("AttackRange2", 0.8f);
                        ally.TargetLengths.Add("Attack3", 0.8f);
                        ally.TargetLengths.Add("AttackRange3", 0.8f);

                        ally.SfxTypes.Add("Attack1", "AllyTemplarAttack1");
                        ally.SfxTypes.Add("AttackRange1", "AllyTemplarAttack1");
                        ally.SfxTypes.Add("Attack2", "AllyTemplarAttack2");
                        ally.SfxTypes.Add("AttackRange2", "AllyTemplarAttack2");
                        ally.SfxTypes.Add("Attack3", "AllyTemplarAttack3");
                        ally.SfxTypes.Add("AttackRange3", "AllyTemplarAttack3");

                        ally.AvailableAttacksCount = 3;
                        ally.SfxDeathName = "ally-general-male-dead";
                        ally.SfxHurtName = "ally-general-male-hurt";
                        ally.SfxSteps = "x";
                        ally.AiFallbackChances = 2;
                        ally.AiFallbackAggressive = 3;

                        break;
                    }

                // In both demon branches, block, crit and armor class are multiplied by zero, so
                // they stay 0 at every level. The crit affix is still added, with the value 0.
                case XQConsts.AllyTypes.evo_ice_demon:
                    {
                        //ally:
                        //evo_ice_demon
                        ally.MoveSpeed = 6f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(0 * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 15, and level 11 gives 15 + 2.4 × 10 = 39. The 1.68
                        // cooldown below is the slowest of any type.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(15f + 2.4f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.68f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(0f * (ally.CharLevel - 1));

                        ally.HPMax = Convert.ToInt32(150f + 5f * (ally.CharLevel - 1));
                        ally.MPMax = 0;
                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.TargetLengths.Add("Attack1", 1f);
                        ally.TargetLengths.Add("AttackRange1", 1f);

                        ally.SfxTypes.Add("Attack1", "NA");
                        ally.SfxTypes.Add("AttackRange1", "NA");

                        ally.AvailableAttacksCount = 1;
                        ally.SfxDeathName = "TODO";
                        ally.SfxHurtName = "TODO";
                        ally.SfxSteps = string.Empty;
                        // Only the two demon types set AiFallbackChances to 0. Every other type
                        // uses 1 to 3.
                        ally.AiFallbackChances = 0;
                        ally.AiFallbackAggressive = 1;
                        break;
                    }

                // The fire demon has the slowest movement (2) and the lowest base health (75) of
                // all types, and attacks at range 7.
                case XQConsts.AllyTypes.evo_fire_demon:
                    {
                        //ally:
                        //evo_fire_demon
                        ally.MoveSpeed = 2f;
                        enemyArmor.Effects.BlockPct = Convert.ToInt32(0 * (ally.CharLevel - 1));
                        enemyWeapon.Suffixes.Add(new EquipmentAffix
                        {
                            Type = XQConsts.EquipmentAffixesTypes.crit_pct,
                            Value = Convert.ToInt32(0f * (ally.CharLevel - 1)),
                        });
                        // Level 1 gives 10, and level 11 gives 10 + 2.6 × 10 = 36.
                        enemyWeapon.Effects.DamageMin = enemyWeapon.Effects.DamageMax = Convert.ToInt32(10f + 2.6f * (ally.CharLevel - 1));
                        ally.AttackCooldown = 1.32f;
                        enemyArmor.Effects.ArmorClass = Convert.ToInt32(0f * (ally.CharLevel - 1));

                        // Level 1 gives 75, and level 11 gives 75 + 4 × 10 = 115.
                        ally.HPMax = Convert.ToInt32(75f + 4f * (ally.CharLevel - 1));
                        ally.MPMax = 0;

                        enemyWeapon.IsRanged = true;
                        enemyWeapon.RangedStats.RangeSize = 7f;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileType = "ProjectileFireSmall";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileExplosion = "FireSmallExplosion";
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpeed = 1;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileLifetime = 2.5f;
                        enemyWeapon.RangedStats.ProjectileStats.ProjectileSpawnOffset = new Vector3(0, 0, 0);

                        ally.XPPerKill = Convert.ToInt32(10f * ally.CharLevel);

                        ally.TargetLengths.Add("Attack1", 1f);
                        ally.TargetLengths.Add("AttackRange1", 1f);

                        ally.SfxTypes.Add("Attack1", "NA");
                        ally.SfxTypes.Add("AttackRange1", "NA");

                        ally.AvailableAttacksCount = 1;
                        ally.SfxDeathName = "TODO";
                        ally.SfxHurtName = "TODO";
                        ally.SfxSteps = string.Empty;

                        // This is the only branch that writes BloodColor. Every other type keeps
                        // the value it already had.
                        ally.BloodColor = XQConsts.BloodColors.DarkBlue;
                        ally.AiFallbackChances = 0;
                        ally.AiFallbackAggressive = 1;
                        break;
                    }
            }

            // This has to run after the switch, because AttackCooldown is set only inside the
            // branches. Placed earlier, it would copy the ally's previous cooldown. For example, a
            // knight ends with an animation length of 1.08 and a dwarf with 1.56.
            enemyWeapon.AnimationLength = ally.AttackCooldown;
            
            // The cards go into the slots only after every branch write is done, so the ally
            // receives fully filled cards. Both are installed even when no case matched.
            ally.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponPrimary, enemyWeapon);
            ally.EquipmentSlots.Set(XQConsts.EquipSlots.Body, enemyArmor);
        }
    }
}
