/*
 * Sets up the A3O3 area for quest Q3_03P. On start it spawns or shows the mini-boss region and
 * picks the music, and TaskCompleted repeats that choice as tasks change. The magic wall is
 * re-evaluated on start and after every task completion, using the inherited activeTaskController.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items.Base;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    public class A3O3Scene : GameScene
    {
        public GameObject MiniBossRegion;
        public GameObject MagicWall;
        public GameObject MiniBossEnemy;

        public override string SceneLocationId
        {
            get { return "A3O3"; }
        }

        protected override float HeroAgentStepOffset
        {
            get { return 0.3f; }
        }

        protected override float HeroAgentSlopeLimit
        {
            get { return 30f; }
        }        

        public override void Start()
        {
            base.Start();
            InitQuestItems();
            CheckWalls();
        }

        /// <summary>
        /// When the area loads during KillMiniBoss, the boss spawns at once with battle music.
        /// Otherwise the region is shown only for EnterTemple3A, and journey music plays.
        /// </summary>
        private void InitQuestItems()
        {
            if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_03P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "KillMiniBoss")
            {
                SpawnMiniBoss(false);
            }
            else
            {
                if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_03P" &&
                    XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "EnterTemple3A")
                {
                    SetActive(MiniBossRegion, true);
                }
                else
                {
                    SetActive(MiniBossRegion, false);
                }

                SetCurrentMusic("game_journey", true);
            }
        }

        /// <summary>
        /// Checks the task active after the base handling. KillMiniBoss spawns the boss with camera
        /// focus and delayed music, and EnterTemple3B returns to the journey music with false as
        /// the second argument. The wall is rechecked in every case.
        /// </summary>
        protected override void TaskCompleted(bool isQuestActivator)
        {
            base.TaskCompleted(isQuestActivator);

            if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_03P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "KillMiniBoss")
            {
                SpawnMiniBoss(true);
            }
            else if (XQContext.ActiveQuest != null && XQContext.ActiveQuest.QuestId == "Q3_03P" &&
                XQContext.ActiveTask != null && XQContext.ActiveTask.TaskCode == "EnterTemple3B")
            {
                SetCurrentMusic("game_journey", false);
            }

            CheckWalls();
        }

        /// <summary>
        /// With focus, two coroutines move the camera to MiniBossEnemy and start battle music after
        /// 4.5 seconds; without focus, the music switches at once.
        /// </summary>
        private void SpawnMiniBoss(bool focus)
        {
            SetActive(MiniBossRegion, true);
            SpawnRegionsByCode(null, true, MiniBossRegion);

            if (focus)
            {
                StartCoroutine(FocusOnObjectTimed(MiniBossEnemy));
                StartCoroutine(SetCurrentMusicTimed("game_battle2", true, 4.5f));
            }
            else
            {
                SetCurrentMusic("game_battle2", true);
            }
        }

        /// <summary>
        /// The wall is visible only on task 2 or 3 of Q3_03P. A null controller, or any other quest
        /// or task, hides it.
        /// </summary>
        private void CheckWalls()
        {
            bool visible = false;

            if (activeTaskController != null && activeTaskController.QuestId == "Q3_03P")
            {
                if (activeTaskController.TaskId == 2 || activeTaskController.TaskId == 3)
                    visible = true;
            }
            
            SetActive(MagicWall, visible);
        }
    }
}
