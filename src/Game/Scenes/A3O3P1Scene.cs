/*
 * Runs the A3O3P1 boss fight of quest Q3_03P and the escape that follows it. Boss kills complete
 * the task only from the second BossKilled report onward. TaskCompleted then fades into a
 * cutscene, and when that cutscene's trigger fires, the boss fight or the escape is set up and
 * play resumes. Start rebuilds the same stages directly when the scene loads partway through the
 * quest. When the task panel's timer runs out, game over is shown. Walls, rocks, allies, cutscenes
 * and their triggers start hidden and are shown as each stage needs them.
 */
using CinemaDirector;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Props;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.UI;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    public class A3O3P1Scene : GameScene
    {
        public GameObject AlliesGroup;
        public GameObject WallBoss1;
        public GameObject WallBoss2;
        public GameObject FinalRocks;
        public GameObject A3O3Location;
        public GameObject A3BaseLocation;

        /// <summary>
        /// Found by name under this scene's object in InitQuestItems. Each cutscene is played once,
        /// then stopped and destroyed when its trigger fires.
        /// </summary>
        private Cutscene cutscene1;
        private GameCutSceneTrigger cutScene1Trigger;

        private Cutscene cutscene2;
        private GameCutSceneTrigger cutScene2Trigger;

        public override string SceneLocationId
        {
            get { return "A3O3P1"; }
        }

        protected override float HeroAgentStepOffset
        {
            get { return 0.5f; }
        }

        protected override float HeroAgentSlopeLimit
        {
            get { return 45f; }
        }

        protected override float HeroLightIntensity
        {
            get { return 7f; }
        }

        protected override float HeroLightRange
        {
            get { return 9f; }
        }

        protected override float HeroLightY
        {
            get { return 7f; }
        }

        /// <summary>
        /// Counts the BossKilled completions seen by QuestTask_TaskCompleted; it starts at 0 on
        /// every scene load.
        /// </summary>
        private int countBossKilled = 0;

        public override void Awake()
        {
            base.Awake();
            InitSceneItems();
        }

        /// <summary>
        /// Subscribed in Awake, so the timer handler is attached before Start sets up any quest
        /// stage.
        /// </summary>
        private void InitSceneItems()
        {
            activeTaskPanel.TimerExpired += new System.Action(ActiveTaskPanel_TimerExpired);
        }

        /// <summary>
        /// Restores a saved stage. KillBoss3 restarts the boss fight, task id 7 restores the
        /// escape, and any other Q3_03P task only plays the dark music. Other quests keep the
        /// defaults set by InitQuestItems.
        /// </summary>
        public override void Start()
        {
            base.Start();
            InitQuestItems();

            if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_03P")
            {
                if (XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "KillBoss3")
                {
                    SpawnBoss();
                }
                else if (XQContext.ActiveTask != null && XQContext.ActiveTask.TaskId == 7)
                {
                    ActivateEscapeObjects();
                }
                else
                {
                    SetCurrentMusic("game_dark_1");
                }
            }
        }

        /// <summary>
        /// Sets the default look before any stage is restored: walls, rocks and allies off,
        /// A3O3Location on, A3BaseLocation off. The two triggers are added as components at
        /// runtime, given ids 1 and 2, wired to their handlers and deactivated, and both cutscenes
        /// start inactive. Each named child must exist under this object.
        /// </summary>
        private void InitQuestItems()
        {
            ActivateWalls(false);
            SetActive(FinalRocks, false);            
            SetActive(A3O3Location, true);
            SetActive(A3BaseLocation, false);
            SetActive(AlliesGroup, false);

            cutscene1 = UnityExtensions.FindByName(this.gameObject, "Cutscene1").GetComponent<Cutscene>();
            cutscene2 = UnityExtensions.FindByName(this.gameObject, "Cutscene2").GetComponent<Cutscene>();

            cutScene1Trigger = UnityExtensions.FindByName(this.gameObject, "cutscene1CompleteTrigger").AddComponent<GameCutSceneTrigger>();
            cutScene1Trigger.Id = 1;
            cutScene1Trigger.OnActivated += new GameCutSceneTrigger.OnActivatedDelegate(cutScene1Trigger_OnActivated);
            cutScene1Trigger.gameObject.SetActive(false);

            cutScene2Trigger = UnityExtensions.FindByName(this.gameObject, "cutscene2CompleteTrigger").AddComponent<GameCutSceneTrigger>();
            cutScene2Trigger.Id = 2;
            cutScene2Trigger.OnActivated += new GameCutSceneTrigger.OnActivatedDelegate(cutScene2Trigger_OnActivated);
            cutScene2Trigger.gameObject.SetActive(false);

            cutscene1.gameObject.SetActive(false);
            cutscene2.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reacts to the task active once the base handling returns. KillBoss3 starts the first
        /// cutscene and EscapeTemple3 the second; a null task or any other code adds nothing.
        /// </summary>
        protected override void TaskCompleted(bool isQuestActivator)
        {
            base.TaskCompleted(isQuestActivator);

            if (XQContext.ActiveTask != null)
            {
                if (XQContext.ActiveTask.TaskCode == "KillBoss3")
                {
                    StartCutscene1();
                }
                else if (XQContext.ActiveTask.TaskCode == "EscapeTemple3")
                {
                    StartCutscene2();
                }
            }
        }

        /// <summary>
        /// Only BossKilled completions are held back. The first one raises the counter to 1 and
        /// returns; the second (count 2) and any later ones reach the base method. For example,
        /// when two bosses die, only the second report completes the task. Other completion types
        /// always pass straight through.
        /// </summary>
        protected override void QuestTask_TaskCompleted(QuestTaskController taskController, Common.XQConsts.QuestTaskCompletionTypes completeType, bool isQuestActivator)
        {
            if (completeType == Common.XQConsts.QuestTaskCompletionTypes.BossKilled)
            {
                countBossKilled++;

                if (countBossKilled < 2)
                {
                    return;
                }
            }

            base.QuestTask_TaskCompleted(taskController, completeType, isQuestActivator);
        }

        private void StartCutscene1()
        {
            //remember the current task            
            XQContext.CutsceneDialogueTask = XQContext.ActiveTask;
            EnableUserIteraction(false);

            // The cutscene starts from the fader's completion handler, not here; user interaction
            // stays off in between.
            SceneFader fader = FaderHelper.GetSimpleFader(this.gameObject);
            fader.FadeInCompleted += new SceneFader.FadeCompletedDelegate(Cutscene1Fader_FadeInCompleted);
            fader.FadeIn(1f, 1f);

            SetCurrentMusic("game_ambush_2");
        }

        /// <summary>
        /// Clears all enemies and turns fog off before the cutscene object is shown and played.
        /// </summary>
        private void Cutscene1Fader_FadeInCompleted()
        {
            EnableUserIteraction(false);
            RemoveAllEnemies();

            RenderSettings.fog = false;
            cutscene1.gameObject.SetActive(true);
            PlayCutScene(cutscene1);
        }

        /// <summary>
        /// Ends cutscene 1 and starts the fight. Interaction comes back on, the boss fight is set
        /// up, fog is restored from the player's setting, and time scale is put back to 1. The
        /// cutscene is then stopped and destroyed, so it cannot play again in this scene load.
        /// </summary>
        private void cutScene1Trigger_OnActivated(int id)
        {
            EnableUserIteraction();
            SpawnBoss();

            RenderSettings.fog = XQContext.IsFogEnabled();            
            Time.timeScale = 1f;
            cutscene1.Stop();
            Destroy(cutscene1.gameObject);
        }

        private void StartCutscene2()
        {
            //remember the current task            
            XQContext.CutsceneDialogueTask = XQContext.ActiveTask;
            EnableUserIteraction(false);

            SceneFader fader = FaderHelper.GetSimpleFader(this.gameObject);
            fader.FadeInCompleted += new SceneFader.FadeCompletedDelegate(Cutscene2Fader_FadeInCompleted);
            fader.FadeIn(2f, 1f);

            SetCurrentMusic("game_ambush_1");
        }

        /// <summary>
        /// Besides clearing all enemies, this also removes region 1's enemies, hides the allies and
        /// lowers the walls, so none of the boss-fight setup remains while cutscene 2 plays.
        /// </summary>
        private void Cutscene2Fader_FadeInCompleted()
        {
            EnableUserIteraction(false);
            RemoveAllEnemies();
            RemoveEnemiesByRegionCode("1");
            SetActive(AlliesGroup, false);
            ActivateWalls(false);
            RenderSettings.fog = false;
            cutscene2.gameObject.SetActive(true);
            PlayCutScene(cutscene2);
        }

        /// <summary>
        /// Same wrap-up as cutscene 1, except that it sets up the escape instead of the boss fight.
        /// </summary>
        private void cutScene2Trigger_OnActivated(int id)
        {
            EnableUserIteraction();
            ActivateEscapeObjects();

            RenderSettings.fog = XQContext.IsFogEnabled();
            Time.timeScale = 1f;
            cutscene2.Stop();
            Destroy(cutscene2.gameObject);
        }

        /// <summary>
        /// Records the active task as the cutscene dialogue task. It then replaces any enemies with
        /// region 1's spawn behind both walls, adds the allies group and starts boss music.
        /// </summary>
        private void SpawnBoss()
        {
            XQContext.CutsceneDialogueTask = XQContext.ActiveTask;
            RemoveAllEnemies();
            
            ActivateWalls(true);
            SpawnRegionsByCode("1", true);

            InitQuestAllies(AlliesGroup, null);

            SetCurrentMusic("game_boss_battle5", true);
        }

        private void ActivateWalls(bool active)
        {
            SetActive(WallBoss1, active);
            SetActive(WallBoss2, active);
        }

        /// <summary>
        /// Switches from the fight to the escape: region 1 enemies are removed, region 2 is
        /// spawned, the walls come down, the final rocks appear, and A3BaseLocation replaces
        /// A3O3Location.
        /// </summary>
        private void ActivateEscapeObjects()
        {
            RemoveAllEnemies();
            RemoveEnemiesByRegionCode("1");
            SpawnRegionsByCode("2");

            ActivateWalls(false);
            SetActive(FinalRocks, true);
            
            SetActive(A3O3Location, false);
            SetActive(A3BaseLocation, true);

            SetCurrentMusic("game_boss_battle1", true);
        }

        /// <summary>
        /// When the task panel's timer runs out, the run ends with the localized gameTooLate
        /// message.
        /// </summary>
        private void ActiveTaskPanel_TimerExpired()
        {
            ShowGameOver(XRes.GetString("gameTooLate"), false);
        }
    }
}
