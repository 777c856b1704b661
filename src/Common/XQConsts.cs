/*
 * Holds the game's shared constants: an auto mode time scale, the enums that name characters,
 * enemies, allies, equipment, spells, items, quests, saves and menu results, a set of blood
 * colours, the sight and target offsets, and a plain record of a completed task's rewards. Only
 * data is declared here, and other code reads it. Some enums are also used as text:
 * EnemyController builds cache keys from enemy and ally type names and looks up clips by the
 * variant name.
 */
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Common
{
    // Game-wide constants. Enum values saved as numbers keep this order: new values go at the end.
    public static class XQConsts
    {
        /// <summary>
        /// The name marks this as a time scale. At a scale of 2, each real second covers two
        /// seconds of game time.
        /// </summary>
        public const float AUTOMODE_TIME_SCALE = 2f;

        public enum CharTypes { Hero, Ally, Enemy }

        public enum CharStatuses { Normal, Dead }

        /// <summary>
        /// none is first, so its number is 0, the default of an unset field. EnemyController's
        /// CacheKey is "Enemy_" plus this name, so renaming a value changes the key its kind shares
        /// animation clips under.
        /// </summary>
        public enum EnemiesTypes
        {
            none, spider, goblin, troll_giant, zombie, zombie_leader, spider1_giant, spider2_arachnid, spider3_mutant,
            spider4_alien, orc, ogre, fat_ogre, hellrot, demon_dark, skeleton, wraith, ghoul, ratkin, ratkin_leader,
            poison_trap, poison_claw, pangolin, insect, parazite_slider, parazite_spider, parazite_soldier,
            parazite_slug, parazite_fat, parazite_hunter, parazite_juggernaut, demon_dog, rain_soldier, rain_mage,
            rain_leader_warrior, rain_leader_giant, white_ghost, troll, lizard, lizard_leader, cyclop, cyclop_leader,
            beasts, pighead, centaur, merc_knight, merc_fallen_angel, merc_evil_priest, merc_golem1, merc_golem2,
            merc_golem3, merc_golem4, boss_arachnya, boss_axemaster, boss_destroyer, boss_fire_demon, boss_reptil,
            boss_dragon, boss_leviathan, boss_demongod, boss_twinsdemon
        }

        /// <summary>
        /// EnemyController passes the variant's name as text to
        /// AnimationHelper.SetupAnimationClips, so the spelling matters as well as the order.
        /// </summary>
        public enum EnemiesVariants { warrior, archer, wizard, regular, strong, fat }

        /// <summary>
        /// EnemyController.SightDistance reads the grade. A boss or miniboss notices foes at 18, a
        /// leader at 14 and a regular at 11.
        /// </summary>
        public enum EnemiesGrades { regular, leader, miniboss, boss }

        /// <summary>
        /// AllyController's CacheKey is "Ally_" plus this name, so a renamed value also changes the
        /// key.
        /// </summary>
        public enum AllyTypes
        {
            default_knight, barbarian1, wizard1, paladin1, thief1, shaman1, dwarf1, baron_daughter, baron_soldier,
            templar1, evo_ice_demon, evo_fire_demon
        }

        /// <summary>
        /// EnemyWeapon and EnemyArmor take numbers 0 and 1. Each weapon family then runs 01 to 15,
        /// except the one-handed staves and the shields, which stop at 10, so the families do not
        /// all have the same size.
        /// </summary>
        public enum EquipCardTypes
        {
            EnemyWeapon, EnemyArmor,
            Axe01, Axe02, Axe03, Axe04, Axe05, Axe06, Axe07, Axe08, Axe09, Axe10, Axe11, Axe12, Axe13, Axe14, Axe15,
            AxeTH01, AxeTH02, AxeTH03, AxeTH04, AxeTH05, AxeTH06, AxeTH07, AxeTH08, AxeTH09, AxeTH10, AxeTH11, AxeTH12, AxeTH13, AxeTH14, AxeTH15,
            Mace01, Mace02, Mace03, Mace04, Mace05, Mace06, Mace07, Mace08, Mace09, Mace10, Mace11, Mace12, Mace13, Mace14, Mace15,
            MaceTH01, MaceTH02, MaceTH03, MaceTH04, MaceTH05, MaceTH06, MaceTH07, MaceTH08, MaceTH09, MaceTH10, MaceTH11, MaceTH12, MaceTH13, MaceTH14, MaceTH15,
            Sword01, Sword02, Sword03, Sword04, Sword05, Sword06, Sword07, Sword08, Sword09, Sword10, Sword11, Sword12, Sword13, Sword14, Sword15,
            SwordTH01, SwordTH02, SwordTH03, SwordTH04, SwordTH05, SwordTH06, SwordTH07, SwordTH08, SwordTH09, SwordTH10, SwordTH11, SwordTH12, SwordTH13, SwordTH14, SwordTH15,
            Staff01, Staff02, Staff03, Staff04, Staff05, Staff06, Staff07, Staff08, Staff09, Staff10,
            StaffTH01, StaffTH02, StaffTH03, StaffTH04, StaffTH05, StaffTH06, StaffTH07, StaffTH08, StaffTH09, StaffTH10, StaffTH11, StaffTH12, StaffTH13, StaffTH14, StaffTH15,
            Bow01, Bow02, Bow03, Bow04, Bow05, Bow06, Bow07, Bow08, Bow09, Bow10, Bow11, Bow12, Bow13, Bow14, Bow15,
            Shield01, Shield02, Shield03, Shield04, Shield05, Shield06, Shield07, Shield08, Shield09, Shield10,
            BodyPoor1, BodyFighter, BodyChainmail, BodyWolfArmor, BodyHighElf, BodyDarkElf, BodyWanderer, BodyRogue, BodyRanger, BodyLeather, BodyPeasant, BodyCleric, BodyMage,
            LowerPoor1, LowerFighter, LowerChainmail, LowerWolfArmor, LowerHighElf, LowerDarkElf, LowerWanderer, LowerRogue, LowerRanger, LowerLeather, LowerPeasant,
            HeadFighter, HeadChainmail, HeadWolfArmor, HeadHighElf, HeadDarkElf, HeadWanderer, HeadRogue, HeadRanger, HeadLeather, HeadPeasant, HeadCleric, HeadMage,
            GlovesFighter, GlovesChainmail, GlovesWolfArmor, GlovesHighElf, GlovesDarkElf, GlovesWanderer, GlovesRogue, GlovesRanger, GlovesLeather, GlovesPeasant, GlovesCleric, GlovesMage,
            BootsPoor1, BootsFighter, BootsChainmail, BootsWolfArmor, BootsHighElf, BootsDarkElf, BootsWanderer, BootsRogue, BootsRanger, BootsLeather, BootsPeasant, BootsCleric, BootsMage,
            Belt1, Belt2, Belt3, Belt4, Belt5, Belt6,
            Accessory1, Accessory2, Accessory3, Accessory4, Accessory5, Accessory6, Accessory7, Accessory8, Accessory9,
            Accessory10, Accessory11, Accessory12, Accessory13, Accessory14, Accessory15, Accessory16, Accessory17, Accessory18
        }

        /// <summary>
        /// Categories and slots line up by number only from Body (2) on. At 1, category Shield
        /// meets slot WeaponSecondary.
        /// </summary>
        public enum EquipCategories { Weapon, Shield, Body, Lower, Head, Gloves, Boots, Belt, Accessories }

        /// <summary>
        /// None is 0. The TH names match the two-handed families in EquipCardTypes, while Heavy,
        /// Light and Magic have no weapon family there.
        /// </summary>
        public enum EquipSubCategories { None, Sword, Axe, Mace, SwordTH, AxeTH, MaceTH, Staff, StaffTH, Bow, Heavy, Light, Magic }

        /// <summary>
        /// Weapon is split into a primary and a secondary slot and there is no Shield slot. Casting
        /// a category number to a slot therefore changes its meaning for values 0 and 1.
        /// </summary>
        public enum EquipSlots { WeaponPrimary, WeaponSecondary, Body, Lower, Head, Gloves, Boots, Belt, Accessories }

        /// <summary>
        /// The letter prefixes make a text sort of the names give the same order as their numbers,
        /// 0 for A_Common up to 5 for F_Unique.
        /// </summary>
        public enum EquipRarities { A_Common, B_Uncommon, C_Rare, D_Heroic, E_Legendary, F_Unique }

        public enum EquipmentAffixesTypes
        {
            indistruct, lifeV, manaV, strengthV, dexV, intV, conV, stun_pct, dodge_pct, crit_pct, splash_pct,
            luck_pct, gold_pct, durability_pct, liferegen_pct, manaregen_pct, redmagic_cooldown_pct, movspeed_pct,
            armor_pct, dmg_pct, dmgV_pct, firedmgV_pct, icedmgV_pct, lightdmgV_pct, poisondmgV_pct, atkspeed_pct,
            lifeleech, manaleech
        }

        /// <summary>
        /// EnemyStdCharge, number 16, is the one value EnemyController checks to turn a cast into a
        /// rush at the foe.
        /// </summary>
        public enum SpellCardTypes
        {
            ChargedHit, Berserker, BladeGuard, Stomp, SwordMaster,
            Multishot, ExplodingArrows, FreezingArrows, ThunderArrows, CursedArrows,
            Fireball, Firestorm, GlowingBoulder, LightningStrike, ElectricTornado,
            EnemyStdDamageAoE, EnemyStdCharge, EnemyStdSlowAoE, EnemyStdChargedHit, EnemyStdBreathAoE,
            EnemyStdCleaveAttack, EnemyStdSummonSpiders, EnemyStdSummonSkeletons, EnemyStdStompAoE,
            AllyFirePillar, AllyHealing, AllyShadowPillar
        }

        public enum SpellCategories { warrior, ranger, mage }

        /// <summary>
        /// AreaProjectileController makes an area follow its caster when the spell's main effect
        /// has target Self.
        /// </summary>
        public enum SpellCardTarget { Enemy, Ally, Self }

        public enum SpellSpecialEffects { None, Unstoppable }

        /// <summary>
        /// None is 0, so a field of this type that was never set means no item.
        /// </summary>
        public enum ItemCardTypes
        {
            None, PotionHP01, PotionHP02, PotionHP03, PotionHP04, PotionHP05,
            PotionMP01, PotionMP02, PotionMP03, PotionMP04, PotionMP05, ScrollOfTeleportation,
            QuestLever, QuestHorn, QuestMap, QuestRubyRing, QuestEmeraldNecklace, QuestSpellBook, QuestWayStonePiece, QuestWoodLog
        }

        public enum DropItemsSource { Enemy, Openable, Breakable }

        public enum QuestTypes { Primary, Side, Fight, Mercenary, HorseRiding, base_defense }

        public enum QuestTaskTypes { Normal, Counter, TimeLimit }

        public enum QuestTaskCompletionTypes { ObjectActivated, AreaCleared, BossKilled }

        public enum QuestMercenaryTypes { CollectItems, DefeatBoss }

        public enum TaskSpecials { None, TeleportDisabled }

        /// <summary>
        /// NewSlot is 0 and is therefore the default of an unset save type.
        /// </summary>
        public enum SlotSaveTypes
        {
            NewSlot, GameCheckpoint, TaskCompleted, PrimaryQuestCompleted, SideQuestCompleted, SideQuestAbandoned,
            ActCompleted, QuestRestarted, Teleport, TeleportManual, TeleportToCustomPosition
        }

        public enum ManagementModes { None, Hero, HireAllies, Shop, Identify, Sockets }

        /// <summary>
        /// These names repeat the last three ManagementModes values, but with other numbers: Shop
        /// is 3 there and 1 here. A cast between the two enums by number does not keep the meaning.
        /// </summary>
        public enum GameMerchantResults { None, Shop, Identify, Sockets }

        /// <summary>
        /// StatsAndSkills is 3, the sum of Stats (1) and Skills (2), but each value is its own case
        /// and the enum is not declared as flags.
        /// </summary>
        public enum GameRespecResults { None, Stats, Skills, StatsAndSkills }

        /// <summary>
        /// All seven colours are fully opaque (alpha 1). The names tell which one is the default
        /// red.
        /// </summary>
        public static class BloodColors
        {
            public static readonly Color RedDefault = new Color(0.55f, 0f, 0f, 1f);
            public static readonly Color DarkGreen = new Color(0.1f, 0.35f, 0.1f, 1f);
            public static readonly Color MediumGreen = new Color(0.3f, 0.6f, 0.2f, 1f);
            public static readonly Color DarkPurple = new Color(0.3f, 0.05f, 0.35f, 1f);
            public static readonly Color DarkBlue = new Color(0.05f, 0.1f, 0.4f, 1f);
            public static readonly Color DarkGray = new Color(0.25f, 0.25f, 0.25f, 1f);
            public static readonly Color MediumGray = new Color(0.5f, 0.5f, 0.5f, 1f);
        }

        // Offsets from a character's pivot (its feet) used by the sight and targeting checks.
        public static class CharParams
        {
            /// <summary>
            /// EnemyController sends SightOffset as the point it looks from and TargetOffset as the
            /// point it looks at, both 1 unit above the feet. SightOffset is also its attack pivot.
            /// </summary>
            public static readonly Vector3 SightOffset = new Vector3(0f, 1f, 0f);
            public static readonly Vector3 TargetOffset = new Vector3(0f, 1f, 0f);
        }

        /// <summary>
        /// Plain record with no logic. XP amounts are long while gold and arcanes are int, and the
        /// act rewards are kept in fields separate from the task's own rewards.
        /// </summary>
        public class TaskCompletedResult
        {
            public string CompletedQuestId;
            public long RewardXP;
            public int RewardGold;
            public int RewardArcanes;
            public bool HasIncreasedHeroLevel;
            public bool IsPrimaryQuestCompleted;
            public bool IsSideQuestCompleted;
            public bool IsActCompleted;
            public bool IsGameCompleted;
            public int CompletedActNumber;
            public long ActRewardXP;
            public int ActRewardGold;
            public int ActRewardArcanes;
        }
    }
}
