/*
 * Tests the horse runner and the duel, built from components on new GameObjects and driven by
 * FrameLoop steps, trigger messages sent with Enter and input sent with Press. Rigged supplies the
 * touch-controls panel, Item places runner pickups and obstacles, and Runner and Duel build a
 * scene with its colliders or HP bars. A test acts only after RunCountdown, or the frame run
 * inside Duel, has seen the status reach Normal. CountsDown checks both intro canvases the same
 * way. Shared static state is reset by TestWorld.FreshData, called directly or through Runner, or
 * by GameStateTests.NewHero inside Duel.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Panels;
using static Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit.HorsePlayerCollider;
using static Zenvodor.XQuestARPG1.Tests.TestWorld;

namespace Zenvodor.XQuestARPG1.Tests
{
    /// <summary>
    /// The horse runner and the duel. Prefab parts the panels look up by name (the input rig, the
    /// buttons, a bar's "Fill") are built here as the prefabs hold them; Unity's trigger message is
    /// sent as Unity sends it.
    /// </summary>
    public class MiniGameTests
    {
        /// <summary>A touch-controls panel over its input rig (with canvas), pad manager and named buttons.</summary>
        private static T Rigged<T>(Transform parent, params string[] buttons) where T : Component
        {
            GameObject go = Child(parent, typeof(T).Name);
            // Unity does not run Awake or OnEnable on an inactive object, so the panel only starts
            // up at the SetActive(true) below, by which time the rig, pad and buttons already
            // exist.
            go.SetActive(false);
            // The nesting is Rig holding an InputRig, with a child Canvas holding a Canvas.
            Child(Child(go.transform, "Rig").AddComponent<InputRig>().transform, "Canvas").AddComponent<Canvas>();
            Child(go.transform, "Pad").AddComponent<GamepadManager>();
            // Each name becomes a child with a TouchButton. With no names, the panel has no
            // buttons.
            foreach (string button in buttons)
            {
                Child(go.transform, button).AddComponent<TouchButton>();
            }
            T panel = go.AddComponent<T>();
            go.SetActive(true);
            return panel;
        }

        /// <summary>A runner item at z with its mesh, its pickup effect and a collider.</summary>
        private static T Item<T>(Component scene, string name, float z) where T : PowerupScriptCS
        {
            GameObject go = Child(scene.transform, name);
            go.transform.position = new Vector3(0f, 0f, z);
            go.AddComponent<BoxCollider>();
            // The script is added after the BoxCollider, so GetComponent<Collider>() on the item
            // returns that box.
            T item = go.AddComponent<T>();
            // Both are plain children. Tests read their activeSelf to see a pickup hide the mesh
            // and show the effect.
            item.RenderedObject = Child(go.transform, "Mesh");
            item.PickupEffect = Child(go.transform, "Effect");
            return item;
        }

        /// <summary>The runner with a front and a side collider on the rider, past its countdown.</summary>
        private static HorseGameScene Runner(out HorsePlayerCollider front, out HorsePlayerCollider side)
        {
            TestWorld.FreshData();
            HorseGameScene scene = SceneManager.CreateFilled<HorseGameScene>();
            // The runner's actions panel carries only the pause button.
            scene.actionsPanel = Rigged<HorseGameActionsPanel>(scene.transform, "BtnPause");
            front = Child(scene.playerController.transform, "Front").AddComponent<HorsePlayerCollider>();
            side = Child(scene.playerController.transform, "Side").AddComponent<HorsePlayerCollider>();
            // Both roles are used below. A Front hit on a rock loses the run, while a Side hit on
            // a log, following a Front hit on a bonus zone, still ends in a win.
            front.Init(HorsePlayerColliderTypes.Front);
            side.Init(HorsePlayerColliderTypes.Side);
            return scene;
        }

        private static void RunCountdown(HorseGameScene scene)
        {
            // 105 frames is enough to pass the intro. The assertion fails at once if the scene is
            // still counting down.
            FrameLoop.Run(105);
            Assert.Equal(HorseGameScene.GameStatuses.Normal, scene.GameStatus);
        }

        [Fact]
        public void The_rider_collider_raises_the_obstacle_or_the_powerup_event_with_the_hit_objects()
        {
            TestWorld.FreshData();
            HorsePlayerCollider player = new GameObject("Rider").AddComponent<HorsePlayerCollider>();
            // Each event is stored as its argument array, so the asserts can compare the object,
            // the hit GameObject and the bonus flag in order.
            var obstacles = new List<object[]>();
            var powerups = new List<object[]>();
            player.OnObstacleCollision += (o, go, bonus) => obstacles.Add(new object[] { o, go, bonus });
            player.OnPowerupCollision += (p, go) => powerups.Add(new object[] { p, go });

            ObstacleScriptCS fence = new GameObject("Fence").AddComponent<ObstacleScriptCS>();
            // Both colliders belong to one obstacle. The BonusJump child comes back with the bonus
            // flag true and the Bar child with false.
            Collider bonusZone = Child(fence.transform, "BonusJump").AddComponent<BoxCollider>();
            Collider bar = Child(fence.transform, "Bar").AddComponent<BoxCollider>();
            fence.InitPowerupScript();
            PowerupScriptCS coin = new GameObject("Coin").AddComponent<PowerupScriptCS>();
            Collider coinCollider = coin.gameObject.AddComponent<SphereCollider>();
            coin.InitPowerupScript();

            // The obstacle events arrive in the order of these calls, which the index-based
            // asserts depend on.
            Enter(player, bonusZone);
            Enter(player, bar);
            Enter(player, coinCollider);

            Assert.Equal(new object[] { fence, bonusZone.gameObject, true }, obstacles[0]);
            Assert.Equal(new object[] { fence, bar.gameObject, false }, obstacles[1]);
            Assert.Equal(new object[] { coin, coin.gameObject }, powerups.Single());
            // Only two obstacle events: the coin raised a powerup event and no obstacle event.
            Assert.Equal(2, obstacles.Count);
            // Every collider that was entered ends up disabled.
            Assert.False(bar.enabled || bonusZone.enabled || coinCollider.enabled);
        }

        [Fact]
        public void A_picked_up_powerup_shows_its_effect_stays_hidden_and_scores()
        {
            HorsePlayerCollider front, side;
            HorseGameScene scene = Runner(out front, out side);
            PowerupScriptCS coin = Item<PowerupScriptCS>(scene, "Coin", 60f);
            RunCountdown(scene);
            Assert.True(coin.RenderedObject.activeSelf);
            Assert.False(coin.PickupEffect.activeSelf);

            Enter(side, coin.GetComponent<Collider>());
            // One frame after the pickup the score text is scaled above 1. Ten frames later it is
            // back to 1 and reads 10.
            FrameLoop.Step();
            Text score = scene.scorePanel.txtScore;
            Assert.True(score.transform.localScale.x > 1f);
            FrameLoop.Run(10);

            Assert.True(coin.PickupEffect.activeSelf);
            Assert.False(coin.RenderedObject.activeSelf);
            Assert.False(coin.GetComponent<Collider>().enabled);
            Assert.Equal("10", score.text);
            Assert.Equal(1f, score.transform.localScale.x);
        }

        [Fact]
        public void The_game_over_panel_shows_a_won_run_with_its_gold_and_a_lost_run_with_retry()
        {
            HorsePlayerCollider front, side;
            HorseGameScene won = Runner(out front, out side);
            ObstacleScriptCS fence = Item<ObstacleScriptCS>(won, "Fence", 60f);
            Collider bonusZone = Child(fence.transform, "Bonus").AddComponent<BoxCollider>();
            Collider log = Item<ObstacleScriptCS>(won, "Log", 60f).GetComponent<Collider>();
            // A track length of 20 lets the run end within the 60 frames run below.
            won.TrackLength = 20f;
            RunCountdown(won);
            // The Front hit on the fence's Bonus child shows the fence's pickup effect, as the
            // next assertion checks. The Side collider then touches the log.
            Enter(front, bonusZone);
            Enter(side, log);
            Assert.True(fence.PickupEffect.activeSelf);
            FrameLoop.Run(60);

            HorseGameOverPanel panel = won.gameOverPanel;
            Assert.Equal(HorseGameScene.GameStatuses.GameOver, won.GameStatus);
            Assert.True(panel.IsOpen && panel.bgSuccess.gameObject.activeSelf && !panel.bgFail.gameObject.activeSelf && !panel.btnRetry.gameObject.activeSelf);
            // The winning score is 30, and the panel offers +15 gold for it.
            Assert.EndsWith(": 30", panel.txtScore.text);
            Assert.Equal("+15", panel.txtBonusGold.text);
            Assert.Equal("30", won.scorePanel.txtScore.text);

            // Runner calls FreshData again, then reuses front and side for this second scene.
            HorseGameScene lost = Runner(out front, out side);
            Collider rock = Item<ObstacleScriptCS>(lost, "Rock", 60f).GetComponent<Collider>();
            Collider coin = Item<PowerupScriptCS>(lost, "Coin", 60f).GetComponent<Collider>();
            RunCountdown(lost);
            Enter(front, rock);
            // A coin in the same frame comes after the end: it scores nothing.
            Enter(side, coin);
            FrameLoop.Step();

            panel = lost.gameOverPanel;
            Assert.Equal(HorseGameScene.GameStatuses.GameOver, lost.GameStatus);
            Assert.True(panel.IsOpen && !panel.bgSuccess.gameObject.activeSelf && panel.bgFail.gameObject.activeSelf && panel.btnRetry.gameObject.activeSelf);
            // A lost run pays 0 gold, and the score stays at 0.
            Assert.Equal("0", panel.txtBonusGold.text);
            Assert.Equal("0", lost.scorePanel.txtScore.text);
        }

        /// <summary>
        /// An intro shows Get ready, 3, 2, 1 through its quiet frames, then 0 and raises its event
        /// (subscribed by onCompleted) once within ten more.
        /// </summary>
        private static void CountsDown(Text txtIntro, System.Action<System.Action> onCompleted, int quietFrames)
        {
            int raised = 0;
            // The caller hooks the counter onto its own intro's event, so one helper serves both
            // intro types.
            onCompleted(() => raised++);
            var shown = new List<string>();
            for (int frame = 0; frame < quietFrames; frame++)
            {
                FrameLoop.Step();
                // A text is recorded only when it changes, so each value appears once however many
                // frames it stays on screen.
                if (shown.LastOrDefault() != txtIntro.text) shown.Add(txtIntro.text);
            }
            // The event must not fire during the quiet frames, and must fire exactly once in the
            // next ten.
            Assert.Equal(0, raised);
            FrameLoop.Run(10);

            Assert.Equal(1, raised);
            Assert.Equal(new[] { XRes.GetString("gameGetReady"), "3", "2", "1" }, shown);
            Assert.Equal("0", txtIntro.text);
        }

        [Fact]
        public void The_runner_intro_counts_3_2_1_0_and_then_raises_its_event_once()
        {
            TestWorld.FreshData();
            HorseGameIntroCanvas intro = SceneManager.CreateFilled<HorseGameIntroCanvas>();
            // The runner intro gets 95 quiet frames, against 170 for the duel.
            CountsDown(intro.txtIntro, raise => intro.CountdownCompleted += raise, 95);
        }

        [Fact]
        public void FightingStatsHelper_sets_both_fighters_for_every_duel_quest_and_leaves_an_unknown_quest_alone()
        {
            TestWorld.FreshData();
            // Gathers the fight quest ids of acts 1 to 6. Exactly five are expected across all
            // acts.
            var duels = Enumerable.Range(1, 6).SelectMany(act => QuestsHelper.GetActInfo(act).FightQuestIds).ToList();
            Assert.Equal(5, duels.Count);
            // Q1_08H is added to the list as a quest with no duel.
            foreach (string questId in duels.Concat(new[] { "Q1_08H" }))
            {
                FightingHeroController hero = new GameObject("Hero").AddComponent<FightingHeroController>();
                FightingEnemyController enemy = new GameObject("Enemy").AddComponent<FightingEnemyController>();
                // 7 acts as a marker. A duel quest must replace it with at least 100, while the
                // unknown quest leaves it, together with zero damage and zero block.
                hero.HPMax = enemy.HPMax = 7;
                FightingStatsHelper.InitHero(questId, hero);
                FightingStatsHelper.InitEnemy(questId, enemy);
                if (questId == "Q1_08H")
                {
                    Assert.True(hero.HPMax == 7 && enemy.HPMax == 7 && hero.DamageLow == 0 && enemy.BlockLowPct == 0);
                    continue;
                }
                Assert.True(hero.HPMax >= 100 && hero.HPMax == enemy.HPMax, questId);
                // Damage tiers rise strictly from low to medium to high, and the enemy's low tier
                // is at least the hero's.
                Assert.True(0 < hero.DamageLow && hero.DamageLow < hero.DamageMed && hero.DamageMed < hero.DamageHigh && hero.MoveSpeed > 0, questId);
                Assert.True(hero.DamageLow <= enemy.DamageLow && enemy.DamageLow < enemy.DamageMed && enemy.DamageMed < enemy.DamageHigh && enemy.MoveSpeed > 0, questId);
                // The enemy's block chances rise from above 0 to below 100, with medium allowed to
                // equal high.
                Assert.True(0 < enemy.BlockLowPct && enemy.BlockLowPct < enemy.BlockMedPct && enemy.BlockMedPct <= enemy.BlockHighPct && enemy.BlockHighPct < 100, questId);
            }
        }

        [Fact]
        public void The_duel_HP_bars_follow_their_fighters()
        {
            TestWorld.FreshData();
            FightingHeroController hero = new GameObject("Hero").AddComponent<FightingHeroController>();
            FightingEnemyController enemy = new GameObject("Enemy").AddComponent<FightingEnemyController>();
            FightingStatsHelper.InitHero("Q3_04F", hero);
            FightingStatsHelper.InitEnemy("Q3_04F", enemy);
            var bars = new List<FightingGameCharacterInfoPanel>();
            foreach (var fighter in new Zenvodor.XQuestARPG1.Game.FightingBaseController[] { hero, enemy })
            {
                GameObject bar = new GameObject("HpBar");
                // The bar stays inactive while Fill and Value are added, so its components wake
                // with both children present.
                bar.SetActive(false);
                Child(bar.transform, "Fill").AddComponent<Image>();
                Child(bar.transform, "Value").AddComponent<Text>();
                FightingGameCharacterInfoPanel panel = new GameObject("Info").AddComponent<FightingGameCharacterInfoPanel>();
                panel.hpBar = bar.AddComponent<GameFillableBar>();
                bar.SetActive(true);
                panel.Init(fighter);
                bars.Add(panel);
            }
            // shown reads the bar's Value text and fill reads the fillAmount of the Fill image.
            System.Func<int, string> shown = i => bars[i].hpBar.GetComponentInChildren<Text>().text;
            System.Func<int, float> fill = i => bars[i].hpBar.gameObject.FindByName("Fill").GetComponent<Image>().fillAmount;

            FrameLoop.Step();
            // Both Q3_04F fighters start at 140/140, with a full bar.
            Assert.True(shown(0) == "140/140" && shown(1) == "140/140" && fill(0) == 1f);
            enemy.HPCurrent = 35;
            hero.HPCurrent = 0;
            FrameLoop.Step();
            Assert.True(shown(0) == "0/140" && fill(0) == 0f, shown(0));
            // 35 of 140 gives a fill of 0.25, and a hero at 0 gives 0/140 with a fill of 0.
            Assert.True(shown(1) == "35/140" && fill(1) == 0.25f, shown(1));
            Assert.Equal(0, FrameLoop.Errors);
        }

        [Fact]
        public void The_duel_intro_counts_3_2_1_0_and_then_raises_its_event_once()
        {
            TestWorld.FreshData();
            FightingGameIntroCanvas intro = SceneManager.CreateFilled<FightingGameIntroCanvas>();
            CountsDown(intro.txtIntro, raise => intro.CountdownCompleted += raise, 170);
        }

        [Fact]
        public void The_duel_action_panel_raises_pause_once_per_press_and_switches_its_controls()
        {
            TestWorld.FreshData();
            // A null parent makes the panel a root object, which Destroy below removes on its own.
            FightingGameActionsPanel panel = Rigged<FightingGameActionsPanel>(null, "BtnAttack1", "BtnAttack2", "BtnAttack3", "BtnPause");
            int paused = 0;
            panel.PauseClicked += () => paused++;
            // The panel registers itself as the static Instance.
            Assert.Same(panel, FightingGameActionsPanel.Instance);

            CF2Input.SetButton("PauseGame", true);
            // Holding PauseGame for three frames still counts once: the event is raised per press,
            // not per frame held.
            FrameLoop.Run(3);
            CF2Input.SetButton("PauseGame", false);
            Assert.Equal(1, paused);

            panel.SetActionsEnabled(false);
            panel.SetControlsEnabled(false);
            // With actions and controls off, the second attack button, the rig's canvas and the
            // pad are hidden, while pause stays visible.
            Assert.False(panel.gameObject.FindByName("BtnAttack2").activeSelf || panel.gameObject.FindByName("Canvas").activeSelf || panel.gameObject.FindByName("Pad").activeSelf);
            Assert.True(panel.gameObject.FindByName("BtnPause").activeSelf);
            Object.Destroy(panel.gameObject);
            // Destroy takes effect at the end of the frame, so one step is needed before Instance
            // is cleared.
            FrameLoop.Step();
            Assert.Null(FightingGameActionsPanel.Instance);
        }

        /// <summary>
        /// The duel of the Fight quest Q1_06F, begun in act 1 as its activator begins it, with both
        /// HP bars and the opponent 6 m away; past its countdown.
        /// </summary>
        private static FightingGameScene Duel()
        {
            GameStateTests.NewHero(true, false, false);
            XQContext.BeginNewAct(QuestsHelper.GetActInfo(1));
            var fight = QuestsHelper.GetQuestInfo("Q1_06F");
            XQContext.BeginSideQuest(fight, fight.Tasks[0]);
            FightingGameScene scene = SceneManager.CreateFilled<FightingGameScene>();
            scene.actionsPanel = Rigged<FightingGameActionsPanel>(scene.transform, "BtnAttack1", "BtnAttack2", "BtnAttack3", "BtnPause");
            foreach (bool isEnemy in new[] { false, true })
            {
                // Two HpBar children are made, the hero's first. The won-duel test reads the bars
                // in this order.
                GameObject bar = Child(scene.transform, "HpBar");
                bar.SetActive(false);
                Child(bar.transform, "Fill").AddComponent<Image>();
                Child(bar.transform, "Value").AddComponent<Text>();
                FightingGameCharacterInfoPanel panel = bar.AddComponent<FightingGameCharacterInfoPanel>();
                panel.hpBar = bar.AddComponent<GameFillableBar>();
                // Unlike the standalone HP-bar test, Init is not called here. IsEnemy alone picks
                // the fighter, and the won-duel test still sees each bar show its fighter's HP.
                panel.IsEnemy = isEnemy;
                bar.SetActive(true);
            }
            scene.enemy.transform.position = new Vector3(0f, 0f, 6f);
            // 180 frames, a little more than the 170 quiet frames of the duel intro, before the
            // status must be Normal.
            FrameLoop.Run(180);
            Assert.Equal(FightingGameScene.GameStatuses.Normal, scene.GameStatus);
            return scene;
        }

        [Fact]
        public void A_won_duel_completes_the_Fight_task_and_goes_on_to_the_next_task_location()
        {
            FightingGameScene scene = Duel();
            // Presses Attack3 until the status leaves Normal. The cap of 200 presses makes a duel
            // that never ends fail the asserts instead of looping forever.
            for (int i = 0; i < 200 && scene.GameStatus == FightingGameScene.GameStatuses.Normal; i++)
            {
                Press("Attack3");
            }
            FrameLoop.Step();

            Assert.True(scene.GameStatus == FightingGameScene.GameStatuses.GameOver && scene.enemy.HPCurrent == 0 && scene.hero.HPCurrent > 0);
            var bars = scene.GetComponentsInChildren<FightingGameCharacterInfoPanel>().Select(p => p.hpBar.GetComponentInChildren<Text>().text);
            // Q1_06F fighters have 100 HP, unlike the 140 of Q3_04F.
            Assert.Equal(new[] { scene.hero.HPCurrent + "/100", "0/100" }, bars);
            // Winning completes Fight, so the active task becomes Finish, the location becomes
            // A1O3 and the save type records the completed task.
            Assert.Equal("Finish", XQContext.ActiveTask.Info.TaskCode);
            Assert.Equal("A1O3", XQContext.Slot.LocationId);
            Assert.Equal(XQConsts.SlotSaveTypes.TaskCompleted, XQContext.Slot.SaveType);
        }

        [Fact]
        public void A_strike_blocked_by_the_chance_of_its_tier_leaves_the_opponent_HP()
        {
            FightingGameScene scene = Duel();
            // Lets 30 more frames pass before the first strike.
            FrameLoop.Run(30);
            // Seeded, the first roll is 42: under the medium tier's 50%, not under the low tier's 40%.
            XQGameContext.Rnd = new System.Random(9);
            Press("Attack2");
            Assert.Equal(100, scene.enemy.HPCurrent);
            // Reseeding gives Attack1 the same first roll of 42, which is not under the low tier's
            // 40%, so the strike lands and the enemy goes from 100 to 96.
            XQGameContext.Rnd = new System.Random(9);
            Press("Attack1");
            Assert.Equal(96, scene.enemy.HPCurrent);
        }

        [Fact]
        public void A_lost_duel_leaves_the_Fight_task_open_and_offers_to_fight_again_or_leave()
        {
            FightingGameScene scene = Duel();
            // At 1 HP, the hero is down to 0 within the 90 frames run below.
            scene.hero.HPCurrent = 1;
            FrameLoop.Run(90);

            ConfirmDialog dialog = scene.GetComponentInChildren<ConfirmDialog>();
            Assert.True(scene.GameStatus == FightingGameScene.GameStatuses.GameOver && scene.hero.HPCurrent == 0);
            Assert.True(dialog.IsOpen && dialog.btnNo.gameObject.activeSelf);
            Assert.Equal("Fight", XQContext.ActiveTask.Info.TaskCode);
            // The Fight task and its location A1O3F1 remain. Answering No then loads
            // ActSelectionScene without completing Q1_06F.
            Assert.Equal("A1O3F1", XQContext.Slot.LocationId);
            dialog.ButtonNoClicked();
            FrameLoop.Step();
            Assert.Equal("ActSelectionScene", SceneManager.GetActiveScene().name);
            Assert.False(XQContext.IsQuestCompleted("Q1_06F"));
        }
    }
}
