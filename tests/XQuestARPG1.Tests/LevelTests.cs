using System;
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controllers.Props;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Panels;
using static Zenvodor.XQuestARPG1.Tests.TestWorld;
using Object = UnityEngine.Object;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// Game levels on the stand-in. The level prefabs get the named parts their panels look up
    /// (as the prefabs hold them); a level's own objects (placeholders, quest objects, chests,
    /// checkpoints, spawners) are placed under the scene before it opens, as its scene file holds
    /// them.
    /// </summary>
    public class LevelTests
    {
        private static T PrefabPanel<T>(string path) where T : Component
        {
            T panel = SceneManager.CreateFilled<T>(Resources.Load<GameObject>(path).transform);
            foreach (GameFillableBar bar in panel.GetComponentsInChildren<GameFillableBar>(true))
            {
                Child(bar.transform, "Fill", typeof(Image));
            }
            return panel;
        }

        private static void ShapeLevelPrefabs()
        {
            Transform controls = Resources.Load<GameObject>("GameScene/CONTROLS").transform;
            foreach (string button in new[] { "BtnAttack", "BtnRoll", "BtnPause", "BtnHeroManagement", "BtnPotionHP", "BtnPotionMP" })
            {
                Child(controls, button, typeof(TouchButton));
            }
            Child(controls, "BtnInventory", typeof(TouchButton), typeof(TouchButtonSpriteAnimator));
            foreach (string text in new[] { "TxtInventoryCount", "TxtPotionHPCount", "TxtPotionMPCount" })
            {
                Child(controls, text, typeof(Text));
            }
            Child(controls, "ImgLevelUp", typeof(Image));
            Child(controls, "ImgLevelUpSkills", typeof(Image));
            for (int i = 1; i <= 8; i++)
            {
                Child(controls, "BtnCast" + i, typeof(TouchButton), typeof(TouchButtonAnimatorExtended));
            }
            PrefabPanel<GameCharacterInfoPanel>("GameScene/UI/GameHeroInfoPanel");
            PrefabPanel<GameCharacterInfoPanel>("GameScene/UI/GameAllyInfoPanel").IsAlly = true;
            PrefabPanel<GameEnemyInfoPanel>("GameScene/UI/GameEnemyInfoPanel");
            PrefabPanel<GameAllyQuestInfoPanel>("GameScene/UI/GameAllyQuestInfoPanel");
        }

        /// <summary>An act-3 warrior (or mage) playing quest questId at the task taskCode.</summary>
        internal static void Act3Slot(string questId, string taskCode, bool mage = false)
        {
            GameStateTests.NewHero(!mage, false, mage);
            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(3));
            XQContext.BeginPrimaryQuest(questId);
            while (XQContext.ActiveTask.Info.TaskCode != taskCode)
            {
                XQContext.ActiveTaskCompleted();
            }
        }

        /// <summary>
        /// The level scene T, its inspector fields filled as SceneManager.LoadScene fills them, with
        /// the objects content places under it; it opens (Awake) after them and starts on the
        /// first frame (the characters it makes start on the next).
        /// </summary>
        internal static T Open<T>(Action<Transform> content) where T : GameScene
        {
            ShapeLevelPrefabs();
            GameObject closed = new GameObject("Closed");
            closed.SetActive(false);
            T scene = SceneManager.CreateFilled<T>(closed.transform);
            Child(scene.transform, "Hero", typeof(CharPlaceholder));
            CharPlaceholder ally = Child(scene.transform, "Ally", typeof(CharPlaceholder)).GetComponent<CharPlaceholder>();
            ally.Placeholder = Child(ally.transform, "Mesh", typeof(Placeholder)).GetComponent<Placeholder>();
            content(scene.transform);
            scene.transform.SetParent(null);
            Object.Destroy(closed);
            FrameLoop.Step();
            return scene;
        }

        private static QuestController Quest(Transform scene, string questId, params int[] taskIds)
        {
            QuestController quest = Child(scene, questId, typeof(QuestController)).GetComponent<QuestController>();
            quest.QuestId = questId;
            foreach (int id in taskIds)
            {
                Child(quest.transform, "Task" + id, typeof(QuestTaskController)).GetComponent<QuestTaskController>().TaskId = id;
            }
            return quest;
        }

        private static QuestTaskController Task(QuestController quest, int taskId)
        {
            return quest.GetComponentsInChildren<QuestTaskController>(true).Single(x => x.TaskId == taskId);
        }

        [Fact]
        public void A_level_starts_with_hero_ally_and_HUD_shows_the_active_task_and_restores_saved_chests_and_checkpoints()
        {
            Act3Slot("Q3_02P", "EnterFort1");
            ShapeLevelPrefabs();
            A3O2Scene loaded = MenuScenesTests.Load<A3O2Scene>("A3O2");
            Assert.Same(XQContext.Hero, loaded.GetComponentInChildren<HeroController>().Char);
            Assert.NotNull(GameActionsPanel.Instance);
            Assert.Equal(XQContext.ActiveTask.Info.GetTaskDescription(), loaded.GetComponentInChildren<GameActiveTaskInfoPanel>().textTxtTaskDesc.text);
            Assert.Equal(0, FrameLoop.Errors);

            FrameLoop.Reset();
            XQContext.SetObjectOpened("A3O2", 2, true);
            // Breakables count openables in their hierarchy numbering: Barrel1 is 2.
            XQContext.SetObjectOpened("A3O2", 2, false);
            XQContext.SaveGameCheckpoint("A3O2", 1);
            A3O2Scene scene = Open<A3O2Scene>(level =>
            {
                Quest(level, "Q3_02P", 2, 3, 4);
                for (int i = 1; i <= 2; i++)
                {
                    Child(level, "Chest" + i, typeof(OpenableObject));
                    Child(level, "Barrel" + i, typeof(BreakableObject));
                    Child(level, "Checkpoint" + i, typeof(SaveCheckpoint)).transform.position = new Vector3(5f * i, 0f, 0f);
                }
            });
            FrameLoop.Step();

            Assert.Equal(new Vector3(10f, 0f, 0f), scene.GetComponentInChildren<HeroController>().transform.position);
            Assert.Same(XQContext.Ally, scene.GetComponentInChildren<AllyController>().Char);
            Assert.Equal(2, scene.GetComponentsInChildren<GameCharacterInfoPanel>().Length);
            Assert.True(scene.gameObject.FindByName("Task2").activeSelf && !scene.gameObject.FindByName("Task3").activeSelf);
            Assert.Equal(new[] { "Barrel2", "Chest1" }, scene.GetComponentsInChildren<BreakableObject>().Select(x => x.name).OrderBy(x => x).ToArray());
            Assert.Equal(0, FrameLoop.Errors);
        }

        /// <summary>
        /// The one enemy of the level, spawned out of its sight of the hero (so it has not
        /// fought), now standing still at position.
        /// </summary>
        private static EnemyController Frozen(GameScene scene, Vector3 position)
        {
            EnemyController enemy = Assert.Single(scene.GetComponentsInChildren<EnemyController>());
            enemy.canAction = false;
            enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().ResetPath();
            enemy.transform.position = position;
            return enemy;
        }

        /// <summary>
        /// Every roll gives value, within the asked range: at the top (int.MaxValue) no dodge,
        /// block, miss, critical hit or stun and damage at the top of its range; at 0 every chance
        /// passes.
        /// </summary>
        private sealed class Roll : System.Random
        {
            private readonly int value;

            public Roll(int value)
            {
                this.value = value;
            }

            public override int Next(int maxValue) { return Math.Max(0, Math.Min(value, maxValue - 1)); }
            public override int Next(int minValue, int maxValue) { return Math.Max(minValue, Math.Min(value, maxValue - 1)); }
        }

        private static float Flat(Vector3 v)
        {
            return new Vector2(v.x, v.z).magnitude;
        }

        private static EnemyRegionSpawner Spawner(Transform parent, XQConsts.EnemiesTypes type, XQConsts.EnemiesGrades grade, Vector3 position)
        {
            EnemyRegionSpawner spawner = Child(parent, "Region", typeof(EnemyRegionSpawner)).GetComponent<EnemyRegionSpawner>();
            spawner.transform.position = position;
            spawner.EnemyType = type;
            spawner.EnemyGrade = grade;
            spawner.RandomVariant = false;
            spawner.EnemyVariant = XQConsts.EnemiesVariants.warrior;
            return spawner;
        }

        /// <summary>What one attack takes from a target at full health, once the attacker is free to act.</summary>
        private static int Damage(CharBaseController target, Action attack)
        {
            FrameLoop.Run(60);
            int max = target.Char.GetMaxHealthPoints();
            target.Char.HPCurrent = max;
            attack();
            for (int frame = 0; frame < 60 && target.Char.HPCurrent == max; frame++)
            {
                FrameLoop.Step();
            }
            return max - target.Char.HPCurrent;
        }

        [Fact]
        public void A_melee_hit_a_shot_and_a_spell_damage_an_enemy_by_the_rules_and_its_death_gives_XP_and_completes_the_kill_task()
        {
            Act3Slot("Q3_02P", "KillMiniBoss", true);
            XQContext.Slot.Ally = null;
            A3O2Scene scene = Open<A3O2Scene>(level =>
            {
                Task(Quest(level, "Q3_02P", 3, 4), 3).CompleteOnBossKilled = true;
                Spawner(level, XQConsts.EnemiesTypes.skeleton, XQConsts.EnemiesGrades.miniboss, new Vector3(0f, 0f, 25f));
            });
            XQGameContext.Rnd = new Roll(int.MaxValue);
            HeroController hero = scene.GetComponentInChildren<HeroController>();
            EnemyController enemy = Frozen(scene, new Vector3(0f, 0f, 1.5f));
            float armour = 1f - enemy.Char.GetCurrentDamageReduction();
            int top = hero.Char.GetCurrentDamage()[1];
            GameCardSpell fireball = XQContext.Hero.Spells[0];
            var hit = fireball.Effects.Where(x => x.Target == XQConsts.SpellCardTarget.Enemy && x.Length == GameCardSpell.SpellLengths.Instant).ToList();

            Assert.Equal((int)(top * armour), Damage(enemy, () => hero.AttackMelee()));
            Assert.Equal((int)(top * armour), Damage(enemy, () => Press("Attack")));
            Assert.Equal((int)((top * hit.Where(x => x.EffectType == GameCardSpell.EffectTypes.DamageFactor).Sum(x => x.Value) + hit.Where(x => x.EffectType == GameCardSpell.EffectTypes.AddFireDamage).Sum(x => x.Value)) * armour),
                Damage(enemy, () => Press("Cast1")));
            // The shaman's shadow pillar, of damage factor 0, only weakens.
            GameCardSpell pillar = new Domain.Chars.Ally(XQConsts.AllyTypes.shaman1, 1).Spells.Single(x => x.SpellType == XQConsts.SpellCardTypes.AllyShadowPillar);
            Assert.Equal(0, Damage(enemy, () => scene.HandleProjectileAttack(hero, enemy, pillar, 1f, null)));
            // Without a weapon the swing still lands, in the 40-degree cone.
            GameCardEquipment weapon = XQContext.Hero.Weapon;
            XQContext.Hero.UnequipItem(weapon);
            Assert.Equal(Math.Max(1, (int)(hero.Char.GetCurrentDamage()[1] * armour)), Damage(enemy, () => hero.AttackMelee()));
            XQContext.Hero.EquipItem(weapon, false);

            long xp = XQContext.Hero.CurrentXP;
            FrameLoop.Run(60);
            enemy.Char.HPCurrent = 1;
            // A roll of 8 loots the ninth accessory, of 3 slots, rolled with 4: its rarity is that of the slots it keeps.
            XQGameContext.Rnd = new Roll(8);
            hero.AttackMelee();
            FrameLoop.Run(30);
            Assert.Equal(xp + enemy.Char.XPPerKill, XQContext.Hero.CurrentXP);
            Assert.Equal("EnterFort2", XQContext.ActiveTask.Info.TaskCode);
            Enter(scene.GetComponentsInChildren<PickableObject>().Single(x => x.IsEquipment), hero.GetComponent<CharacterController>());
            GameCardEquipment loot = XQContext.Equipments.Last();
            Assert.Equal(CardsHelper.GetEquipmentRarity(loot.SuffixesSlots, loot.Suffixes.Count), loot.Rarity);
            Assert.Equal(0, FrameLoop.Errors);
        }

        private static void Breakables(Transform level)
        {
            foreach (var item in new[] { new { Name = "Chest", Type = typeof(OpenableObject), Z = 1.5f }, new { Name = "Barrel", Type = typeof(BreakableObject), Z = -1.5f } })
            {
                GameObject breakable = Child(level, item.Name, item.Type, typeof(BoxCollider));
                breakable.transform.position = new Vector3(0f, 0f, item.Z);
                breakable.layer = XQContext.Layers.Breakable;
            }
            Child(level, "Checkpoint", typeof(SaveCheckpoint), typeof(BoxCollider)).transform.position = new Vector3(3f, 0f, 0f);
        }

        [Fact]
        public void A_chest_and_a_barrel_break_once_drop_their_loot_and_stay_open_after_a_save()
        {
            Act3Slot("Q3_02P", "EnterFort1");
            A3O2Scene scene = Open<A3O2Scene>(Breakables);
            XQGameContext.Rnd = new Roll(int.MaxValue);
            HeroController hero = scene.GetComponentInChildren<HeroController>();
            foreach (string name in new[] { "Chest", "Barrel" })
            {
                BreakableObject breakable = scene.gameObject.FindByName<BreakableObject>(name);
                hero.transform.LookAt(breakable.transform);
                for (int attack = 0; attack < 2; attack++)
                {
                    FrameLoop.Run(60);
                    hero.AttackMelee();
                }
                FrameLoop.Run(30);
                Assert.True(breakable.HasBeenOpened);
            }
            // The chest drops gold and equipment, the barrel (no 60% gold roll) nothing.
            Assert.Equal(2, scene.GetComponentsInChildren<PickableObject>().Length);

            Enter(scene.GetComponentInChildren<SaveCheckpoint>(), hero.GetComponent<CharacterController>());
            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.SavedSlotsInfos.Single());
            scene = Open<A3O2Scene>(Breakables);
            FrameLoop.Step();

            Assert.Empty(scene.GetComponentsInChildren<BreakableObject>());
            Assert.Equal(new Vector3(3f, 0f, 0f), scene.GetComponentInChildren<HeroController>().transform.position);
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void An_enemy_wanders_charges_pursues_to_attack_range_facing_its_foe_falls_back_and_flees_when_hurt()
        {
            Act3Slot("Q3_02P", "EnterFort1");
            XQContext.Slot.Ally = null;
            Vector3 spawn = new Vector3(0f, 0f, 30f);
            A3O2Scene scene = Open<A3O2Scene>(level => Spawner(level, XQConsts.EnemiesTypes.troll_giant, XQConsts.EnemiesGrades.regular, spawn));
            XQGameContext.Rnd = new Roll(0);
            HeroController hero = scene.GetComponentInChildren<HeroController>();
            FrameLoop.Step();
            EnemyController troll = scene.GetComponentInChildren<EnemyController>();
            UnityEngine.AI.NavMeshAgent agent = troll.GetComponent<UnityEngine.AI.NavMeshAgent>();
            var state = typeof(EnemyController).GetField("state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var states = new List<string>();
            float wander = 0f, attack = float.MaxValue, fallback = 0f, flee = 0f;
            for (int frame = 0; frame < 420; frame++)
            {
                if (frame == 100)
                {
                    // The hero comes within its sight and its charge spell's reach.
                    hero.transform.position = new Vector3(troll.transform.position.x, 0f, troll.transform.position.z - 7f);
                }
                FrameLoop.Step();
                string now = state.GetValue(troll).ToString();
                if (states.LastOrDefault() != now)
                {
                    states.Add(now);
                    if (states.Count == 5)
                    {
                        // Badly hurt after its first fallback.
                        troll.Char.HPCurrent = troll.Char.GetMaxHealthPoints() / 10;
                    }
                }
                Vector3 toHero = hero.transform.position - troll.transform.position;
                if (now == "Idle")
                {
                    wander = Math.Max(wander, Vector3.Distance(troll.transform.position, spawn));
                }
                else if (now == "Charge" && !agent.isStopped)
                {
                    Assert.Equal(15f, agent.speed);
                }
                else if (now == "Pursue" && agent.isStopped && states.Contains("Charge"))
                {
                    attack = Math.Min(attack, Flat(toHero));
                    Assert.True(Vector3.Dot(troll.transform.forward, new Vector3(toHero.x, 0f, toHero.z).normalized) > 0.99f);
                }
                else if (now == "Fallback")
                {
                    fallback = Math.Max(fallback, Flat(toHero));
                }
                else if (now == "Flee")
                {
                    flee = Math.Max(flee, Flat(toHero));
                }
            }

            Assert.Equal(new[] { "Idle", "Charge", "Pursue", "Fallback", "Pursue", "Flee" }, states.Take(6));
            // Around its spawn point: legs of 3 units, a second one begun.
            Assert.InRange(wander, 2.5f, 6f);
            Assert.True(attack < troll.GetMeleeAttackDistance() && fallback > attack && flee > 4f, attack + " " + fallback + " " + flee);
            // Lured 15 units off and then left by its foe, it wanders back around its spawn point.
            hero.transform.position = new Vector3(0f, 0f, -200f);
            troll.transform.position = spawn + new Vector3(0f, 0f, -15f);
            agent.ResetPath();
            FrameLoop.Run(450);
            Assert.InRange(Vector3.Distance(troll.transform.position, spawn), 0f, 6f);
            Assert.Equal(0, FrameLoop.Errors);
        }

        private static PickableObject Pickable(Transform level, XQConsts.ItemCardTypes type, int questCounterId)
        {
            PickableObject pickable = SceneManager.CreateFilled<PickableObject>(level);
            pickable.ItemType = type;
            pickable.QuestCounterId = questCounterId;
            return pickable;
        }

        [Fact]
        public void Loot_goes_to_the_inventory_with_a_toast_and_quest_items_count_for_their_task()
        {
            Act3Slot("Q3_02P", "FindPieces");
            A3O2Scene scene = Open<A3O2Scene>(level =>
            {
                Pickable(level, XQConsts.ItemCardTypes.PotionMP01, 0);
                for (int id = 1; id <= 4; id++)
                {
                    Pickable(level, XQConsts.ItemCardTypes.QuestWayStonePiece, id);
                }
            });
            Collider hero = scene.GetComponentInChildren<HeroController>().GetComponent<CharacterController>();
            PickableObject[] pickables = scene.GetComponentsInChildren<PickableObject>();
            int items = XQContext.Items.Count;

            // Touched twice before it goes, it is picked up once.
            Enter(pickables[0], hero);
            Enter(pickables[0], hero);
            FrameLoop.Step();
            Assert.Equal(XQConsts.ItemCardTypes.PotionMP01, XQContext.Items.Skip(items).Single().ItemType);
            Assert.Equal(XQContext.Items.Last().Name, scene.gameObject.FindByName("CanvasPickup").GetComponentInChildren<GamePickupPanel>().txtItemName.text);

            for (int piece = 1; piece <= 3; piece++)
            {
                Enter(pickables[piece], hero);
                FrameLoop.Step();
            }
            Assert.Equal("3/4", scene.GetComponentInChildren<GameActiveTaskInfoPanel>().counterTxtCount.text);
            Assert.Equal(new[] { 1, 2, 3 }, XQContext.ActiveTask.TaskCounterItemIds);
            Enter(pickables[4], hero);
            Assert.Equal("FindLastPiece", XQContext.ActiveTask.Info.TaskCode);
            Assert.Equal(items + 1, XQContext.Items.Count);
            FrameLoop.Run(200);
            Assert.Empty(scene.GetComponentsInChildren<PickableObject>());
            Assert.Equal(0, FrameLoop.Errors);
        }

        /// <summary>A base location; the engine scenes of the bases have no script class of their own.</summary>
        public class TestBaseScene : GameScene
        {
            public override string SceneLocationId
            {
                get { return "A3BASE"; }
            }
        }

        private static T Service<T>(Transform level, string name) where T : Component
        {
            return Child(level, name, typeof(T)).GetComponent<T>();
        }

        [Fact]
        public void Pause_inventory_respec_board_merchant_and_teleport_open_from_the_level_and_their_results_apply()
        {
            Act3Slot("Q3_02P", "TalkToVillagers");
            XQContext.Slot.PlayerArcanes = 10;
            GameTeleport teleport = null;
            TestBaseScene scene = Open<TestBaseScene>(level =>
            {
                Service<NpcMerchantController>(level, "Merchant");
                Service<NpcRespecController>(level, "Respec");
                Service<GameMercenaryBoard>(level, "Board");
                teleport = Service<GameTeleport>(level, "Teleport");
                teleport.LocationId = "A3O2";
            });
            FrameLoop.Step();
            Collider hero = scene.GetComponentInChildren<HeroController>().GetComponent<CharacterController>();

            Press("PauseGame");
            GamePauseWindow pause = scene.GetComponentInChildren<GamePauseWindow>();
            Assert.True(pause.IsOpen && Time.timeScale == 0f);
            pause.ButtonCloseClicked();
            Assert.Equal(1f, Time.timeScale);

            XQContext.Hero.HPCurrent = 1;
            Press("Inventory");
            GameInventoryWindow inventory = scene.GetComponentInChildren<GameInventoryWindow>();
            Assert.True(inventory.IsOpen && Time.timeScale == 0f);
            Assert.True(scene.UseInventoryItem(XQContext.Items.First(x => x.ItemType == XQConsts.ItemCardTypes.PotionHP01)));
            Assert.True(XQContext.Hero.HPCurrent > 1);
            inventory.Hide();
            Assert.Equal(1f, Time.timeScale);

            Enter(scene.GetComponentInChildren<NpcRespecController>(), hero);
            GameRespecWindow respec = scene.GetComponentInChildren<GameRespecWindow>();
            Assert.True(respec.IsOpen && Time.timeScale == 0f);
            respec.RespecStatsClicked();
            Assert.True(XQContext.Hero.AvailableStatsPoints == 10 && XQContext.Hero.Stats.UserStr == 0 && XQContext.Slot.PlayerArcanes == 0 && Time.timeScale == 1f);

            Enter(scene.GetComponentInChildren<GameMercenaryBoard>(), hero);
            GameMercenaryWindow board = scene.GetComponentInChildren<GameMercenaryWindow>();
            Assert.True(board.IsOpen && Time.timeScale == 0f);
            board.Hide();
            Assert.Equal(1f, Time.timeScale);

            Enter(scene.GetComponentInChildren<NpcMerchantController>(), hero);
            GameMerchantWindow merchant = scene.GetComponentInChildren<GameMerchantWindow>();
            Assert.True(merchant.IsOpen);
            merchant.ButtonShopClicked();
            Assert.Equal(XQConsts.ManagementModes.Shop, XQContext.ShopMode);

            Enter(teleport, hero);
            scene.GetComponentInChildren<ConfirmDialog>().ButtonYesClicked();
            FrameLoop.Step();
            Assert.Equal("A3O2", XQContext.Slot.LocationId);
            Assert.NotNull(Object.FindObjectOfType<A3O2Scene>());
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void Death_ends_the_game_arcanes_revive_the_hero_too_few_open_a_store_that_refuses_and_the_quest_restarts()
        {
            Act3Slot("Q3_02P", "EnterFort1");
            XQContext.Slot.PlayerArcanes = XQContext.GetReviveArcanesCost();
            A3O2Scene scene = Open<A3O2Scene>(level => Quest(level, "Q3_02P", 2));
            FrameLoop.Step();
            HeroController hero = scene.GetComponentInChildren<HeroController>();
            GameOverPanel gameOver = scene.GetComponentInChildren<GameOverPanel>();

            hero.RemoveHealthPoints(100000, null, false);
            FrameLoop.Run(30);
            Assert.False(gameOver.IsOpen || scene.IsInputEnabled);
            FrameLoop.Run(40);
            Assert.True(gameOver.IsOpen && scene.GameStatus == GameScene.GameStatuses.GameOver);

            gameOver.ButtonReviveHeroClicked();
            FrameLoop.Step();
            Assert.True(!gameOver.IsOpen && scene.GameStatus == GameScene.GameStatuses.InProgress && scene.IsInputEnabled && hero.canAction);
            Assert.True(XQContext.Slot.PlayerArcanes == 0 && XQContext.Hero.HPCurrent == XQContext.Hero.GetMaxHealthPoints());

            hero.RemoveHealthPoints(100000, null, false);
            FrameLoop.Run(150);
            gameOver.ButtonReviveHeroClicked();
            scene.GetComponentInChildren<ConfirmDialog>().ButtonYesClicked();
            FrameLoop.Run(3);
            scene.GetComponentInChildren<IAPConsumableItemPanel>().OnPurchaseButtonClick();
            FrameLoop.Run(3);
            Assert.True(XQContext.Slot.PlayerArcanes == 0 && hero.IsDead && gameOver.IsOpen);
            Assert.Equal(new[] { "aql_act3pack" }, XQContext.PurchasedItems.IAPDurableProducts);

            gameOver.ButtonRestartQuestClicked();
            Assert.True(XQContext.ActiveTask.TaskId == 0 && XQContext.Slot.LocationId == "A3BASE" && XQContext.RequestRestartQuestVideo);
            Assert.Equal(XQContext.Hero.GetMaxHealthPoints(), XQContext.Hero.HPCurrent);
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void The_auto_hero_finds_its_target_casts_by_the_spell_percentages_and_walks_again_after_a_revive()
        {
            Act3Slot("Q3_02P", "EnterFort1");
            XQContext.Slot.Ally = null;
            XQContext.Slot.PlayerArcanes = XQContext.GetReviveArcanesCost();
            foreach (string model in new[] { "HeroMale", "HeroFemale" })
            {
                Resources.Load<GameObject>("GameScene/Characters/" + model).AddComponent<AutoModeHeroController>();
            }
            A3O2Scene scene = Open<A3O2Scene>(level => Spawner(level, XQConsts.EnemiesTypes.skeleton, XQConsts.EnemiesGrades.regular, new Vector3(0f, 0f, 25f)));
            AutoModeHeroController hero = (AutoModeHeroController)scene.GetComponentInChildren<HeroController>();
            EnemyController enemy = Frozen(scene, new Vector3(2f, 0f, 0f));
            GameCardSpell chargedHit = XQContext.Hero.Spells.Single();
            Assert.Equal(70, XQContext.GetAutoSpellPct(chargedHit.SpellType));

            Assert.True(hero.CheckForEnemies());
            Assert.True(Vector3.Dot(hero.transform.forward, Vector3.right) > 0.99f);
            // A spell check every 2.5 s: a roll of 71 leaves the 70% spell, a roll of 70 casts it.
            XQGameContext.Rnd = new Roll(71);
            FrameLoop.Run(80);
            Assert.Equal(0f, chargedHit.CurrentCooldown);
            XQGameContext.Rnd = new Roll(70);
            FrameLoop.Run(80);
            Assert.True(chargedHit.CurrentCooldown > 0f);

            enemy.transform.position = new Vector3(1f, 0f, 0f);
            Assert.True(hero.CheckForEnemies());
            Assert.True(hero.agent.isStopped);
            hero.RemoveHealthPoints(100000, null, false);
            FrameLoop.Run(70);
            scene.GetComponentInChildren<GameOverPanel>().ButtonReviveHeroClicked();
            Assert.False(hero.agent.isStopped);
            Assert.Equal(0, FrameLoop.Errors);
        }

        /// <summary>A trigger region of a task or spawner, which the hero walks into.</summary>
        private static GameObject Region(Component owner)
        {
            return Child(owner.transform, "Trigger", typeof(BoxCollider));
        }

        private static EnemyController[] Foes(GameScene scene)
        {
            return scene.GetComponentsInChildren<EnemyController>().Where(x => !x.IsAllyAny).ToArray();
        }

        private static void Kill(CharBaseController character)
        {
            character.RemoveHealthPoints(character.Char.HPCurrent, null, false);
        }

        /// <summary>
        /// A3O2 and A3O3: entering the fort (temple) shows the mini boss region; its task spawns
        /// the boss once, with the camera on it for a while; the wall stands while the boss is
        /// to be found and fought.
        /// </summary>
        private static void MiniBossLocation<T>(string questId, string enterCode, string afterCode) where T : GameScene
        {
            Action<Transform> content = level =>
            {
                QuestController quest = Quest(level, questId, 2, 3, 4);
                Task(quest, 2).TriggerRegion = Region(Task(quest, 2));
                Task(quest, 3).CompleteOnBossKilled = true;
                Transform bossRegion = level.gameObject.FindByName("MiniBossRegion").transform;
                EnemyRegionSpawner boss = Spawner(bossRegion, XQConsts.EnemiesTypes.ogre, XQConsts.EnemiesGrades.miniboss, new Vector3(0f, 0f, 40f));
                boss.TriggerRegion = Region(boss);
                // An ordinary region that the hero never enters stays empty.
                EnemyRegionSpawner outside = Spawner(level, XQConsts.EnemiesTypes.skeleton, XQConsts.EnemiesGrades.regular, new Vector3(0f, 0f, -40f));
                outside.TriggerRegion = Region(outside);
            };
            Act3Slot(questId, "KillMiniBoss");
            Assert.Single(Foes(Open<T>(content)));

            Act3Slot(questId, enterCode);
            T scene = Open<T>(content);
            GameObject wall = scene.gameObject.FindByName("MagicWall");
            Assert.True(scene.gameObject.FindByName("MiniBossRegion").activeSelf && wall.activeSelf);
            Assert.Empty(Foes(scene));

            // The hero walks into the boss's region (it appears), then reaches the task's spot.
            Collider hero = scene.GetComponentInChildren<HeroController>().GetComponent<CharacterController>();
            Enter(scene.gameObject.FindByName("Region").FindByName("Trigger").transform, hero);
            Enter(scene.gameObject.FindByName("Task2").FindByName("Trigger").transform, hero);
            FrameLoop.Step();
            EnemyController miniBoss = Assert.Single(Foes(scene));
            Assert.True(scene.camera.target == scene.gameObject.FindByName("MiniBossEnemy").transform && !scene.IsInputEnabled && wall.activeSelf);
            FrameLoop.Run(100);
            Assert.True(scene.camera.target == scene.GetComponentInChildren<HeroController>().transform && scene.IsInputEnabled);

            Kill(miniBoss);
            Assert.Equal(afterCode, XQContext.ActiveTask.Info.TaskCode);
            Assert.False(wall.activeSelf);
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void The_fort_and_the_temple_entrance_spawn_their_mini_boss_once_with_a_camera_focus_and_raise_their_wall_meanwhile()
        {
            MiniBossLocation<A3O2Scene>("Q3_02P", "EnterFort1", "EnterFort2");
            MiniBossLocation<A3O3Scene>("Q3_03P", "EnterTemple3A", "EnterTemple3B");
        }

        [Fact]
        public void The_temple_plays_its_cutscenes_between_boss_fight_and_escape_and_the_escape_timer_ends_the_game()
        {
            Act3Slot("Q3_03P", "ExploreTemple3");
            XQContext.Slot.Ally = null;
            A3O3P1Scene scene = Open<A3O3P1Scene>(level =>
            {
                QuestController quest = Quest(level, "Q3_03P", 5, 6, 7);
                Task(quest, 5).TriggerRegion = Region(Task(quest, 5));
                Task(quest, 6).CompleteOnBossKilled = true;
                foreach (string name in new[] { "Cutscene1", "Cutscene2" })
                {
                    Child(level, name, typeof(CinemaDirector.Cutscene));
                    Child(level, name.ToLower() + "CompleteTrigger");
                }
                foreach (string region in new[] { "1", "1", "2" })
                {
                    Spawner(level, XQConsts.EnemiesTypes.boss_arachnya, region == "1" ? XQConsts.EnemiesGrades.boss : XQConsts.EnemiesGrades.regular, new Vector3(0f, 0f, 40f)).RegionCode = region;
                }
                AllyQuestCharacter daughter = Child(level.gameObject.FindByName("AlliesGroup").transform, "Daughter", typeof(AllyQuestCharacter)).GetComponent<AllyQuestCharacter>();
                daughter.AllyType = XQConsts.AllyTypes.baron_daughter;
                daughter.Placeholder = Child(daughter.transform, "Mesh", typeof(Placeholder)).GetComponent<Placeholder>();
            });
            Func<string, bool> shown = name => scene.gameObject.FindByName(name).activeSelf;
            Assert.True(!shown("WallBoss1") && !shown("FinalRocks") && shown("A3O3Location") && !shown("A3BaseLocation") && !shown("Cutscene1"));
            Assert.Empty(Foes(scene));

            Enter(scene.gameObject.FindByName("Task5").FindByName("Trigger").transform, scene.GetComponentInChildren<HeroController>().GetComponent<CharacterController>());
            Assert.Equal("KillBoss3", XQContext.ActiveTask.Info.TaskCode);
            FrameLoop.Run(40);
            Assert.True(shown("Cutscene1") && !scene.IsInputEnabled);
            // The cutscene's timeline enables its trigger at the end.
            scene.gameObject.FindByName("cutscene1CompleteTrigger").SetActive(true);
            FrameLoop.Step();
            Assert.True(shown("WallBoss1") && shown("WallBoss2") && scene.IsInputEnabled);
            EnemyController[] bosses = Foes(scene);
            Assert.Equal(2, bosses.Length);
            Assert.NotNull(scene.GetComponentInChildren<AllyBarondaughterController>());

            Kill(bosses[0]);
            Assert.Equal("KillBoss3", XQContext.ActiveTask.Info.TaskCode);
            Kill(bosses[1]);
            Assert.Equal("EscapeTemple3", XQContext.ActiveTask.Info.TaskCode);
            FrameLoop.Run(70);
            Assert.True(shown("Cutscene2") && !shown("WallBoss1") && !shown("AlliesGroup"));
            scene.gameObject.FindByName("cutscene2CompleteTrigger").SetActive(true);
            FrameLoop.Step();
            Assert.True(shown("FinalRocks") && !shown("A3O3Location") && shown("A3BaseLocation") && scene.IsInputEnabled);
            // The escape's enemies wait for the hero on the way out.
            Assert.False(scene.GetComponentsInChildren<EnemyRegionSpawner>().Single(x => x.RegionCode == "2").IsSpawnCompleted);

            Time.timeScale = 10f;
            FrameLoop.Run(440);
            Assert.Equal(GameScene.GameStatuses.InProgress, scene.GameStatus);
            FrameLoop.Run(20);
            GameOverPanel gameOver = scene.GetComponentInChildren<GameOverPanel>();
            Assert.True(gameOver.IsOpen && gameOver.txtSubtitle.text == XRes.GetString("gameTooLate") && !gameOver.btnReviveHero.gameObject.activeSelf);
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void AutoModeMain_pins_the_time_scale_while_the_frame_loop_runs()
        {
            FrameLoop.Reset();
            new GameObject("AutoMode").AddComponent<AutoModeMain>();

            Time.timeScale = 0f;
            FrameLoop.Step();
            Assert.Equal(XQConsts.AUTOMODE_TIME_SCALE, Time.timeScale);
            FrameLoop.Reset();
        }
    }
}
