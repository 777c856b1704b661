/*
 * Sets up the A3O2 outdoor area for quest Q3_02P. On start it spawns or shows the mini-boss region
 * and picks the music. It also completes task 3 of quest Q3_05S as area cleared when the hero
 * arrives on it, and sets the magic wall's visibility. TaskCompleted repeats the boss, music and
 * wall decisions each time a task is completed, so the area follows the quest without a reload.
 * All decisions read the shared XQContext active quest and task or the inherited
 * activeTaskController.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items.Base;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    public class A3O2Scene : GameScene
    {
        public GameObject MiniBossRegion;
        public GameObject MagicWall;
        public GameObject MiniBossEnemy;

        public override string SceneLocationId
        {
            get { return "A3O2"; }
        }

        protected override float HeroAgentStepOffset
        {
            get { return 0.3f; }
        }

        protected override float HeroAgentSlopeLimit
        {
            get { return 30f; }
        }

        /// <summary>
        /// The wall check runs last, after CheckCompletedQuest may already have completed a task,
        /// so the wall reflects the task active at the end of start-up.
        /// </summary>
        public override void Start()
        {
            base.Start();
            InitQuestItems();
            CheckCompletedQuest();
            CheckWalls();
        }

        /// <summary>
        /// Covers loading the area partway through the quest. During KillMiniBoss the boss is
        /// spawned at once, with no camera focus. Otherwise the region is shown only for
        /// EnterFort1, and the general outdoor music plays.
        /// </summary>
        private void InitQuestItems()
        {
            if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_02P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "KillMiniBoss")
            {
                SpawnMiniBoss(false);
            }
            else
            {
                if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_02P" &&
                    XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "EnterFort1")
                {
                    SetActive(MiniBossRegion, true);
                }
                else
                {
                    SetActive(MiniBossRegion, false);
                }

                SetCurrentMusic("game_outdoor_general2", true);
            }
        }

        /// <summary>
        /// Arriving here while the controller is on task 3 of Q3_05S completes that task with the
        /// AreaCleared type; false is passed as the isQuestActivator flag.
        /// </summary>
        private void CheckCompletedQuest()
        {
            if (activeTaskController != null && activeTaskController.QuestId == "Q3_05S" && activeTaskController.TaskId == 3)
            {
                QuestTask_TaskCompleted(activeTaskController, Common.XQConsts.QuestTaskCompletionTypes.AreaCleared, false);
            }
        }

        /// <summary>
        /// Runs after the base handling, so the checks see the task active at that point.
        /// KillMiniBoss spawns the boss with focus, EnterFort2 returns to the outdoor music, and
        /// the wall is rechecked in every case.
        /// </summary>
        protected override void TaskCompleted(bool isQuestActivator)
        {
            base.TaskCompleted(isQuestActivator);

            if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_02P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "KillMiniBoss")
            {
                SpawnMiniBoss(true);
            }
            else if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_02P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "EnterFort2")
            {
                SetCurrentMusic("game_outdoor_general2", false);
            }

            CheckWalls();
        }

        private void SpawnMiniBoss(bool focus)
        {
            SetActive(MiniBossRegion, true);
            // The region is made active before the spawn call that is given it.
            SpawnRegionsByCode(null, true, MiniBossRegion);

            if (focus)
            {
                StartCoroutine(FocusOnObjectTimed(MiniBossEnemy));
                StartCoroutine(SetCurrentMusicTimed("game_battle1", true, 4.5f));
            }
            else
            {
                SetCurrentMusic("game_battle1", true);
            }
        }

        /// <summary>
        /// The wall is shown only while the controller is on task 2 or 3 of Q3_02P. Any other quest
        /// or task, or a null controller, hides it; for example, task 4 leaves visible false.
        /// </summary>
        private void CheckWalls()
        {
            bool visible = false;

            if (activeTaskController != null && activeTaskController.QuestId == "Q3_02P")
            {
                if (activeTaskController.TaskId == 2 || activeTaskController.TaskId == 3)
                    visible = true;
            }

            SetActive(MagicWall, visible);
        }
    }
}
