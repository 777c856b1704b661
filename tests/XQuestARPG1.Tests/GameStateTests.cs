/*
 * Drives the game's static XQContext through whole-game flows and checks what it holds afterwards:
 * first-start defaults, reading back saved settings, slots, purchases and stats, new slots and
 * heroes of each class, tutorial completion, and saving, loading and deleting slots, including one
 * saved during a side quest. Each test begins with TestWorld.FreshData, directly or through
 * NewHero, because XQContext is shared static state and the class has no per-test setup.
 * Persistence is tested by changing state, calling TestWorld.Restart and then asserting on
 * XQContext, so the asserts after a restart check what survived it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class GameStateTests
    {
        /// <summary>A hero past the tutorial, as the new-game screens leave it.</summary>
        internal static Hero NewHero(bool warrior, bool ranger, bool mage)
        {
            TestWorld.FreshData();
            // False opens a slot that skips the tutorial, as the new-game test shows.
            // TutorialCompleted then gets difficulty 0, which leaves the hero in the state the
            // later tests start from.
            XQContext.CreateNewGameSlot(false);
            Hero hero = XQContext.CreateNewHero();
            XQContext.InitNewHeroClass(hero, warrior, ranger, mage);
            XQContext.TutorialCompleted(hero, 0);
            return hero;
        }

        [Fact]
        public void A_first_start_on_an_empty_folder_gives_defaults_high_quality_and_the_system_language()
        {
            TestWorld.FreshData();

            Assert.True(XQContext.IsInitialized);
            Assert.Equal(2, XQContext.Settings.QualityLevel);
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal("en", XQContext.CurrentCulture);
            Assert.Equal("en", XQContext.Settings.AppLanguage);
            Assert.Empty(XQContext.Slots.SavedSlotsInfos);
            Assert.Empty(XQContext.PurchasedItems.IAPDurableProducts);
            Assert.Empty(XQContext.Stats.Quests);
            Assert.True(XQContext.IsAdsEnabled);
        }

        [Fact]
        public void A_start_on_saved_files_reads_settings_slots_purchases_and_stats_and_applies_them()
        {
            NewHero(true, false, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            XQContext.Settings.AppLanguage = "it";
            XQContext.Settings.QualityLevel = 0;
            XQContext.Settings.IsFPSLimitEnabled = true;
            XQContext.Settings.Save();
            // Only the settings get an explicit Save; the purchase is expected to survive the
            // restart through AddDurableProduct alone.
            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");

            TestWorld.Restart();

            Assert.Single(XQContext.Slots.SavedSlotsInfos);
            Assert.True(XQContext.IsProductPurchased("aql_act2pack"));
            // Owning aql_act2pack is expected to switch ads off.
            Assert.False(XQContext.IsAdsEnabled);
            // The count of 1 comes from the BeginNewAct call on act 1 above.
            Assert.Equal(1, XQContext.Stats.GetQuest("Q1_01P").StartedCount);
            Assert.Equal("it", XQContext.CurrentCulture);
            // A translated string shows that the Italian texts were loaded, not just the culture
            // name set.
            Assert.Equal("Errore", XRes.GetString("stdErrorTitle"));
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            // 30 rather than the 60 of the first start is expected because IsFPSLimitEnabled was
            // set before the settings were saved.
            Assert.Equal(30, Application.targetFrameRate);
        }

        [Fact]
        public void A_new_game_with_the_tutorial_is_saved_at_once_and_one_without_is_not()
        {
            TestWorld.FreshData();
            XQContext.CreateNewGameSlot(true);
            // Finding the current slot id in the saved list is how the test shows the tutorial
            // slot was written at creation.
            Assert.NotNull(XQContext.Slots.GetSlotById(XQContext.Slot.SlotId));
            Assert.True(XQContext.IsTutorial);
            Assert.Equal(0, XQContext.ActiveAct.ActNumber);
            Assert.Equal(1, XQContext.Hero.CharLevel);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);

            // This second call replaces the current slot. The tutorial slot from the first call
            // stays listed and this one is not saved, which is why SavedSlotsInfos holds exactly
            // one entry.
            XQContext.CreateNewGameSlot(false);
            Assert.Null(XQContext.Slots.GetSlotById(XQContext.Slot.SlotId));
            Assert.True(XQContext.Slot.IsTutorialSkipped);
            Assert.False(XQContext.IsTutorial);
            Assert.Equal("A1BASE", XQContext.LocationId);
            Assert.Equal(1, XQContext.ActiveAct.ActNumber);
            Assert.Single(XQContext.Slots.SavedSlotsInfos);
        }

        [Fact]
        public void A_new_hero_gets_ten_points_and_basic_gear_and_each_class_its_weapon_stats_and_first_spell()
        {
            TestWorld.FreshData();
            // A hero made without InitNewHeroClass already holds a sword and ten unspent points.
            // Each class row below checks how InitNewHeroClass spends those points.
            Hero hero = XQContext.CreateNewHero();
            Assert.Equal(10, hero.AvailableStatsPoints);
            Assert.Equal(4, hero.EquipmentSlots.GetAsList().Count);
            Assert.Equal(XQConsts.EquipCardTypes.Sword01, hero.Weapon.EquipmentType);

            // Each row's Str, Dex, Int and Con add up to ten (5+2+0+3, 2+6+0+2, 0+1+6+3), which
            // matches the ten points a fresh hero has and the zero left afterwards.
            var classes = new[]
            {
                new { W = true, R = false, M = false, Weapon = XQConsts.EquipCardTypes.Sword01, Spell = XQConsts.SpellCardTypes.ChargedHit, Str = 5, Dex = 2, Int = 0, Con = 3 },
                new { W = false, R = true, M = false, Weapon = XQConsts.EquipCardTypes.Bow01, Spell = XQConsts.SpellCardTypes.Multishot, Str = 2, Dex = 6, Int = 0, Con = 2 },
                new { W = false, R = false, M = true, Weapon = XQConsts.EquipCardTypes.Staff01, Spell = XQConsts.SpellCardTypes.Fireball, Str = 0, Dex = 1, Int = 6, Con = 3 },
            };
            foreach (var c in classes)
            {
                // A new hero for each class keeps one class's stats and spell from carrying into
                // the next row.
                hero = XQContext.CreateNewHero();
                XQContext.InitNewHeroClass(hero, c.W, c.R, c.M);
                Assert.Equal(c.Weapon, hero.Weapon.EquipmentType);
                Assert.Equal(new[] { c.Str, c.Dex, c.Int, c.Con }, new[] { hero.Stats.UserStr, hero.Stats.UserDex, hero.Stats.UserInt, hero.Stats.UserCon });
                Assert.Equal(0, hero.AvailableStatsPoints);
                GameCardSpell spell = Assert.Single(hero.Spells);
                Assert.Equal(c.Spell, spell.SpellType);
                Assert.Equal(1, spell.ButtonBinding);
            }
        }

        [Fact]
        public void Completing_the_tutorial_saves_the_hero_in_act_1_with_starting_kit_and_marks_the_tutorial_played()
        {
            TestWorld.FreshData();
            XQContext.CreateNewGameSlot(true);
            // This gold is set before the tutorial is completed, so the test can see
            // TutorialCompleted reset it to 0.
            XQContext.Slot.PlayerGold = 500;
            Hero hero = XQContext.CreateNewHero();
            XQContext.InitNewHeroClass(hero, false, true, false);
            XQContext.TutorialCompleted(hero, 1);

            Assert.Same(hero, XQContext.Hero);
            Assert.Equal(0, XQContext.Slot.PlayerGold);
            Assert.Equal(1, XQContext.Slot.GameDifficulty);
            Assert.Equal(XQConsts.AllyTypes.default_knight, XQContext.Ally.AllyType);
            // Assert.Equal on the two sequences compares them element by element, so the slot's
            // equipment list must match the hero's equipped cards in the same order.
            Assert.Equal(hero.EquipmentSlots.GetAsList(), XQContext.Equipments);
            Assert.Equal(2, XQContext.Slot.GetPotionsCount(true));
            Assert.Equal(2, XQContext.Slot.GetPotionsCount(false));
            Assert.Single(XQContext.Items, x => x.ItemType == XQConsts.ItemCardTypes.ScrollOfTeleportation);
            Assert.Equal("A1BASE", XQContext.LocationId);
            Assert.Equal(XQConsts.SlotSaveTypes.ActCompleted, XQContext.Slots.GetSlotById(XQContext.Slot.SlotId).SaveType);

            // IsTutorialPlayed is checked only after a restart, so it has to have been stored with
            // the saved settings.
            TestWorld.Restart();
            Assert.True(XQContext.Settings.IsTutorialPlayed);
        }

        [Fact]
        public void A_saved_slot_loads_back_after_a_restart_with_the_same_hero_money_gear_quest_and_place_and_is_deleted()
        {
            Hero hero = NewHero(false, false, true);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            // One completed task is expected to leave TaskId 1 (EnterTheForest) active, and the
            // load must restore that task.
            XQContext.ActiveTaskCompleted();
            XQContext.Slot.PlayerGold = 1234;
            XQContext.Slot.PlayerArcanes = 7;
            // Rare boots with affixes give the reload a card with suffixes and a gold cost that
            // can be compared field by field.
            GameCardEquipment boots = new GameCardEquipment(XQConsts.EquipCardTypes.BootsLeather, XQConsts.EquipRarities.C_Rare, 1);
            boots.InitAffixes(3, 2);
            XQContext.Equipments.Add(boots);
            // The boots go into both the equipment list and the hero's boots slot. After loading,
            // Assert.Same checks that both refer to one object, not two copies.
            hero.EquipItem(boots, true);
            XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.TaskCompleted);
            string slotId = XQContext.Slot.SlotId;

            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));

            Hero loaded = XQContext.Hero;
            Assert.Equal(hero.Name, loaded.Name);
            Assert.Equal(6, loaded.Stats.UserInt);
            Assert.Equal(XQConsts.EquipCardTypes.Staff01, loaded.Weapon.EquipmentType);
            Assert.Equal(XQConsts.SpellCardTypes.Fireball, loaded.Spells.Single().SpellType);
            Assert.Equal(1234, XQContext.Slot.PlayerGold);
            Assert.Equal(7, XQContext.Slot.PlayerArcanes);
            Assert.Equal(5, XQContext.Items.Count);
            GameCardEquipment loadedBoots = loaded.EquipmentSlots.Get(XQConsts.EquipSlots.Boots);
            Assert.Same(loadedBoots, XQContext.Equipments.Single(x => x.Equals(boots)));
            Assert.Equal(boots.Suffixes.Select(x => x.Type), loadedBoots.Suffixes.Select(x => x.Type));
            Assert.Equal(boots.GoldCost, loadedBoots.GoldCost);
            Assert.Equal("Q1_01P", XQContext.ActiveQuest.QuestId);
            Assert.Equal(1, XQContext.ActiveTask.TaskId);
            Assert.Equal("EnterTheForest", XQContext.ActiveTask.TaskCode);
            Assert.Equal("A1BASE", XQContext.LocationId);

            // The path is read before DeleteGameSlot because afterwards GetSlotById returns null
            // and the FileName is gone.
            string file = Path.Combine(Application.persistentDataPath, XQContext.Slots.GetSlotById(slotId).FileName);
            XQContext.DeleteGameSlot(slotId);
            // The restart shows that the deletion was stored, not only applied in memory.
            TestWorld.Restart();
            Assert.Null(XQContext.Slots.GetSlotById(slotId));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void A_slot_that_skips_the_tutorial_joins_the_list_when_first_saved()
        {
            TestWorld.FreshData();
            XQContext.CreateNewGameSlot(false);
            // A slot that skips the tutorial is not written at creation, so nothing is listed
            // after the restart.
            TestWorld.Restart();
            Assert.Empty(XQContext.Slots.SavedSlotsInfos);

            XQContext.CreateNewGameSlot(false);
            // Two saves into the same slot are expected to leave a single entry that carries the
            // later save type.
            XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.NewSlot);
            XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.GameCheckpoint);
            TestWorld.Restart();
            Assert.Equal(XQConsts.SlotSaveTypes.GameCheckpoint, Assert.Single(XQContext.Slots.SavedSlotsInfos).SaveType);
        }

        [Fact]
        public void Changed_settings_are_applied_and_read_back_after_a_restart()
        {
            TestWorld.FreshData();
            XQContext.Settings.IsMusicOn = false;
            XQContext.Settings.IsBloodDisabled = true;
            XQContext.Settings.CameraDistance = 2;
            XQContext.Settings.QualityLevel = 1;
            XQContext.Settings.Save();
            // ApplyQualitySettings is called explicitly before QualitySettings is checked. Quality
            // level 1 is also expected to turn real-time lights off.
            XQContext.ApplyQualitySettings();
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.False(XQContext.IsRealTimeLightsEnabled());

            TestWorld.Restart();
            Assert.False(XQContext.Settings.IsMusicOn);
            // IsSoundOn was never changed, so this checks that an untouched setting keeps its
            // default across the reload.
            Assert.True(XQContext.Settings.IsSoundOn);
            Assert.True(XQContext.Settings.IsBloodDisabled);
            Assert.Equal(2, XQContext.Settings.CameraDistance);
            Assert.Equal(1, XQContext.Settings.QualityLevel);
        }

        [Fact]
        public void A_slot_saved_during_a_side_quest_loads_back_with_its_parked_quest_and_saves_into_the_same_entry()
        {
            NewHero(true, false, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            XQContext.ActiveTaskCompleted();
            // Two completed tasks are expected to bring the main quest to FindCave. The side quest
            // parks that task, and abandoning it should return to it.
            XQContext.ActiveTaskCompleted();
            Domain.Quests.QuestInfo side = QuestsHelper.GetQuestInfo("Q1_02S");
            // Nothing else saves before the restart, so the test relies on BeginSideQuest having
            // saved the slot.
            XQContext.BeginSideQuest(side, side.Tasks[0]);
            string slotId = XQContext.Slot.SlotId;

            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));
            Assert.True(XQContext.IsPlayingSideQuest());
            Assert.Equal("KillCreatures", XQContext.ActiveTask.TaskCode);
            // Abandoning is expected to bring back the parked main-quest task and to save into the
            // same entry, as the single SideQuestAbandoned entry shows.
            XQContext.AbandonSideQuest(false);

            Assert.Equal("FindCave", XQContext.ActiveTask.TaskCode);
            Assert.Equal(XQConsts.SlotSaveTypes.SideQuestAbandoned, Assert.Single(XQContext.Slots.SavedSlotsInfos).SaveType);
        }
    }
}
