/*
 * Holds the game's global state in static members and implements the operations that change it.
 * Initialize loads settings, the save-slot index, purchases and stats, then applies quality,
 * language and ads. After that, one current save slot (Slot) carries hero, ally, inventory and
 * quest progress, and most methods below read or write it directly, so a slot must first come from
 * CreateNewGameSlot or LoadSavedSlot. Quest flow runs through BeginPrimaryQuest,
 * BeginSideQuest/BeginMercenaryQuest and ActiveTaskCompleted, which advance tasks, grant rewards
 * and persist through SaveCurrentSlot. Shop, respec and auto-play helpers adjust gold, arcanes,
 * stats and equipment, and the nested Layers class precomputes physics layer indices and bitmasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Monetization;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Domain.User;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// Every member is static, so all callers in the process see and change the same state.
    /// </summary>
    public class XQContext
    {
        /// <summary>
        /// Layers identifiers, to use faster methods from Unity (with ints)
        /// </summary>
        public static class Layers
        {
            /// <summary>
            /// Layer indices resolved by name in the static constructor, which C# runs before the
            /// first access to any member of Layers, so callers never see them unset.
            /// </summary>
            public static int Hero;
            public static int Ally;
            public static int Npc;
            public static int Enemy;
            public static int Environment;
            public static int IgnoreRaycast;
            public static int Default;
            public static int Projectile;
            public static int Weapon;
            public static int EnemyWeapon;
            public static int Breakable;
            public static int Pickable;
            public static int BreakablesOpened;
            public static int EnvMenu;
            public static int DMMap;

            /// <summary>
            /// Single-group masks for checks against one kind of character; each holds just the bit
            /// of the matching index.
            /// </summary>
            public static LayerMask HeroMask;
            public static LayerMask EnemyMask;
            public static LayerMask AllyMask;
            public static LayerMask NpcMask;

            /// <summary>
            /// Hero-side masks: an Ignore mask lists layers to exclude and a Target mask lists
            /// layers to hit. The SpellEnemy pair aims at opponents (Enemy only) and the SpellAlly
            /// pair at friends (Ally only).
            /// </summary>
            public static LayerMask HeroVisibilyIgnoreMask;
            public static LayerMask HeroAttackIgnoreMask;
            public static LayerMask HeroAttackTargetMask;
            public static LayerMask HeroSpellEnemyIgnoreMask;
            public static LayerMask HeroSpellEnemyTargetMask;
            public static LayerMask HeroSpellAllyIgnoreMask;
            public static LayerMask HeroSpellAllyTargetMask;

            /// <summary>
            /// Enemy-side masks use the same scheme from the enemy's view: its opponents are Hero
            /// and Ally and its friends are Enemy. EnemyCollisionMask covers only Environment.
            /// </summary>
            public static LayerMask EnemyVisibilyIgnoreMask;
            public static LayerMask EnemyAttackIgnoreMask;
            public static LayerMask EnemyAttackTargetMask;
            public static LayerMask EnemySpellEnemyIgnoreMask;
            public static LayerMask EnemySpellEnemyTargetMask;
            public static LayerMask EnemySpellAllyIgnoreMask;
            public static LayerMask EnemySpellAllyTargetMask;
            public static LayerMask EnemyCollisionMask;

            /// <summary>
            /// Ally-side masks: opponents are Enemy, and the friendly spell target is the Hero
            /// layer rather than Ally.
            /// </summary>
            public static LayerMask AllyVisibilyIgnoreMask;
            public static LayerMask AllyAttackIgnoreMask;
            public static LayerMask AllyAttackTargetMask;
            public static LayerMask AllySpellEnemyIgnoreMask;
            public static LayerMask AllySpellEnemyTargetMask;
            public static LayerMask AllySpellAllyIgnoreMask;
            public static LayerMask AllySpellAllyTargetMask;

            public static LayerMask EnvironmentMask;

            /// <summary>
            /// Indices are resolved first because every mask below is built from them. NameToLayer
            /// returns -1 for a name missing from the project's layer settings.
            /// </summary>
            static Layers()
            {
                Hero = LayerMask.NameToLayer("Hero");
                Ally = LayerMask.NameToLayer("Ally");
                Npc = LayerMask.NameToLayer("NPC");
                Enemy = LayerMask.NameToLayer("Enemy");
                Environment = LayerMask.NameToLayer("Environment");
                IgnoreRaycast = LayerMask.NameToLayer("Ignore Raycast");
                Default = LayerMask.NameToLayer("Default");
                Projectile = LayerMask.NameToLayer("Projectile");
                Weapon = LayerMask.NameToLayer("Weapon");
                EnemyWeapon = LayerMask.NameToLayer("EnemyWeapon");
                Breakable = LayerMask.NameToLayer("Breakable");
                Pickable = LayerMask.NameToLayer("Pickable");
                BreakablesOpened = LayerMask.NameToLayer("BreakablesOpened");
                EnvMenu = LayerMask.NameToLayer("EnvMenu");
                DMMap = LayerMask.NameToLayer("DMMap");
              
                HeroVisibilyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Hero, Projectile, Ally, Npc);
                // Each attack ignore mask copies the visibility mask value held at this point.
                // LayerMask is a struct, so later assigning one field does not change the other.
                HeroAttackIgnoreMask = HeroVisibilyIgnoreMask;
                HeroAttackTargetMask = GetLayerMask(Enemy, Breakable);
                HeroSpellEnemyTargetMask = GetLayerMask(Enemy);
                HeroSpellEnemyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Hero, Ally, Npc);
                HeroSpellAllyTargetMask = GetLayerMask(Ally);
                HeroSpellAllyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Hero, Npc, Enemy);
                
                EnemyVisibilyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Enemy, Projectile);
                EnemyAttackIgnoreMask = EnemyVisibilyIgnoreMask;
                EnemyAttackTargetMask = GetLayerMask(Hero, Ally);
                EnemySpellEnemyTargetMask = GetLayerMask(Hero, Ally);
                EnemySpellEnemyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Enemy);
                EnemySpellAllyTargetMask = GetLayerMask(Enemy);
                EnemySpellAllyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Hero, Ally);
                EnemyCollisionMask = GetLayerMask(Environment);

                AllyVisibilyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Hero, Projectile, Ally, Npc);
                AllyAttackIgnoreMask = AllyVisibilyIgnoreMask;
                AllyAttackTargetMask = GetLayerMask(Enemy);
                AllySpellEnemyTargetMask = GetLayerMask(Enemy);
                AllySpellEnemyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Hero, Ally, Npc);
                AllySpellAllyTargetMask = GetLayerMask(Hero);
                AllySpellAllyIgnoreMask = GetLayerMask(Default, IgnoreRaycast, Projectile, Ally, Npc, Enemy);

                HeroMask = GetLayerMask(Hero);
                EnemyMask = GetLayerMask(Enemy);
                AllyMask = GetLayerMask(Ally);
                NpcMask = GetLayerMask(Npc);

                EnvironmentMask = GetLayerMask(Environment);
            }

            /// <summary>
            /// ORs one bit per layer index, so layers 8 and 9 give (1&lt;&lt;8)|(1&lt;&lt;9) = 768,
            /// and no arguments give 0, an empty mask. C# keeps only the low five bits of an int
            /// shift count, so an index of -1 sets bit 31.
            /// </summary>
            public static int GetLayerMask(params int[] layerNumbers)
            {
                int mask = 0;

                foreach (int item in layerNumbers)
                {
                    mask |= (1 << item);
                }

                return mask;
            }

            /// <summary>
            /// Same bit logic as GetLayerMask but starting from an existing mask. A layer already
            /// present leaves the mask as it was, e.g. AddToMask(768, 8) is still 768.
            /// </summary>
            public static int AddToMask(int mask, params int[] layerNumbers)
            {
                foreach (int item in layerNumbers)
                {
                    mask |= (1 << item);
                }

                return mask;
            }
        }


        /// <summary>
        /// Set only after LoadAll returns, so a load that throws leaves it false and the next
        /// Initialize call tries again.
        /// </summary>
        public static bool IsInitialized;
        /// <summary>
        /// Recomputed by CheckAdsEnabled; it becomes false once any remove-ads product is owned.
        /// </summary>
        public static bool IsAdsEnabled;
        /// <summary>
        /// Culture code used by the localized resources. InitLanguage copies it from
        /// Settings.AppLanguage before resetting the resource caches.
        /// </summary>
        public static string CurrentCulture;
        public static GameSettings Settings;
        public static HelpMessages HelpMsgs;
        public static GameStats Stats;
        public static string MusicFilePlaying;
        public static string TmpGameScene;
        public static string MovingFromLocationId;

        /// <summary>
        /// SaveCurrentSlot sets RequestShowProgressSaved after writing a slot.
        /// </summary>
        public static bool RequestShowProgressSaved;
        public static bool RequestActSelectionPromoVideo;
        public static bool RequestRestartQuestVideo;
        public static bool RequestStandardInterstitial;

        /// <summary>
        /// Slots is the index of all saved slots, and Slot is the one being played. Every
        /// Slot-based shortcut property below returns null while Slot is null.
        /// </summary>
        public static GameSlots Slots;
        public static SaveSlotStatus Slot;

        public static GamePurchasedItems PurchasedItems;

        public static StackList<string> ScenesStack = new StackList<string>();
        public static bool IsEscKeyConsumed = false;
        public static XQConsts.ManagementModes HeroManagementMode;
        public static XQConsts.ManagementModes ShopMode;
        public static QuestTaskStatus CutsceneDialogueTask;

        public static XQConsts.GameRespecResults HeroManagementRespec;
        public static XQConsts.TaskCompletedResult ActCompletedResult;

        /// <summary>
        /// Receives the SELL, PURCHASE and EQUIP entries and hero stats written by the auto-play
        /// helpers at the end of this class.
        /// </summary>
        public static AutoLogEngine AutoLog = new AutoLogEngine();

        public static int TestEnvCurrentSceneIdx;
        public static int RecordQuestIdx;

        /// <summary>
        /// Null-safe shortcut into Slot. The shortcut properties from here down to Teleport follow
        /// this pattern and return null before a slot exists.
        /// </summary>
        public static Hero Hero
        {
            get
            {
                return (Slot != null ? Slot.Hero : null);
            }
        }

        public static Ally Ally
        {
            get
            {
                return (Slot != null ? Slot.Ally : null);
            }
        }

        public static bool IsAllyAlive
        {
            get
            {
                // This needs an ally that exists and also reports IsPlaying. HasAlly below
                // only checks that an ally exists.
                return (Slot != null && Slot.Ally != null && Slot.Ally.IsPlaying);
            }
        }

        public static bool HasAlly
        {
            get
            {
                return (Slot != null && Slot.Ally != null);
            }
        }

        /// <summary>
        /// Returns the slot's own list reference, so adding or removing through it changes the
        /// inventory that gets saved.
        /// </summary>
        public static List<GameCardEquipment> Equipments
        {
            get
            {
                return (Slot != null ? Slot.Equipments : null);
            }
        }

        public static List<GameCardItem> Items
        {
            get
            {
                return (Slot != null ? Slot.Items : null);
            }
        }

        /// <summary>
        /// Pool of loose affixes: ExtractAffix adds to it and EnchantAffix takes from it.
        /// </summary>
        public static List<EquipmentAffix> Affixes
        {
            get
            {
                return (Slot != null ? Slot.Affixes : null);
            }
        }

        public static string LocationId
        {
            get
            {
                return (Slot != null ? Slot.LocationId : null);
            }
        }

        /// <summary>
        /// Set by BeginSideQuest or BeginMercenaryQuest to the primary quest to return to.
        /// BeginPrimaryQuest and SideQuestCompleted set it back to null.
        /// </summary>
        public static QuestStatus CurrentPrimaryQuest
        {
            get
            {
                return (Slot != null ? Slot.CurrentPrimaryQuest : null);
            }
        }

        public static ActStatus ActiveAct
        {
            get
            {
                return (Slot != null ? Slot.ActiveAct : null);
            }
        }

        public static QuestStatus ActiveQuest
        {
            get
            {
                return (Slot != null ? Slot.ActiveQuest : null);
            }
        }

        public static QuestTaskStatus ActiveTask
        {
            get
            {
                return (Slot != null ? Slot.ActiveTask : null);
            }
        }

        public static TeleportStatus Teleport
        {
            get
            {
                return (Slot != null ? Slot.Teleport : null);
            }
        }

        /// <summary>
        /// Fills the language from the device when none is stored, publishes it as CurrentCulture
        /// and resets the resource caches. Any exception is logged and the previous culture stays
        /// in effect.
        /// </summary>
        public static void InitLanguage(bool loadOrigCulture)
        {
            try
            {
                // An empty setting is filled from the application language once and then kept in
                // Settings, so later calls reuse it.
                if(String.IsNullOrEmpty(Settings.AppLanguage))
                {
                    Settings.AppLanguage = XQHelper.GetApplicationLanguage();
                }

                CurrentCulture = Settings.AppLanguage;

                // Runs after CurrentCulture is assigned, so the reset caches reload in the new
                // language.
                CultureChanged();

                LogHelper.LogDebug("Loaded culture: " + CurrentCulture);
            }
            catch (Exception ex)
            {
                Debug.Log("Error loading language: " + ex);
            }
        }

        /// <summary>
        /// Tutorial state depends only on the location: true while LocationId is A0BASE, false as
        /// soon as the slot moves elsewhere or has no slot.
        /// </summary>
        public static bool IsTutorial
        {
            get
            {
                return (LocationId == "A0BASE");
            }
        }

        /// <summary>
        /// Constant true; nothing in this class switches in-app purchases off.
        /// </summary>
        public static bool IsIAPEnabled()
        {
            return true;
        }

        /// <summary>
        /// Chooses the starting weapon with ranger taking priority, then mage, otherwise a sword,
        /// then applies a class stat spread and one level-1 spell. Each spread sums to 10 (5+2+0+3,
        /// 2+6+0+2, 0+1+6+3), matching the 10 points CreateNewHero leaves unspent, which is why
        /// AvailableStatsPoints goes to 0. With all flags false the hero gets a sword and no spell,
        /// and the stats are left unchanged.
        /// </summary>
        public static void InitNewHeroClass(Hero hero, bool warrior, bool ranger, bool mage)
        {
            XQConsts.EquipCardTypes equipType = XQConsts.EquipCardTypes.Sword01;

            if (ranger)
            {
                equipType = XQConsts.EquipCardTypes.Bow01;
            }
            else if (mage)
            {
                equipType = XQConsts.EquipCardTypes.Staff01;
            }

            hero.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponPrimary, new GameCardEquipment(equipType, XQConsts.EquipRarities.A_Common));
            // Replacing the list makes the class spell the only one the hero has.
            hero.Spells = new List<GameCardSpell>();

            hero.AvailableStatsPoints = 0;

            if (warrior)
            {
                hero.Stats.UserStr = 5;
                hero.Stats.UserDex = 2;
                hero.Stats.UserInt = 0;
                hero.Stats.UserCon = 3;

                hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.ChargedHit, 1));
            }
            else if (ranger)
            {
                hero.Stats.UserStr = 2;
                hero.Stats.UserDex = 6;
                hero.Stats.UserInt = 0;
                hero.Stats.UserCon = 2;

                hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Multishot, 1));
            }
            else if (mage)
            {
                hero.Stats.UserStr = 0;
                hero.Stats.UserDex = 1;
                hero.Stats.UserInt = 6;
                hero.Stats.UserCon = 3;

                hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Fireball, 1));
            }
        }

        /// <summary>
        /// Builds a hero with a random name, a common sword, three basic armor pieces and 10
        /// unspent stat points. EditStats starts as a new empty StdStats. The hero is not stored in
        /// Slot here; TutorialCompleted does that.
        /// </summary>
        public static Domain.Chars.Hero CreateNewHero()
        {
            Hero hero = new Hero();
            hero.Name = GetRandomHeroName();
            hero.AvailableStatsPoints = 10;

            hero.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponPrimary, new GameCardEquipment(XQConsts.EquipCardTypes.Sword01, XQConsts.EquipRarities.A_Common));
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Lower, new GameCardEquipment(XQConsts.EquipCardTypes.LowerPoor1, XQConsts.EquipRarities.A_Common));
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Body, new GameCardEquipment(XQConsts.EquipCardTypes.BodyPoor1, XQConsts.EquipRarities.A_Common));
            hero.EquipmentSlots.Set(XQConsts.EquipSlots.Boots, new GameCardEquipment(XQConsts.EquipCardTypes.BootsPoor1, XQConsts.EquipRarities.A_Common));

            hero.EditStats = new StdStats();
            return hero;
        }

        /// <summary>
        /// Guarded by IsInitialized, so repeated calls load nothing a second time once a load has
        /// succeeded.
        /// </summary>
        public static void Initialize()
        {
            if (!IsInitialized)
            {
                LoadAll();
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Settings loads first because ApplyQualitySettings and InitLanguage read it.
        /// PurchasedItems loads before CheckAdsEnabled because IsProductPurchased reads it.
        /// Reordering these calls would hit a null Settings or leave ads wrongly switched on.
        /// </summary>
        private static void LoadAll()
        {
            Settings = GameSettings.Load();
            HelpMsgs = HelpMessages.Load();
            Slots = GameSlots.Load();
            PurchasedItems = GamePurchasedItems.Load();
            Stats = GameStats.Load();

            ApplyQualitySettings();
            InitLanguage(true);
            CheckAdsEnabled();
            InitAds();
        }

        /// <summary>
        /// Starts with ads on and switches them off at the first remove-ads product found in
        /// PurchasedItems. If looking up the product list throws, the error is logged and ads stay
        /// on.
        /// </summary>
        public static void CheckAdsEnabled()
        {
            IsAdsEnabled = true;

            try
            {
                List<string> products = IAPHelper.GetProductsRemovingAds();

                foreach (string productId in products)
                {
                    if (IsProductPurchased(productId))
                    {
                        IsAdsEnabled = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        /// <summary>
        /// Any purchase triggers a full recheck of the remove-ads products; productId itself is not
        /// consulted.
        /// </summary>
        public static void IAPPurchased(string productId)
        {
            CheckAdsEnabled();
        }

        /// <summary>
        /// Rereads the slot index from storage; the slot currently in play is left as it is.
        /// </summary>
        public static void ReloadSlots()
        {
            Slots = GameSlots.Load();
        }

        /// <summary>
        /// Wipes every saved slot and builds a debug slot with a level 100 warrior on quest Q3_01P
        /// of act 3, large gold and arcane balances, several spells, potions, scrolls and a broad
        /// equipment set, then saves it as a new slot. Several intermediate calls here also save
        /// along the way.
        /// </summary>
        private static void LoadTestEnvironment()
        {
            Settings.IsSoundOn = true;
            Settings.IsMusicOn = false;

            CurrentCulture = "ru";
            CultureChanged();

            Slots.DeleteAll();
            CreateNewGameSlot(true);

            Hero hero = CreateNewHero();
            // TutorialCompleted stores this very hero object in the slot, so the later Slot.Hero
            // edits and InitNewHeroClass(hero, ...) all act on the same hero.
            TutorialCompleted(hero, 0);

            PurchasedItems = new GamePurchasedItems();

            // BeginPrimaryQuest replaces the quest that BeginNewAct has just started from the
            // act's first id.
            BeginNewAct(QuestsHelper.GetActInfo(3));
            BeginPrimaryQuest("Q3_01P");

            // One pass marks the first task of Q3_01P done, advances to the next task and saves.
            for (int i = 0; i < 1; i++)
            {
                ActiveTaskCompleted();
            }

            // Preset values put into ActCompletedResult as if an act had just been finished.
            ActCompletedResult = new XQConsts.TaskCompletedResult()
            {
                ActRewardArcanes = 3,
                ActRewardGold = 1000,
                ActRewardXP = 10000
            };

            Slot.Ally = new Ally(XQConsts.AllyTypes.wizard1, 1);
            Slot.PlayerGold = 365000;
            Slot.PlayerArcanes = 105;

            Slot.Hero.SetFemale(true);

            InitNewHeroClass(hero, true, false, false);
            Slot.Hero.AvailableSpellPoints = 5;
            Slot.Hero.AvailableStatsPoints = 3;
            Slot.Hero.CharLevel = 100;
            // int.MaxValue keeps the next-level requirement out of reach.
            Slot.Hero.NextLevelRequiredXP = int.MaxValue;

            Slot.Hero.Stats.UserStr = 500;
            Slot.Hero.Stats.UserInt = 600;
            Slot.Hero.Stats.UserCon = 60;
            Slot.Hero.Stats.UserDex = 800;
            Slot.Hero.InitForNewGame();

            Slot.Hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Fireball, 10));
            Slot.Hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.Firestorm, 10));
            Slot.Hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.GlowingBoulder, 10));
            Slot.Hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.LightningStrike, 1));
            Slot.Hero.EquipSpell(new GameCardSpell(XQConsts.SpellCardTypes.ElectricTornado, 1));

            for (int i = 0; i < 2; i++)
            {
                Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
            }

            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP02));
            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP03));
            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.ScrollOfTeleportation));
            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.ScrollOfTeleportation));
            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.ScrollOfTeleportation));
            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.ScrollOfTeleportation));

            // Replaces the list TutorialCompleted built from the equipped items.
            Slot.Equipments = new List<GameCardEquipment>();

            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.SwordTH12, XQConsts.EquipRarities.D_Heroic));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Staff07, XQConsts.EquipRarities.C_Rare));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.MaceTH06, XQConsts.EquipRarities.F_Unique));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.SwordTH07, XQConsts.EquipRarities.F_Unique));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Mace11, XQConsts.EquipRarities.F_Unique));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Sword07, XQConsts.EquipRarities.C_Rare));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Staff09, XQConsts.EquipRarities.F_Unique));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Bow05, XQConsts.EquipRarities.C_Rare));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyWolfArmor, XQConsts.EquipRarities.C_Rare, 0));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare, 1));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyHighElf, XQConsts.EquipRarities.C_Rare, 0) { Durability = 4 });
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyRanger, XQConsts.EquipRarities.B_Uncommon, 0) { Durability = 4 });
            // Rnd.Next(3) yields 0, 1 or 2 for the third constructor argument.
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyDarkElf, XQConsts.EquipRarities.D_Heroic, XQGameContext.Rnd.Next(3)) { Durability = 4 });
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BodyFighter, XQConsts.EquipRarities.C_Rare, XQGameContext.Rnd.Next(3)) { Durability = 5 });
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.LowerWolfArmor, XQConsts.EquipRarities.D_Heroic, 0));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.LowerDarkElf, XQConsts.EquipRarities.D_Heroic, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BootsWolfArmor, XQConsts.EquipRarities.E_Legendary, 0));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BootsLeather, XQConsts.EquipRarities.E_Legendary, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BootsWanderer, XQConsts.EquipRarities.E_Legendary, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BootsDarkElf, XQConsts.EquipRarities.E_Legendary, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.BootsChainmail, XQConsts.EquipRarities.E_Legendary, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.GlovesWolfArmor, XQConsts.EquipRarities.F_Unique, 0));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.GlovesDarkElf, XQConsts.EquipRarities.F_Unique, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.HeadWolfArmor, XQConsts.EquipRarities.A_Common, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.HeadDarkElf, XQConsts.EquipRarities.A_Common, XQGameContext.Rnd.Next(3)));
            Slot.Equipments.Add(new GameCardEquipment(XQConsts.EquipCardTypes.Belt1, XQConsts.EquipRarities.A_Common, 0));

            //Accessories
            Slot.Equipments.AddRange(CardsHelper.GetAllEquipmentCards(XQConsts.EquipCategories.Accessories));
            Slot.Equipments.AddRange(CardsHelper.GetAllEquipmentCards(XQConsts.EquipCategories.Belt));

            // Each slot takes the first card of its category in list order, so the handcrafted
            // cards above win over catalog cards. Weapons from the catalog are added only after
            // this block. FirstOrDefault gives null when no card of a category exists.
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponPrimary, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Weapon));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.WeaponSecondary, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Shield));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Head, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Head));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Body, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Body));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Lower, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Lower));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Boots, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Boots));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Gloves, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Gloves));
            Slot.Hero.EquipmentSlots.Set(XQConsts.EquipSlots.Belt, Slot.Equipments.FirstOrDefault(x => x.EquipmentCategory == XQConsts.EquipCategories.Belt));

            //Weapons
            Slot.Equipments.AddRange(CardsHelper.GetAllEquipmentCards(XQConsts.EquipCategories.Weapon));

            // Every card except belts gets 10 maximum and 10 available affixes. ToList
            // materializes the filtered sequence before ForEach runs on it.
            Slot.Equipments.Where(x => x.EquipmentCategory != XQConsts.EquipCategories.Belt).ToList().ForEach(x =>
            {
                x.InitAffixes(10, 10);
            });

            // The equipped primary weapon is rolled again with 15/15, replacing the 10/10 roll it
            // just got.
            Slot.Hero.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponPrimary).InitAffixes(15, 15);

            //Random equip with unidentified affixes
            for (int i = 0; i < 10; i++)
            {
                // Next(0, Count) always gives a valid index. The same card can be drawn more than
                // once, and the later roll then overwrites the earlier one.
                int idx = XQGameContext.Rnd.Next(0, Slot.Equipments.Count);

                Slot.Equipments[idx].IsUnidentified = true;

                // maxAff is 1..5 and availAff is 1..maxAff, so maxAff 3 gives availAff 1, 2 or 3.
                // The rarity is then derived from those two counts.
                int maxAff = XQGameContext.Rnd.Next(1, 6);
                int availAff = XQGameContext.Rnd.Next(1, maxAff + 1);
                Slot.Equipments[idx].InitAffixes(maxAff, availAff);

                Slot.Equipments[idx].Rarity = CardsHelper.GetEquipmentRarity(maxAff, availAff);
            }

            //Unidentified Affixes
            for (int i = 0; i < 10; i++)
            {
                // The i < Count guard covers a list shorter than ten. Cards just marked
                // unidentified keep their roll, and the others among the first ten get 5 maximum
                // and 1 or 2 available affixes.
                if (i < Slot.Equipments.Count && !Slot.Equipments[i].IsUnidentified)
                {
                    Slot.Equipments[i].InitAffixes(5, XQGameContext.Rnd.Next(1, 3));
                }
            }

            // The real level is saved so each throwaway sword can roll at levels 10, 20, 30, 40
            // and 50 in turn. Its suffixes go into the loose affix pool, and the level is restored
            // after the loop.
            int bkpLvl = Hero.CharLevel;

            for(int i = 1; i <= 5; i++)
            {
                Hero.CharLevel = i * 10;

                GameCardEquipment equip = new GameCardEquipment(XQConsts.EquipCardTypes.Sword01);
                equip.InitAffixes(3, 3);

                Slot.Affixes.AddRange(equip.Suffixes);
            }

            Hero.CharLevel = bkpLvl;

            Slot.Hero.InitForNewGame();

            SaveCurrentSlot(XQConsts.SlotSaveTypes.NewSlot);
        }

        /// <summary>
        /// Builds a completed-quest record for questId with its info and a completion time one day
        /// before now, and appends it to the slot.
        /// </summary>
        private static void AddCompletedQuest(string questId)
        {
            QuestStatus status = new QuestStatus()
            {
                QuestId = questId
            };

            status.Info = QuestsHelper.GetQuestInfo(status.QuestId);

            CompletedQuestStatus completedStatus = new CompletedQuestStatus(status)
            {
                CompletedTime = DateTime.Now.AddDays(-1)
            };

            Slot.CompletedQuests.Add(completedStatus);
        }

        /// <summary>
        /// Initializes Unity Ads only when the platform supports it and it is not already
        /// initialized. The second argument false turns test mode off.
        /// </summary>
        public static void InitAds()
        {
            if (Monetization.isSupported)
            {
                if (!Monetization.isInitialized)
                {
                    Monetization.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
                }
            }
        }

        public static void ApplyQualitySettings()
        {
            //Graphic:
            Application.targetFrameRate = (Settings.IsFPSLimitEnabled ? 30 : 60);

            // A negative level is replaced by 2, the level that IsRealTimeLightsEnabled and
            // IsFogEnabled test for. Passing true applies expensive changes at once.
            if (Settings.QualityLevel < 0) { Settings.QualityLevel = 2; }
            QualitySettings.SetQualityLevel(Settings.QualityLevel, true);

            // Set after SetQualityLevel because switching level applies that level's own
            // anti-aliasing value, which would override an earlier assignment.
            QualitySettings.antiAliasing = 0;
        }

        /// <summary>
        /// Replaces Slot with a fresh slot holding a new hero and empty inventories and histories.
        /// The tutorial path puts it in act 0 at A0BASE, and the other path puts it in act 1 at
        /// A1BASE.
        /// </summary>
        public static void CreateNewGameSlot(bool playTutorial)
        {
            Slot = new SaveSlotStatus();
            Slot.IsNewSlot = true;
            // A fresh GUID string identifies the slot and later becomes part of its file name in
            // SaveCurrentSlot.
            Slot.SlotId = Guid.NewGuid().ToString();

            Slot.IsTutorialSkipped = !playTutorial;

            // Starts the clock that SaveCurrentSlot and UpdateActPlayTime measure play time from.
            Slot.LoadTime = DateTime.Now;

            Slot.Hero = new Hero();
            Slot.Hero.InitForNewGame();
            Slot.Hero.Name = GetRandomHeroName();

            Slot.GameDifficulty = 0;

            Slot.Equipments = new List<GameCardEquipment>();
            Slot.Items = new List<GameCardItem>();

            Slot.CompletedActs = new List<CompletedActStatus>();
            Slot.CompletedQuests = new List<CompletedQuestStatus>();

            // Only the tutorial path saves immediately. The other path stays IsNewSlot until its
            // first SaveCurrentSlot, which then creates its index entry.
            if (playTutorial)
            {
                Slot.ActiveAct = new ActStatus() { ActNumber = 0 };
                Slot.LocationId = "A0BASE";
                Slot.ActiveQuest = null;

                SaveCurrentSlot(XQConsts.SlotSaveTypes.NewSlot);
            }
            else
            {
                Slot.ActiveAct = new ActStatus() { ActNumber = 1 };
                Slot.LocationId = "A1BASE";
                Slot.ActiveQuest = null;
            }
        }

        /// <summary>
        /// Replaces the placeholder hero with the one built during the tutorial and resets the slot
        /// for act 1 at A1BASE. Gold is zeroed, a level-1 default knight ally is assigned, and the
        /// starting items are given. Then it saves and marks the tutorial as played in the
        /// settings.
        /// </summary>
        public static void TutorialCompleted(Hero hero, int gameDifficulty)
        {
            hero.InitStats();
            Slot.Hero = hero;
            Slot.Hero.InitForNewGame();
            Slot.GameDifficulty = gameDifficulty;

            Slot.PlayerGold = 0;
            Slot.Ally = new Ally(XQConsts.AllyTypes.default_knight, 1);

            Slot.Equipments = new List<GameCardEquipment>();
            // The starting inventory is exactly what the hero wears, so those cards appear both in
            // the slot list and in the equipment slots.
            Slot.Equipments.AddRange(hero.EquipmentSlots.GetAsList());

            Slot.Items = new List<GameCardItem>();

            // Two rounds give 2 HP and 2 MP potions, and one teleport scroll follows, five items
            // in all.
            for (int i = 0; i < 2; i++)
            {
                Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionHP01));
                Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.PotionMP01));
            }

            Slot.Items.Add(new GameCardItem(XQConsts.ItemCardTypes.ScrollOfTeleportation));

            Slot.CompletedActs = new List<CompletedActStatus>();
            Slot.CompletedQuests = new List<CompletedQuestStatus>();

            Slot.ActiveAct = new ActStatus() { ActNumber = 1 };
            Slot.LocationId = "A1BASE";
            Slot.ActiveQuest = null;

            // Saved with the ActCompleted type since the hero now begins act 1.
            SaveCurrentSlot(XQConsts.SlotSaveTypes.ActCompleted);

            // firstPlay is read before the flag is set, so the analytics event fires only while
            // the settings still record the tutorial as never played.
            bool firstPlay = !Settings.IsTutorialPlayed;
            Settings.IsTutorialPlayed = true;
            Settings.Save();

            if (firstPlay)
            {
                AnalyticsHelper.LogTutorialComplete();
            }
        }

        /// <summary>
        /// Only a dead ally is touched: it is reset and then loses half its HP. A living ally or no
        /// ally means nothing changes.
        /// </summary>
        public static void ResetAllyIfDead()
        {
            if (Slot.Ally != null && Slot.Ally.Status == XQConsts.CharStatuses.Dead)
            {
                Slot.Ally.InitForNewGame();
                Slot.Ally.RemoveHalfHP();
            }
        }

        /// <summary>
        /// Reset Ally to ReadyToPlay, heal HP and MP
        /// </summary>
        /// <param name="halfHp">Revive with fifty percentage of HP</param>
        public static void ResetAllyStatus(bool halfHp)
        {
            if (Slot.Ally != null)
            {
                Slot.Ally.InitForNewGame();

                if (halfHp)
                {
                    Slot.Ally.RemoveHalfHP();
                }
            }
        }

        /// <summary>
        /// Starts the act with a fresh status and begins its first primary quest. The [0] indexer
        /// throws if the act lists no primary quests.
        /// </summary>
        public static void BeginNewAct(GameActInfo act)
        {
            Slot.ActiveAct = new ActStatus() { ActNumber = act.Number };

            // Get first PRIMARY quest from the NEW act		
            BeginPrimaryQuest(act.PrimaryQuestIds[0]);
        }

        /// <summary>
        /// Sets quest, first task and location in that order. IsTutorial below therefore judges the
        /// new task's location, so a quest whose first task is at A0BASE is not sent to analytics
        /// or stats.
        /// </summary>
        public static void BeginPrimaryQuest(string questId)
        {
            Slot.ActiveQuest = new QuestStatus()
            {
                QuestId = questId
            };

            Slot.ActiveQuest.Info = QuestsHelper.GetQuestInfo(Slot.ActiveQuest.QuestId);

            Slot.ActiveTask = new QuestTaskStatus()
            {
                TaskId = Slot.ActiveQuest.Info.Tasks[0].Id
            };

            // FirstOrDefault returns the first task carrying that id, which is Tasks[0] itself.
            Slot.ActiveTask.Info = Slot.ActiveQuest.Info.Tasks.FirstOrDefault(x => x.Id == Slot.ActiveTask.TaskId);

            Slot.LocationId = Slot.ActiveTask.Info.TaskLocationId;

            // Starting a primary quest resets the ally without the half-HP penalty and clears any
            // parked primary, which ends any side-quest state.
            ResetAllyStatus(false);

            Slot.CurrentPrimaryQuest = null;

            if (!IsTutorial)
            {
                AnalyticsHelper.LogQuestStarted(questId);
            }

            if (!IsTutorial)
            {
                Stats.StoreQuestStarted();
            }
        }

        /// <summary>
        /// Allowed only from a primary quest, which is parked in CurrentPrimaryQuest so
        /// SideQuestCompleted can restore it. taskInfo becomes the active task, and
        /// ActiveTaskCompleted is called straight away. That call counts the task as done, then
        /// moves to the next task id, or completes the quest if taskInfo is final, and saves the
        /// slot.
        /// </summary>
        public static void BeginSideQuest(QuestInfo questInfo, QuestTaskInfo taskInfo)
        {
            if (Slot.ActiveQuest.Info.QuestType != XQConsts.QuestTypes.Primary)
            {
                throw new Exception("WARNING! Starting side quest from a NON PRIMARY quest!!!");
            }

            //Save Primary Quest
            Slot.CurrentPrimaryQuest = Slot.ActiveQuest;

            Slot.ActiveQuest = new QuestStatus()
            {
                QuestId = questInfo.Id
            };

            // Quest info is reloaded by id, while the task info comes from the argument unchanged.
            Slot.ActiveQuest.Info = QuestsHelper.GetQuestInfo(Slot.ActiveQuest.QuestId);

            Slot.ActiveTask = new QuestTaskStatus()
            {
                TaskId = taskInfo.Id
            };

            Slot.ActiveTask.Info = taskInfo;

            Slot.LocationId = taskInfo.TaskLocationId;

            ActiveTaskCompleted();

            if (!IsTutorial)
            {
                AnalyticsHelper.LogQuestStarted(questInfo.Id);
            }

            if (!IsTutorial)
            {
                Stats.StoreQuestStarted();
            }
        }

        /// <summary>
        /// Same flow as BeginSideQuest, with the mercenary quest's first task as the one completed
        /// at once. Its QuestInfo comes from the MercenaryQuestInfo passed in.
        /// </summary>
        public static void BeginMercenaryQuest(MercenaryQuestInfo quest)
        {
            if (Slot.ActiveQuest.Info.QuestType != XQConsts.QuestTypes.Primary)
            {
                throw new Exception("WARNING! Starting mercenary quest from a NON PRIMARY quest!!!");
            }

            //Save Primary Quest
            Slot.CurrentPrimaryQuest = Slot.ActiveQuest;

            QuestInfo questInfo = quest.Info;
            QuestTaskInfo taskInfo = quest.Info.Tasks[0];

            Slot.ActiveQuest = new QuestStatus()
            {
                QuestId = questInfo.Id
            };

            Slot.ActiveQuest.Info = QuestsHelper.GetQuestInfo(Slot.ActiveQuest.QuestId);

            Slot.ActiveTask = new QuestTaskStatus()
            {
                TaskId = taskInfo.Id
            };

            Slot.ActiveTask.Info = taskInfo;

            Slot.LocationId = taskInfo.TaskLocationId;

            ActiveTaskCompleted();

            if (!IsTutorial)
            {
                AnalyticsHelper.LogQuestStarted(questInfo.Id);
            }

            if (!IsTutorial)
            {
                Stats.StoreQuestStarted();
            }
        }

        /// <summary>
        /// Records where the hero left from (location argument, active quest and task, and
        /// position) in Slot.Teleport, then moves to the base location of the current act and
        /// saves. A manual teleport sets UseCustomPosition and keeps hero and ally as they are. An
        /// automatic one resets both through InitForNewGame and ResetAllyStatus.
        /// </summary>
        public static void TeleportHeroBackToBase(bool isManualTeleportation, string locationId, Vector3 heroPosition)
        {
            string newLocationId = QuestsHelper.GetBaseLocationByAct(Slot.ActiveAct.ActNumber);

            Slot.Teleport = new TeleportStatus()
            {
                LocationId = locationId,
                UseCustomPosition = isManualTeleportation,
                QuestId = ActiveQuest.QuestId,
                TaskId = ActiveTask.TaskId,
                PosX = heroPosition.x,
                PosY = heroPosition.y,
                PosZ = heroPosition.z
            };

            if (!isManualTeleportation)
            {
                Hero.InitForNewGame();
                ResetAllyStatus(false);
            }

            Slot.LocationId = newLocationId;
            SaveCurrentSlot(isManualTeleportation ? XQConsts.SlotSaveTypes.TeleportManual : XQConsts.SlotSaveTypes.Teleport);
        }

        /// <summary>
        /// Stores the location and checkpoint id in the slot, then saves with the GameCheckpoint
        /// type.
        /// </summary>
        public static void SaveGameCheckpoint(string locationId, int checkpointId)
        {
            Slot.LocationId = locationId;
            Slot.SaveCheckpointId = checkpointId;

            SaveCurrentSlot(XQConsts.SlotSaveTypes.GameCheckpoint);
        }

        /// <summary>
        /// Moves to the teleport's location. A slot teleport whose record uses a custom position
        /// keeps Slot.Teleport and saves as TeleportToCustomPosition; otherwise the record is
        /// dropped and the save is typed TaskCompleted. A non-slot teleport leaves any record in
        /// place.
        /// </summary>
        public static void UseTeleport(GameTeleport gameTeleport)
        {
            Slot.LocationId = gameTeleport.LocationId;

            if (gameTeleport.IsSlotTeleport && Slot.Teleport != null)
            {
                if (Slot.Teleport.UseCustomPosition)
                {
                    SaveCurrentSlot(XQConsts.SlotSaveTypes.TeleportToCustomPosition);
                }
                else
                {
                    Slot.Teleport = null;

                    SaveCurrentSlot(XQConsts.SlotSaveTypes.TaskCompleted);
                }
            }
            else
            {
                SaveCurrentSlot(XQConsts.SlotSaveTypes.TaskCompleted);
            }
        }

        /// <summary>
        /// Marks the active task done, then either moves to the next task or finishes the quest,
        /// granting rewards and possibly an act. The returned result describes what happened. When
        /// no exception occurs, one final save is made, typed by the most significant event: task,
        /// side quest, primary quest or act.
        /// </summary>
        public static XQConsts.TaskCompletedResult ActiveTaskCompleted()
        {
            XQConsts.TaskCompletedResult completedResult = new XQConsts.TaskCompletedResult();
            XQConsts.SlotSaveTypes slotSaveType = XQConsts.SlotSaveTypes.TaskCompleted;

            // Add completed task to completed quest list (of current active quest)
            Slot.ActiveQuest.CompletedTasks.Add(new CompletedQuestTaskStatus(Slot.ActiveTask));

            if (Slot.ActiveTask.Info.IsFinal) // QUEST IS COMPLETED
            {
                // QUEST REWARD
                completedResult.CompletedQuestId = Slot.ActiveQuest.QuestId;

                if (Slot.ActiveQuest.Info.QuestType != XQConsts.QuestTypes.HorseRiding) //Horse quest have no reward
                {
                    // reward holds XP, gold and arcanes at indices 0, 1 and 2. Gold and arcanes
                    // are narrowed from long to int.
                    long[] reward = null;

                    if (Slot.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Mercenary)
                    {
                        MercenaryQuestInfo mercInfo = QuestsHelper.GetMercenaryQuestById(ActiveQuest.QuestId);
                        reward = QuestsHelper.GetMercenaryQuestReward(Slot.Hero, mercInfo);
                    }
                    else
                    {
                        reward = QuestsHelper.GetQuestReward(Slot.Hero, Slot.ActiveQuest.Info);
                    }

                    completedResult.RewardXP = reward[0];
                    completedResult.RewardGold = (int)reward[1];
                    completedResult.RewardArcanes = (int)reward[2];

                    // HasIncreasedHeroLevel reflects only this quest's XP; the act reward XP added
                    // further down does not update it.
                    completedResult.HasIncreasedHeroLevel = Slot.Hero.IncreaseCurrentXP(completedResult.RewardXP);

                    Slot.PlayerGold += completedResult.RewardGold;
                    Slot.PlayerArcanes += completedResult.RewardArcanes;
                }

                // Set completed quest		
                Slot.CompletedQuests.Add(new CompletedQuestStatus(Slot.ActiveQuest));

                AnalyticsHelper.LogQuestCompleted(completedResult.CompletedQuestId);

                if (!IsTutorial)
                {
                    Stats.StoreQuestCompleted();
                }

                // Horse-riding quests advance the primary chain like primary ones. Every other
                // type is treated as a side quest and returns to the parked primary.
                if (Slot.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Primary ||
                    Slot.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.HorseRiding)
                {
                    slotSaveType = XQConsts.SlotSaveTypes.PrimaryQuestCompleted;
                    completedResult.IsPrimaryQuestCompleted = true;

                    bool isGameCompleted = false;
                    int actNumber = Slot.ActiveQuest.Info.ActNumber;

                    // An empty NextQuestId marks an act's last quest. Finishing the last quest of
                    // act 2 sets CompletedActNumber 2, grants the act reward and raises actNumber
                    // to 3. Finishing act 6 makes actNumber 7, so the game counts as completed and
                    // no new act is created.
                    if (String.IsNullOrEmpty(Slot.ActiveQuest.Info.NextQuestId))
                    {
                        completedResult.CompletedActNumber = actNumber;
                        completedResult.IsActCompleted = true;
                        actNumber++;

                        long[] reward = QuestsHelper.GetActReward(Slot.Hero, Slot.ActiveQuest.Info);
                        completedResult.ActRewardXP = reward[0];
                        completedResult.ActRewardGold = (int)reward[1];
                        completedResult.ActRewardArcanes = (int)reward[2];

                        Slot.Hero.IncreaseCurrentXP(completedResult.ActRewardXP);
                        Slot.PlayerGold += completedResult.ActRewardGold;
                        Slot.PlayerArcanes += completedResult.ActRewardArcanes;

                        if (actNumber > 6)
                        {
                            isGameCompleted = true;
                            completedResult.IsGameCompleted = true;
                        }
                    }

                    if (!isGameCompleted)
                    {
                        if (completedResult.IsActCompleted)
                        {
                            // Play time is added to the finished act before it is copied into
                            // CompletedActs and replaced.
                            UpdateActPlayTime();

                            // Set completed act
                            Slot.CompletedActs.Add(new CompletedActStatus(Slot.ActiveAct));

                            //Analytics
                            AnalyticsHelper.LogActCompleted(Slot.ActiveQuest.Info.ActNumber);

                            // Act Completed
                            slotSaveType = XQConsts.SlotSaveTypes.ActCompleted;

                            // Get new Act
                            Slot.ActiveAct = new ActStatus() { ActNumber = actNumber };

                            // The new act starts with no active quest, no parked primary and no
                            // location.
                            Slot.ActiveQuest = null;
                            Slot.CurrentPrimaryQuest = null;
                            Slot.LocationId = null;
                        }
                        else if (!String.IsNullOrEmpty(Slot.ActiveQuest.Info.NextQuestId))
                        {
                            // Get next PRIMARY quest		
                            BeginPrimaryQuest(Slot.ActiveQuest.Info.NextQuestId);
                        }
                        else
                        {
                            throw new Exception("Could not find first quest for act number: " + actNumber);
                        }
                    }
                }
                else
                {
                    slotSaveType = XQConsts.SlotSaveTypes.SideQuestCompleted;

                    completedResult.IsSideQuestCompleted = true;
                    // The final SaveCurrentSlot below still writes the SideQuestCompleted type.
                    SideQuestCompleted(false);
                }
            }
            else // QUEST STILL IN DEVELOPMENT
            {
                // Advance to next task
                int newTaskId = Slot.ActiveTask.TaskId + 1;

                // The next task is looked up by id + 1, so task ids within a quest have to be
                // consecutive for Info and the location to be found.
                Slot.ActiveTask = new QuestTaskStatus()
                {
                    TaskId = newTaskId
                };

                Slot.ActiveTask.Info = Slot.ActiveQuest.Info.Tasks.FirstOrDefault(x => x.Id == Slot.ActiveTask.TaskId);

                Slot.LocationId = Slot.ActiveTask.Info.TaskLocationId;
            }

            SaveCurrentSlot(slotSaveType);

            return completedResult;
        }

        /// <summary>
        /// Returns from a side or mercenary quest to the parked primary. It remembers the side
        /// quest id, resumes the primary at its first incomplete task and clears the parked copy.
        /// The location becomes the side quest's first task location when one exists, otherwise the
        /// resumed task's location. Nothing is saved here; the callers in this class save
        /// afterwards.
        /// </summary>
        public static void SideQuestCompleted(bool isAbandoned)
        {
            Slot.ReturnFromSideQuestId = Slot.ActiveQuest.QuestId;
            string locId = null;

            if (Slot.ActiveQuest != null && Slot.ActiveQuest.Info != null && Slot.ActiveQuest.Info.Tasks != null && Slot.ActiveQuest.Info.Tasks.Count > 0)
            {
                locId = Slot.ActiveQuest.Info.Tasks[0].TaskLocationId;
            }

            // Restore last active Primary Quest
            Slot.ActiveQuest = Slot.CurrentPrimaryQuest;

            Slot.ActiveTask = new QuestTaskStatus()
            {
                TaskId = Slot.ActiveQuest.GetFirstIncompleteTaskId()
            };

            Slot.ActiveTask.Info = Slot.ActiveQuest.Info.Tasks.FirstOrDefault(x => x.Id == Slot.ActiveTask.TaskId);

            if (string.IsNullOrEmpty(locId))
            {
                locId = Slot.ActiveTask.Info.TaskLocationId;
            }

            Slot.LocationId = locId;
            Slot.CurrentPrimaryQuest = null;
        }

        /// <summary>
        /// restoreHero resets hero and ally after returning to the primary quest, and the slot is
        /// then saved with the SideQuestAbandoned type.
        /// </summary>
        public static void AbandonSideQuest(bool restoreHero)
        {
            SideQuestCompleted(true);

            if (restoreHero)
            {
                Hero.InitForNewGame();
                ResetAllyStatus(false);
            }

            SaveCurrentSlot(XQConsts.SlotSaveTypes.SideQuestAbandoned);
        }

        /// <summary>
        /// Restarts the active quest, whatever its type, from its first playable task. Tasks
        /// [start, kill, final] resume at kill, while a quest whose only task is a start task
        /// resumes at that task. CurrentPrimaryQuest is cleared only for a primary quest, so a
        /// restarted side quest keeps its parked primary. Hero and ally are reset before saving.
        /// </summary>
        public static void RestartPrimaryQuest()
        {
            int newTaskId = 0;

            //Start Terget on next task if first is start
            if (Slot.ActiveQuest.Info.Tasks[newTaskId].IsStartTask)
            {
                if (Slot.ActiveQuest.Info.Tasks.Count > 1)
                {
                    newTaskId++;
                }
            }

            Slot.ActiveTask = new QuestTaskStatus()
            {
                TaskId = Slot.ActiveQuest.Info.Tasks[newTaskId].Id
            };

            Slot.ActiveTask.Info = Slot.ActiveQuest.Info.Tasks.FirstOrDefault(x => x.Id == Slot.ActiveTask.TaskId);

            Slot.LocationId = Slot.ActiveTask.Info.TaskLocationId;

            if (Slot.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Primary)
            {
                Slot.CurrentPrimaryQuest = null;
            }

            ResetAllyStatus(false);
            
            Hero.InitForNewGame();

            SaveCurrentSlot(XQConsts.SlotSaveTypes.QuestRestarted);
        }

        /// <summary>
        /// Resets hero and ally, then saves with the slot's previous SaveType, so the save keeps
        /// naming the last recorded event.
        /// </summary>
        public static void SaveGameOver()
        {
            ResetAllyStatus(false);
            Hero.InitForNewGame();

            SaveCurrentSlot(Slot.SaveType);
        }

        /// <summary>
        /// Does nothing without a slot. A new slot gets an index entry with file name
        /// xvss_&lt;id&gt;.xqss and its difficulty. Later saves find that entry by SlotId, refresh
        /// its summary and times, and write both the index and the slot.
        /// </summary>
        public static void SaveCurrentSlot(XQConsts.SlotSaveTypes saveType)
        {
            if (Slot != null)
            {
                SaveSlotInfo slotInfo = null;

                if (Slot.IsNewSlot)
                {
                    slotInfo = new SaveSlotInfo();
                    slotInfo.SlotId = Slot.SlotId;
                    slotInfo.FileName = "xvss_" + slotInfo.SlotId + ".xqss";
                    slotInfo.GameDifficulty = Slot.GameDifficulty;

                    Slots.SavedSlotsInfos.Add(slotInfo);
                }
                else
                {
                    slotInfo = Slots.GetSlotById(Slot.SlotId);
                }

                slotInfo.Hero = Slot.Hero;
                slotInfo.ActiveQuest = Slot.ActiveQuest;
                slotInfo.LocationId = Slot.LocationId;
                slotInfo.SaveType = saveType;

                // Update total play time
                TimeSpan playTime = DateTime.Now.Subtract(Slot.LoadTime);

                if (playTime.TotalDays < 10)
                {
                    slotInfo.TotalPlayTimeTicks += playTime.Ticks;
                }

                // Has to run before LoadTime is reset below, since it measures from the same
                // LoadTime.
                UpdateActPlayTime();

                // Save
                slotInfo.SaveTime = DateTime.Now;

                Slot.SaveType = saveType;
                // Clearing IsNewSlot makes the next save look up the entry instead of adding a
                // second one.
                Slot.IsNewSlot = false;
                Slot.LoadTime = DateTime.Now;

                Slots.Save();
                Slot.Save(slotInfo);

                RequestShowProgressSaved = true;
            }
        }

        /// <summary>
        /// Adds the time since LoadTime to the active act, skipping intervals of 10 days or more.
        /// It does not reset LoadTime itself; SaveCurrentSlot does.
        /// </summary>
        private static void UpdateActPlayTime()
        {
            if (Slot.ActiveAct != null)
            {
                // Update total play time
                TimeSpan playTime = DateTime.Now.Subtract(Slot.LoadTime);

                if (playTime.TotalDays < 10)
                {
                    Slot.ActiveAct.TotalPlayTimeTicks += playTime.Ticks;
                }
            }
        }

        /// <summary>
        /// Removes the slot from the index by id. The slot in play, if it is that one, stays in
        /// memory.
        /// </summary>
        public static void DeleteGameSlot(string slotId)
        {
            Slots.DeleteSlotById(slotId);
        }

        /// <summary>
        /// LoadTime is set after loading, so play time counts from now and not from the moment of
        /// the save.
        /// </summary>
        public static void LoadSavedSlot(SaveSlotInfo slotInfo)
        {
            Slot = SaveSlotStatus.Load(slotInfo);
            Slot.InitAfterLoad();

            Slot.LoadTime = DateTime.Now;
        }

        /// <summary>
        /// Width over height below 1.45: 4:3 (1.33) counts, while 16:10 (1.6) and 16:9 (1.78) do
        /// not.
        /// </summary>
        public static bool IsScreen43
        {
            get
            {
                float screenAspect = (float)(Screen.width) / (float)(Screen.height);
                return (screenAspect < 1.45f);
            }
        }

        /// <summary>
        /// Width over height above 2: 19.5:9 (about 2.17) counts, while exactly 2:1 does not.
        /// </summary>
        public static bool IsScreenHighRatio
        {
            get
            {
                float screenAspect = (float)(Screen.width) / (float)(Screen.height);
                return (screenAspect > 2);
            }
        }

        /// <summary>
        /// Adds one to the active task's count and, for a non-zero itemCounterId, records that id
        /// too. Id 0 counts without recording, and no active task means nothing changes.
        /// </summary>
        public static void IncreaseTaskQuantity(int itemCounterId)
        {
            if (ActiveTask != null)
            {
                ActiveTask.CurrentQuantity++;

                if (itemCounterId != 0)
                {
                    if (ActiveTask.TaskCounterItemIds == null) { ActiveTask.TaskCounterItemIds = new List<int>(); }
                    ActiveTask.TaskCounterItemIds.Add(itemCounterId); //Necessary to count enemies when it track more than one
                }
            }
        }

        /// <summary>
        /// With ValueQuantity 5, a count of 4 gives false and the fifth increment makes it true. A
        /// missing task or task info gives false.
        /// </summary>
        public static bool IsTaskCompleted()
        {
            return (ActiveTask != null && ActiveTask.Info != null && ActiveTask.CurrentQuantity >= ActiveTask.Info.ValueQuantity);
        }

        /// <summary>
        /// True when any completed record has this quest id. A null history gives false.
        /// </summary>
        public static bool IsQuestCompleted(string questId)
        {
            if (Slot.CompletedQuests != null)
            {
                return (Slot.CompletedQuests.Where(x => x.QuestId == questId).FirstOrDefault() != null);
            }

            return false;
        }

        public static bool IsActiveQuest(string questId)
        {
            return (ActiveQuest != null && ActiveQuest.QuestId == questId);
        }

        /// <summary>
        /// Tutorial kills grant no XP. Otherwise the result tells whether the enemy's XP raised the
        /// hero's level.
        /// </summary>
        public static bool EnemyKilled(Enemy enemy)
        {
            if (IsTutorial)
            {
                return false;
            }
            else
            {
                return Hero.IncreaseCurrentXP(enemy.XPPerKill);
            }
        }

        /// <summary>
        /// Removes only an item that is in the inventory and pays its SellCost. An unknown item
        /// leaves inventory and gold unchanged.
        /// </summary>
        public static void SellItem(GameCardItem item)
        {
            int idx = Slot.Items.IndexOf(item);

            if (idx >= 0)
            {
                Slot.Items.RemoveAt(idx);
                Slot.PlayerGold += item.SellCost;
            }
        }

        /// <summary>
        /// Adds the item and charges GoldCost with no gold check here; AutoBuyPotions checks the
        /// balance before calling.
        /// </summary>
        public static void BuyItem(GameCardItem item)
        {
            Slot.Items.Add(item);
            Slot.PlayerGold -= item.GoldCost;
        }

        /// <summary>
        /// Unequips before removing, so a sold card is not left in an equipment slot. A card that
        /// is not in the inventory changes nothing.
        /// </summary>
        public static void SellEquipment(GameCardEquipment item)
        {
            int idx = Slot.Equipments.IndexOf(item);

            if (idx >= 0)
            {
                Hero.UnequipItem(item);
                Slot.Equipments.RemoveAt(idx);
                Slot.PlayerGold += item.SellCost;
            }
        }

        /// <summary>
        /// Identify equipment: Divine/Identify Scroll 
        /// </summary>
        /// <param name="item"></param>
        public static void IdentifyEquipment(GameCardEquipment item)
        {
            // Costs come from LevelHelper. The item becomes identified before charging, and each
            // balance is clamped at 0, so 50 gold against a cost of 80 leaves 0. Analytics errors
            // are swallowed, so the identification stands either way.
            int goldCost;
            int arcanesCost = 0;
            LevelHelper.GetIdentifyItemCosts(item, out goldCost, out arcanesCost);

            item.IsUnidentified = false;

            Slot.PlayerGold -= goldCost;
            Slot.PlayerArcanes -= arcanesCost;

            if (Slot.PlayerGold < 0)
            {
                Slot.PlayerGold = 0;
            }

            if(Slot.PlayerArcanes < 0)
            {
                Slot.PlayerArcanes = 0;
            }

            try
            {
                AnalyticsHelper.LogEvent("ItemIdentified",
                   new Dictionary<string, object>
                   {
                       {"EquipRarity", item.Rarity.ToString() },
                       {"GoldCost", goldCost },
                       {"ArcanesCost", arcanesCost }
                   }
               );
            }
            catch
            {
            }
        }

        /// <summary>
        /// Extract socket from Equipment: Caster's Tool 
        /// </summary>
        /// <param name="equip"></param>
        /// <param name="affix"></param>
        public static bool ExtractAffix(GameCardEquipment equip, EquipmentAffix affix)
        {
            // Moves the affix from the equipment's suffixes into the slot's loose pool and charges
            // the extraction cost, clamping balances at 0. Returns false and charges nothing when
            // the affix is not on that equipment.
            int goldCost;
            int arcanesCost = 0;
            LevelHelper.GetExtractSocketsCosts(affix, out goldCost, out arcanesCost);

            int idx = equip.Suffixes.IndexOf(affix);

            if (idx >= 0)
            {
                equip.Suffixes.RemoveAt(idx);
                Affixes.Add(affix);

                Slot.PlayerGold -= goldCost;
                Slot.PlayerArcanes -= arcanesCost;

                if (Slot.PlayerGold < 0)
                {
                    Slot.PlayerGold = 0;
                }

                if (Slot.PlayerArcanes < 0)
                {
                    Slot.PlayerArcanes = 0;
                }

                try
                {
                    AnalyticsHelper.LogEvent("SocketExtracted",
                       new Dictionary<string, object>
                       {
                           {"EquipRarity", equip.Rarity.ToString() },
                           {"GoldCost", goldCost },
                           {"ArcanesCost", arcanesCost }
                       }
                   );
                }
                catch
                {
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Enchant socket with power cube: Jeweler's Mini-Anvil
        /// </summary>
        /// <param name="equip"></param>
        /// <param name="affix"></param>
        public static bool EnchantAffix(GameCardEquipment equip, EquipmentAffix affix)
        {
            // Reverse of ExtractAffix: takes the affix out of the loose pool, adds it to the
            // equipment's suffixes and charges the enchant cost, clamping balances at 0. Returns
            // false and charges nothing when the affix is not in the pool.
            int goldCost;
            int arcanesCost = 0;
            LevelHelper.GetEnchantSocketsCosts(affix, out goldCost, out arcanesCost);

            int idx = Affixes.IndexOf(affix);

            if (idx >= 0)
            {
                Affixes.RemoveAt(idx);

                equip.Suffixes.Add(affix);

                Slot.PlayerGold -= goldCost;
                Slot.PlayerArcanes -= arcanesCost;

                if (Slot.PlayerGold < 0)
                {
                    Slot.PlayerGold = 0;
                }

                if (Slot.PlayerArcanes < 0)
                {
                    Slot.PlayerArcanes = 0;
                }

                try
                {
                    AnalyticsHelper.LogEvent("SocketEnchanted",
                       new Dictionary<string, object>
                       {
                           {"EquipRarity", equip.Rarity.ToString() },
                           {"GoldCost", goldCost },
                           {"ArcanesCost", arcanesCost }
                       }
                   );
                }
                catch
                {
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the card and charges its GoldCost.
        /// </summary>
        public static void BuyEquipment(GameCardEquipment item)
        {
            Slot.Equipments.Add(item);
            Slot.PlayerGold -= item.GoldCost;
        }

        /// <summary>
        /// Buying back charges SellCost, the same amount SellEquipment paid out.
        /// </summary>
        public static void BuyBackEquipment(GameCardEquipment item)
        {
            Slot.Equipments.Add(item);
            Slot.PlayerGold -= item.SellCost;
        }

        /// <summary>
        /// Picks the act's id list for the quest type: side, fight, horse or mercenary. Primary and
        /// any other type fall back to the primary list. Then it counts completed records whose id
        /// is in that list. Distinct compares the record objects, not their QuestId values.
        /// </summary>
        public static int GetCompletedQuestsCount(GameActInfo act, XQConsts.QuestTypes questType)
        {
            if (Slot.CompletedQuests != null)
            {
                List<string> actQuests = act.PrimaryQuestIds;

                if (questType == XQConsts.QuestTypes.Side) { actQuests = act.SideQuestIds; }
                else if (questType == XQConsts.QuestTypes.Fight) { actQuests = act.FightQuestIds; }
                else if (questType == XQConsts.QuestTypes.HorseRiding) { actQuests = act.HorseQuestIds; }
                else if (questType == XQConsts.QuestTypes.Mercenary) { actQuests = act.MercenaryQuestIds; }

                return Slot.CompletedQuests.Where(x => actQuests.Contains(x.QuestId)).Distinct().Count();
            }

            return 0;
        }

        /// <summary>
        /// True only while a non-primary quest runs with a primary parked to return to.
        /// </summary>
        public static bool IsPlayingSideQuest()
        {
            return (ActiveQuest != null && ActiveQuest.Info != null && ActiveQuest.Info.QuestType != XQConsts.QuestTypes.Primary && Slot.CurrentPrimaryQuest != null);
        }

        public static bool IsPlayingMercenaryQuest()
        {
            return (ActiveQuest != null && ActiveQuest.Info != null && ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Mercenary);
        }

        /// <summary>
        /// During a side quest this is the parked primary, otherwise the active quest. Completed
        /// locations and killed focus enemies are therefore recorded on the primary quest even
        /// while a side quest runs.
        /// </summary>
        public static QuestStatus GetCurrentPrimaryQuest()
        {
            QuestStatus status = Slot.ActiveQuest;

            if (Slot.CurrentPrimaryQuest != null)
            {
                status = Slot.CurrentPrimaryQuest;
            }

            return status;
        }

        /// <summary>
        /// A location turns unavailable once it is marked completed on the current primary quest.
        /// With no quest or no list, every location is available.
        /// </summary>
        public static bool IsLocationEnabled(string locationId)
        {
            QuestStatus questStatus = GetCurrentPrimaryQuest();

            if (questStatus != null && questStatus.CompletedLocations != null && questStatus.CompletedLocations.Contains(locationId))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fixed check against two location ids.
        /// </summary>
        public static bool IsNonRepetableLocation(string locationId)
        {
            return (locationId == "A1O1X1" || locationId == "A1O2X1");

        }

        /// <summary>
        /// Creates the list on first use. Repeated calls add the same id again.
        /// </summary>
        public static void SetLocationCompleted(string locationId)
        {
            QuestStatus questStatus = GetCurrentPrimaryQuest();

            if (questStatus != null)
            {
                if (questStatus.CompletedLocations == null)
                {
                    questStatus.CompletedLocations = new List<string>();
                }

                questStatus.CompletedLocations.Add(locationId);
            }
        }

        /// <summary>
        /// Records each focus object id once, creating the list on first use.
        /// </summary>
        public static void SetFocusEnemyKilled(string focusObjectId)
        {
            QuestStatus questStatus = GetCurrentPrimaryQuest();

            if (questStatus != null)
            {
                if (questStatus.FocusObjectsKilled == null)
                {
                    questStatus.FocusObjectsKilled = new List<string>();
                }

                if (!questStatus.FocusObjectsKilled.Contains(focusObjectId))
                {
                    questStatus.FocusObjectsKilled.Add(focusObjectId);
                }
            }
        }

        public static bool IsFocusEnemyKilled(string focusObjectId)
        {
            QuestStatus questStatus = GetCurrentPrimaryQuest();

            if (questStatus != null && questStatus.FocusObjectsKilled != null && questStatus.FocusObjectsKilled.Contains(focusObjectId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the location and focus methods, this records on the active quest itself.
        /// Duplicates are skipped according to QuestOpenable's equality, and errors are logged
        /// rather than thrown.
        /// </summary>
        public static void SetObjectOpened(string locationId, int objectId, bool isOpenable)
        {
            try
            {
                QuestStatus questStatus = ActiveQuest;

                if (questStatus == null)
                    return;

                if (questStatus.ObjectsOpened == null)
                    questStatus.ObjectsOpened = new List<QuestOpenable>();

                var openable = new QuestOpenable(locationId, objectId, isOpenable);

                if (!questStatus.ObjectsOpened.Contains(openable))
                    questStatus.ObjectsOpened.Add(openable);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        /// <summary>
        /// False whenever slot, quest, task or task info is missing; otherwise true only for a task
        /// marked TeleportDisabled.
        /// </summary>
        public static bool IsTeleportDisabled()
        {
            if (Slot != null && Slot.ActiveQuest != null && Slot.ActiveTask != null && Slot.ActiveTask.Info != null)
            {
                return (Slot.ActiveTask.Info.TaskSpecial == XQConsts.TaskSpecials.TeleportDisabled);
            }

            return false;
        }

        /// <summary>
        /// Resets each localized resource cache so the next lookup uses CurrentCulture. If one
        /// reset throws, the error is logged and the resets after it are skipped.
        /// </summary>
        public static void CultureChanged()
        {
            try
            {
                Engine.Language.XAchievRes.Reset();
                XCardsRes.Reset();
                XHelpRes.Reset();
                XIAPRes.Reset();
                XRes.Reset();
                XUIRes.Reset();

                XMonstersRes.Reset();
                XSpellsRes.Reset();
                XQuestsRes.Reset();
                XLocationsRes.Reset();
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        public static string GetRandomHeroName()
        {
            string[] names =
            {
                "Gardann",
                "Hacas",
                "Venli",
                "Aja",
                "Elida",
                "Ralas",
                "Riemit",
                "Wiling",
                "Hesisen",
                "Claga",
                "Tonand",
                "Wilsean",
                "Guthord",
                "Anneegar",
                "Laftol",
                "Phercen",
                "Ferumni",
                "Seanwaru",
                "Sota",
                "Ferelf",
                "Don",
                "Maalett",
                "Dra",
                "Dara",
                "Ricriken",
                "Crowron",
                "Chard",
                "Ceobras",
                "Ferumris",
                "Lenroc",
                "Drytrob",
                "Joanclavid",
                "Wardelf",
                "Sanlewen"
            };

            // Rnd.Next(Length) returns 0..Length-1, so each of the fixed names is equally likely.
            return names[XQGameContext.Rnd.Next(names.Length)];
        }

        /// <summary>
        /// False when purchases, or their durable product list, are not loaded.
        /// </summary>
        public static bool IsProductPurchased(string productId)
        {
            return (PurchasedItems != null &&
                    PurchasedItems.IAPDurableProducts != null &&
                    PurchasedItems.IAPDurableProducts.Contains(productId));
        }

        /// <summary>
        /// Real-time lights and fog (below) are both on only at quality level 2.
        /// </summary>
        public static bool IsRealTimeLightsEnabled()
        {
            return (Settings.QualityLevel == 2);
        }

        public static bool IsFogEnabled()
        {
            return Settings.QualityLevel == 2;
        }

        /// <summary>
        /// Charges the arcane cost of the chosen respec, clamping at 0, then refunds points. A
        /// stats respec returns the sum of the four user stats, so Str 5, Dex 2, Con 3 gives back
        /// 10 points. A skills respec returns the sum of spell levels, so ChargedHit 3 plus Stomp 1
        /// gives back 4, and it clears the spells. None changes nothing.
        /// </summary>
        public static void RespecHero(XQConsts.GameRespecResults result)
        {
            if (result != XQConsts.GameRespecResults.None)
            {
                int respecStatsCost, respecSkillsCost, respecStatsAndSkillsCost;
                LevelHelper.GetRespecCosts(out respecStatsCost, out respecSkillsCost, out respecStatsAndSkillsCost);

                if (result == XQConsts.GameRespecResults.Stats)
                {
                    Slot.PlayerArcanes -= respecStatsCost;
                }
                else if (result == XQConsts.GameRespecResults.Skills)
                {
                    Slot.PlayerArcanes -= respecSkillsCost;
                }
                else if (result == XQConsts.GameRespecResults.StatsAndSkills)
                {
                    Slot.PlayerArcanes -= respecStatsAndSkillsCost;
                }

                if (Slot.PlayerArcanes < 0)
                {
                    Slot.PlayerArcanes = 0;
                }

                // Stats
                if (result == XQConsts.GameRespecResults.Stats || result == XQConsts.GameRespecResults.StatsAndSkills)
                {
                    int numStatsPoints = Hero.Stats.UserStr + Hero.Stats.UserInt + Hero.Stats.UserDex + Hero.Stats.UserCon;

                    Hero.Stats.UserStr = 0;
                    Hero.Stats.UserInt = 0;
                    Hero.Stats.UserDex = 0;
                    Hero.Stats.UserCon = 0;

                    Hero.AvailableStatsPoints += numStatsPoints;

                    Hero.EditStats = new StdStats();
                    // Run after the stats are zeroed, since equipment requirements may no longer
                    // be met.
                    Hero.CheckHeroesEquipment();
                }

                // Skills
                if (result == XQConsts.GameRespecResults.Skills || result == XQConsts.GameRespecResults.StatsAndSkills)
                {
                    Hero.AvailableSpellPoints += Hero.Spells.Sum(x => x.SpellLevel);
                    Hero.Spells.Clear();
                }
            }
        }

        /// <summary>
        /// Charges gold and arcanes only on the first hire of an ally type, then makes the ally
        /// active. A hire record is appended on every call, including re-hires, with an empty quest
        /// id when no quest is active.
        /// </summary>
        public static void HireAllyAndActivate(Ally ally)
        {
            if (!IsAllyAlreadyHired(ally.AllyType))
            {
                Slot.PlayerGold -= ally.HireGoldCost;
                Slot.PlayerArcanes -= ally.HireArcanesCost;
            }

            Slot.Ally = ally;


            if (Slot.HiredAllies == null) { Slot.HiredAllies = new List<HiredAllyStatus>(); }

            Slot.HiredAllies.Add(
                new HiredAllyStatus()
                {
                    AllyType = ally.AllyType,
                    HireCharLevel = ally.CharLevel,
                    HireGoldCost = ally.HireGoldCost,
                    HireArcanesCost = ally.HireArcanesCost,
                    HireLocationId = Slot.LocationId,
                    HireQuestId = Slot.ActiveQuest != null ? Slot.ActiveQuest.QuestId : String.Empty
                }
            );
        }

        /// <summary>
        /// True if any hire record has this ally type.
        /// </summary>
        public static bool IsAllyAlreadyHired(XQConsts.AllyTypes allyType)
        {
            if (Slot.HiredAllies != null && Slot.HiredAllies.Count(x => x.AllyType == allyType) > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Arcane cost by act: 10 for act 1 or lower, 15 for act 2, 20 for act 3, 25 for act 4 and
        /// 30 from act 5 on.
        /// </summary>
        public static int GetReviveArcanesCost()
        {
            if (Slot.ActiveAct.ActNumber == 2)
            {
                return 15;
            }
            else if (Slot.ActiveAct.ActNumber == 3)
            {
                return 20;
            }
            else if (Slot.ActiveAct.ActNumber == 4)
            {
                return 25;
            }
            else if (Slot.ActiveAct.ActNumber >= 5)
            {
                return 30;
            }

            return 10;
        }

        public static string GetAppStoreUrl()
        {
            return "https://play.google.com/store/apps/details?id=com.zenvodor.xquestarpg1";
        }

        /// <summary>
        /// Spends unspent stat points five at a time. Each pass adds 5 stat points: on even levels
        /// Str+2, Int, Dex and Con +1 each; on odd levels Str+2, Con+2, Dex+1. HP and MP are
        /// refilled to the new maxima after each pass.
        /// </summary>
        public static void AutoIncreaseHeroesStats(bool log)
        {
            Hero hero = Hero;

            if (hero.AvailableStatsPoints > 0)
            {
                while (hero.AvailableStatsPoints > 0)
                {
                    if (hero.CharLevel % 2 == 0)
                    {
                        hero.Stats.UserInt += 1;
                        hero.Stats.UserDex += 1;
                        hero.Stats.UserCon += 1;
                        hero.Stats.UserStr += 2;
                    }
                    else
                    {
                        hero.Stats.UserCon += 2;
                        hero.Stats.UserStr += 2;
                        hero.Stats.UserDex += 1;
                    }

                    hero.AvailableStatsPoints -= 5;
                    hero.HPCurrent = hero.GetMaxHealthPoints();
                    hero.MPCurrent = hero.GetMaxMagicPoints();
                }

                if (log)
                {
                    AutoLog.LogHeroStats(hero);
                }
            }
        }

        /// <summary>
        /// Tops up potions only when HP or MP potions number fewer than 5, buying at most 4 and
        /// never more than the free inventory space. The counts are read once before the loop.
        /// </summary>
        public static void AutoBuyPotions()
        {
            const int maxBuy = 4;
            const int minPotions = 5;
            int numSpace = Hero.GetInventorySpace();

            if (numSpace > maxBuy)
            {
                numSpace = maxBuy;
            }

            int countHP = Slot.GetPotionsCount(true);
            int countMP = Slot.GetPotionsCount(false);

            if (countHP < minPotions || countMP < minPotions) //Need buy potions
            {
                for (int i = 0; i < numSpace; i++)
                {
                    int potionMpPct = 30;
                    // Each purchase is an MP potion with 30% chance unless one kind is already
                    // sufficient. With HP 2 and MP 6, every purchase is an HP potion; with HP 6
                    // and MP 2, every purchase is an MP potion.
                    bool buyMpPotion = Zenvodor.XQuestARPG1.Common.XQGameContext.RndPct(potionMpPct);

                    if (countHP >= minPotions && countMP < minPotions)
                    {
                        buyMpPotion = true;
                    }
                    else if (countHP < minPotions && countMP >= minPotions)
                    {
                        buyMpPotion = false;
                    }

                    List<XQConsts.ItemCardTypes> itemTypes = new List<XQConsts.ItemCardTypes>();

                    if (!buyMpPotion)
                    {
                        itemTypes.AddRange(new XQConsts.ItemCardTypes[] {
                            XQConsts.ItemCardTypes.PotionHP01, XQConsts.ItemCardTypes.PotionHP02,
                            XQConsts.ItemCardTypes.PotionHP03, XQConsts.ItemCardTypes.PotionHP04,
                            XQConsts.ItemCardTypes.PotionHP05 });
                    }
                    else
                    {
                        itemTypes.AddRange(new XQConsts.ItemCardTypes[] {
                            XQConsts.ItemCardTypes.PotionMP01, XQConsts.ItemCardTypes.PotionMP02,
                            XQConsts.ItemCardTypes.PotionMP03, XQConsts.ItemCardTypes.PotionMP04,
                            XQConsts.ItemCardTypes.PotionMP05 });
                    }

                    // Walks from the strongest potion (05) down and buys the first whose cost is
                    // strictly below current gold. If gold is below every price, nothing is bought
                    // on this pass.
                    for (int j = itemTypes.Count - 1; j >= 0; j--)
                    {
                        GameCardItem item = new GameCardItem(itemTypes[j]);

                        if (Slot.PlayerGold > item.GoldCost)
                        {
                            BuyItem(item);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers merchant stock for the hero's level, without bows, sorted by category and then
        /// price. It is walked from the end, so within each category the dearest items are tried
        /// first. Returns true if anything was bought.
        /// </summary>
        public static bool AutoBuyEquip()
        {
            bool buyEquipped = false;

            List<GameCardEquipment> merchantEquipments = CardsHelper.GetMerchantEquipments(Hero.CharLevel);

            XQConsts.EquipSubCategories[] excludeSubCategories = new XQConsts.EquipSubCategories[] { XQConsts.EquipSubCategories.Bow };

            merchantEquipments = merchantEquipments.Where(
                                    x => !excludeSubCategories.Contains(x.EquipmentSubCategory)).OrderBy(
                                    x => x.EquipmentCategory).ThenBy(x => x.GoldCost).ToList();

            //Buy better equipment
            for (int i = merchantEquipments.Count - 1; i >= 0; i--)
            {
                GameCardEquipment newEquip = merchantEquipments[i];

                // Gold must exceed the new price, and both the generic equip rules and
                // IsEquippable must allow the card.
                if (Slot.PlayerGold > newEquip.GoldCost && CardsHelper.IsEquipmentEquippable(newEquip, Hero) && XQContext.IsEquippable(newEquip, Hero))
                {
                    GameCardEquipment currEquip = Hero.EquipmentSlots.GetAsList().Where(x => x.EquipmentCategory == newEquip.EquipmentCategory).FirstOrDefault();

                    if (currEquip != null)
                    {
                        if (XQContext.IsBetterEquipment(Hero, currEquip, newEquip))
                        {
                            // The replaced card leaves the inventory and is credited at SellCost
                            // after the new price is paid. Gold was checked only against the
                            // purchase price.
                            Slot.Equipments.Add(newEquip);
                            Slot.Equipments.Remove(currEquip);

                            Slot.PlayerGold -= newEquip.GoldCost;
                            Slot.PlayerGold += currEquip.SellCost;

                            Hero.EquipItem(newEquip, true);
                            // Removing at the current position of a backward walk leaves the
                            // earlier indices valid.
                            merchantEquipments.Remove(newEquip);

                            AutoLog.Log("SELL", currEquip.EquipmentType.ToString(), new object[] { currEquip.SellCost.ToString("#,##0"), "SET " + currEquip.SetNumber, currEquip.Rarity.ToString(), "AFFIX: " + currEquip.Suffixes.Count });
                            AutoLog.Log("PURCHASE", newEquip.EquipmentType.ToString(), new object[] { newEquip.GoldCost.ToString("#,##0"), "SET " + newEquip.SetNumber, newEquip.Rarity.ToString(), "AFFIX: " + newEquip.Suffixes.Count });
                            buyEquipped = true;
                        }
                    }
                    else //Empty Slot
                    {
                        Slot.Equipments.Add(newEquip);

                        Slot.PlayerGold -= newEquip.GoldCost;

                        Hero.EquipItem(newEquip, true);
                        merchantEquipments.Remove(newEquip);

                        AutoLog.Log("PURCHASE", newEquip.EquipmentType.ToString(), new object[] { newEquip.GoldCost.ToString("#,##0"), "SET " + newEquip.SetNumber, newEquip.Rarity.ToString(), "AFFIX: " + newEquip.Suffixes.Count });
                        buyEquipped = true;
                    }
                }
            }

            return buyEquipped;
        }

        /// <summary>
        /// Equips each unequipped card that fits and beats the worn card of its category, or fills
        /// an empty category. Then it sells every card not worn, so afterwards the inventory holds
        /// only equipped items. Returns true if anything was equipped.
        /// </summary>
        public static bool AutoEquipBest()
        {
            bool equipped = false;

            //Equip better non equipped item
            foreach (GameCardEquipment newEquip in Slot.Equipments)
            {
                bool inUse = Hero.EquipmentSlots.GetAsList().Contains(newEquip);

                if (!inUse && CardsHelper.IsEquipmentEquippable(newEquip, Hero) && IsEquippable(newEquip, Hero))
                {
                    GameCardEquipment currEquip = Hero.EquipmentSlots.GetAsList().Where(x => x.EquipmentCategory == newEquip.EquipmentCategory).FirstOrDefault();

                    if (currEquip == null || IsBetterEquipment(Hero, currEquip, newEquip))
                    {
                        Hero.EquipItem(newEquip, true);

                        AutoLog.Log("EQUIP", newEquip.EquipmentType.ToString(), new object[] { newEquip.GoldCost.ToString("#,##0"), "SET " + newEquip.SetNumber, newEquip.Rarity.ToString(), "AFFIX: " + newEquip.Suffixes.Count });
                        equipped = true;
                    }
                }
            }

            //Sell unused items
            for (int i = Slot.Equipments.Count - 1; i >= 0; i--)
            {
                // Walked backward so Remove does not shift cards that are yet to be checked.
                GameCardEquipment equip = Slot.Equipments[i];
                bool inUse = Hero.EquipmentSlots.GetAsList().Contains(equip);

                if (!inUse)
                {
                    Slot.Equipments.Remove(equip);
                    Slot.PlayerGold += equip.SellCost;

                    AutoLog.Log("SELL", equip.EquipmentType.ToString(), new object[] { equip.SellCost.ToString("#,##0"), "SET " + equip.SetNumber, equip.Rarity.ToString(), "AFFIX: " + equip.Suffixes.Count });
                }
            }

            return equipped;
        }

        /// <summary>
        /// Refuses a shield while a two-handed weapon is held, and leg armor while the body piece
        /// already covers the legs.
        /// </summary>
        private static bool IsEquippable(GameCardEquipment equip, Hero hero)
        {
            if(equip.EquipmentCategory == XQConsts.EquipCategories.Shield && hero.Weapon.IsTwoHanded)
            {
                return false;
            }

            if (equip.EquipmentCategory == XQConsts.EquipCategories.Lower)
            {
                GameCardEquipment body = hero.EquipmentSlots.Get(XQConsts.EquipSlots.Body);

                if (body != null && body.IsIncludingLower)
                {
                    return false;
                }
            }

            return true;
        }

		/// <summary>
		/// Compares damage for weapons and armor class for armor. Accessories and belts score 0 on
		/// both sides, so only affix count and price decide for them. A new bow or staff weapon is
		/// always rejected. When the score is higher and the affix count is not lower, the new card
		/// wins; when the score is lower and the affix count is not higher, it loses. With equal
		/// scores the higher affix count wins. Any remaining case is decided by higher GoldCost,
		/// e.g. damage 25 with 1 affix against 20 with 2 affixes.
		/// </summary>
		public static bool IsBetterEquipment(Hero hero, GameCardEquipment currEquip, GameCardEquipment newEquip)
		{
			int currComparer = 0, newComparer = 0;

			if (currEquip.EquipmentCategory == XQConsts.EquipCategories.Weapon)
			{
				// Ignore 'Caster Staff' when it's Bow or Two-Handed weapons
				if (newEquip.EquipmentSubCategory == XQConsts.EquipSubCategories.Bow ||
					newEquip.EquipmentSubCategory == XQConsts.EquipSubCategories.Staff || 
					newEquip.EquipmentSubCategory == XQConsts.EquipSubCategories.StaffTH )
				{
					return false;
				}
				
				currComparer = currEquip.GetDamageForComparison(hero);
				newComparer = newEquip.GetDamageForComparison(hero);
			}
			else if (currEquip.EquipmentCategory != XQConsts.EquipCategories.Accessories &&
					 currEquip.EquipmentCategory != XQConsts.EquipCategories.Belt)
			{
				currComparer = currEquip.GetArmorClass();
				newComparer = newEquip.GetArmorClass();
			}

			//1) New equipment Armor/Dmg is better
			if (newComparer > currComparer)
			{
				if(newEquip.Suffixes.Count >= currEquip.Suffixes.Count)
				{
				    return true;
	            }
			}
			else if (newComparer < currComparer) //2) New equipment Armor/Dmg is worse
			{
				if (newEquip.Suffixes.Count <= currEquip.Suffixes.Count)
				{
				    return false;
				}
			}
			else //3) Same Total Armor/Dmg 
			{
				if (newEquip.Suffixes.Count > currEquip.Suffixes.Count)
				{
					return true;
				}
				else if (newEquip.Suffixes.Count < currEquip.Suffixes.Count)
				{
					return false;
				}
			}

			//4) Same Dmg/Armor and same sockets: Buy the most expensive equipment
			return (newEquip.GoldCost > currEquip.GoldCost);	
		}

        /// <summary>
        /// Spends spell points on the preferred spells in their listed order. A known spell goes up
        /// one level and an unknown one is learned, one point each, until the points run out. A
        /// single call raises each spell at most once, so 3 points with all five eligible go to the
        /// first three.
        /// </summary>
        public static bool AutoLearnSpells()
        {
            Hero hero = Hero;
            bool learned = false;

            if (hero.AvailableSpellPoints > 0)
            {
                List<AutoModeHeroSpell> heroSpells = AutoGetHeroPreferredSpells();
                List<GameCardSpell> learnableSpells = new List<GameCardSpell>();

                foreach (AutoModeHeroSpell heroSpell in heroSpells)
                {
                    learnableSpells.Add(new GameCardSpell(heroSpell.SpellType));
                }

                //Add again all already learned cards for comparison and refresh levels
                if (hero.Spells != null)
                {
                    // Known spells carry over their level, cooldown and binding, and IsEquipped
                    // marks them as known, so the next loop upgrades them instead of learning them
                    // again.
                    foreach (GameCardSpell spell in learnableSpells)
                    {
                        GameCardSpell heroSpell = hero.Spells.Where(x => x.SpellType == spell.SpellType).FirstOrDefault();

                        if (heroSpell != null)
                        {
                            spell.SpellLevel = heroSpell.SpellLevel;
                            spell.CurrentCooldown = heroSpell.CurrentCooldown;
                            spell.ButtonBinding = heroSpell.ButtonBinding;
                            spell.IsEquipped = true;
                            spell.Init();
                        }
                    }
                }

                foreach (GameCardSpell spell in learnableSpells)
                {
                    if (AutoIsSpellLearnEnabled(hero, spell))
                    {
                        GameCardSpell learningSpell = spell;

                        if (spell.IsEquipped)
                        {
                            learningSpell = CardsHelper.GetSpellNextLevel(spell);
                        }

                        hero.EquipSpell(learningSpell);

                        hero.AvailableSpellPoints--;
                        learned = true;

                        if (hero.AvailableSpellPoints <= 0)
                        {
                            break;
                        }
                    }
                }
            }

            return learned;
        }

        /// <summary>
        /// A known spell needs a next level whose MinHeroLevel the hero has reached, and a spell
        /// already at its top level gives false. A new spell needs its own MinHeroLevel. Unless
        /// IgnoreDependency is set, a spell past row 1 also needs a known spell of the same
        /// category and column in the row above.
        /// </summary>
        private static bool AutoIsSpellLearnEnabled(Hero hero, GameCardSpell spell)
        {
            bool learnEnabled = false;

            if (spell.IsEquipped)
            {
                GameCardSpell nextLevel = CardsHelper.GetSpellNextLevel(spell);

                if (nextLevel != null)
                {
                    if (hero.CharLevel >= nextLevel.MinHeroLevel)
                    {
                        learnEnabled = true;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (hero.CharLevel >= spell.MinHeroLevel)
                {
                    learnEnabled = true;
                }
            }

            if (learnEnabled && !spell.IgnoreDependency)
            {
                //Check if can learn the spell, based in its tree
                if (spell.TreeRow > 1 && hero.Spells.Where(x => x.SpellCategory == spell.SpellCategory && x.TreeCol == spell.TreeCol && x.TreeRow == spell.TreeRow - 1).Count() <= 0)
                {
                    return false;
                }
            }

            return learnEnabled;
        }

        /// <summary>
        /// Builds a fresh list on each call, pairing each spell with its cast percentage; list
        /// order is the order AutoLearnSpells learns in.
        /// </summary>
        public static List<AutoModeHeroSpell> AutoGetHeroPreferredSpells()
        {
            return new AutoModeHeroSpell[]
            {
                new AutoModeHeroSpell() { SpellType = XQConsts.SpellCardTypes.Berserker, PctToCast = 60 },
                new AutoModeHeroSpell() { SpellType = XQConsts.SpellCardTypes.ChargedHit, PctToCast = 70 },
                new AutoModeHeroSpell() { SpellType = XQConsts.SpellCardTypes.BladeGuard, PctToCast = 70 },
                new AutoModeHeroSpell() { SpellType = XQConsts.SpellCardTypes.Stomp, PctToCast = 45 },
                new AutoModeHeroSpell() { SpellType = XQConsts.SpellCardTypes.SwordMaster, PctToCast = 0 }
            }.ToList();
        }

        /// <summary>
        /// Returns the listed percentage, or 0 for a spell not in the list; SwordMaster is listed
        /// with 0 as well.
        /// </summary>
        public static int GetAutoSpellPct(XQConsts.SpellCardTypes spellType)
        {
            List<AutoModeHeroSpell> heroSpells = AutoGetHeroPreferredSpells();
            AutoModeHeroSpell heroSpell = heroSpells.Where(x => x.SpellType == spellType).FirstOrDefault();

            if (heroSpell != null)
            {
                return heroSpell.PctToCast;
            }

            return 0;
        }
    }
}
