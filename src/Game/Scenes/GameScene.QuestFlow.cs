/*
 * Runs the quest side of a game scene. Start sets up quests, characters, UI and the minimap in a
 * fixed order. Quest task events and enemy kills go to QuestTask_TaskCompleted, which either plays
 * a dialogue first or goes straight to TaskCompleted. TaskCompleted moves XQContext forward and
 * then reloads the scene for a side-quest activator, shows the quest-completed panel, or activates
 * the next task's objects. The methods share questControllers, activeQuestController,
 * activeTaskController and activatorTaskController, which are set and cleared as tasks move on.
 * The same code also handles the back button, quality and fog settings, and minimap setup.
 */
using Assets.Scripts.Items.Game;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controllers.Props;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.DialoguesEngine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections;
using System.Linq;
using CinemaDirector;
using DMM;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    public abstract partial class GameScene : BaseUIScene
    {
        /// <summary>
        /// Builds allies from the AllyQuestCharacter markers under the group. All allies get the
        /// same level, taken from the scene location. Only the baron_daughter controller is
        /// returned, so the result is null if the group has none, and the last one found if it has
        /// several.
        /// </summary>
        protected AllyController InitQuestAllies(GameObject alliesGroup, Transform alliesPosition)
        {
            AllyController allyController = null;
            // The group is activated before the search because GetComponentsInChildren without
            // includeInactive skips inactive objects, so the markers would not be found otherwise.
            SetActive(alliesGroup, true);
            if (alliesPosition != null)
            {
                alliesGroup.transform.position = alliesPosition.position;
            }
            int allyLevel = LevelHelper.GetAllyLevel(SceneLocationId);
            var allyQuestCharacters = alliesGroup.GetComponentsInChildren<AllyQuestCharacter>();
            foreach (var allyQuestCharacter in allyQuestCharacters)
            {
                Ally ally = new Ally(allyQuestCharacter.AllyType, allyLevel);
                Type allyControllerType = EnemyStatsHelper.GetAllyController(allyQuestCharacter.AllyType);
                // The generated controller gets the marker's own GameObject, and it is activated
                // with heroController as its reference.
                var controller = AllyController.Generate(allyQuestCharacter.gameObject, ally, allyControllerType);
                controller.Activate(heroController);
                // The placeholder and then the marker component are destroyed, and the placeholder
                // reference is cleared, so later searches for AllyQuestCharacter no longer find
                // this ally.
                GameObject.Destroy(allyQuestCharacter.Placeholder.gameObject);
                allyQuestCharacter.Placeholder = null;
                GameObject.Destroy(allyQuestCharacter);
                if (ally.AllyType == XQConsts.AllyTypes.baron_daughter)
                {
                    allyController = controller;
                    (controller as AllyBarondaughterController).EnableWeapons();
                    LevelHelper.CreateMinimapIcon(controller.gameObject, "ally", true, true, null, null, null);
                    CreateAllyQuestInfoPanel(ally);
                }
            }
            return allyController;
        }

        /// <summary>
        /// Reuses a GameAllyQuestInfoPanel that already exists under the scene, even an inactive
        /// one, and creates one from the prefab only if none is found, so repeated calls keep a
        /// single panel.
        /// </summary>
        protected void CreateAllyQuestInfoPanel(Ally ally)
        {
            allyQuestInfoPanel = GetComponentsInChildren<GameAllyQuestInfoPanel>(true).FirstOrDefault();
            if (allyQuestInfoPanel == null)
            {
                allyQuestInfoPanel = LevelPrefabs.CreateUIInstance<GameAllyQuestInfoPanel>("GameScene/UI", "GameAllyQuestInfoPanel", gameObject.transform, 10, "CanvasAllyInfo", true);
            }
            allyQuestInfoPanel.gameObject.SetActive(true);
            allyQuestInfoPanel.Initialize(ally);
        }

        /// <summary>
        /// Gives every AttachCharacterActor under the scene, inactive ones included, the current
        /// hero and ally controllers so cutscenes can use the live characters.
        /// </summary>
        private void PrepareCutscenes()
        {
            var cameraActors = gameObject.GetComponentsInChildren<AttachCharacterActor>(true);
            foreach (var cameraActor in cameraActors)
            {
                cameraActor.AttachCharacters(heroController, allyController);
            }
        }

        private void OnDestroy()
        {
            // Clears the static instance and resets the time scale to 1, so a pause or slow-motion
            // state does not carry over to the next scene.
            Instance = null;
            Time.timeScale = 1f;
            XQHelper.CleanupMemory();
        }

        /// <summary>
        /// The order matters: quest controllers must exist before anything that reads
        /// questControllers. Mercenary quest completion is checked before the board is built.
        /// Minimap icons are created after hero and ally setup because InitMiniMapIcons reads
        /// heroController and allyController.
        /// </summary>
        public override void Start()
        {
            base.Start();
            InitQuestObjects();
            InitHero();
            InitAlly();
            InitEnemies();
            InitCharactersSize();
            InitFocusObjects();
            InitUI();
            CheckMercenaryQuestComplete();
            InitMercenaryBoard();
            RestoreSavedStatus();
            InitMiniMapIcons();
            if (XQContext.RequestShowProgressSaved)
            {
                DisplayGameSavedNotification();
            }
            PlayAutoGameMusic();
            // A level-up help hint is shown after 0.4 seconds when the hero has unspent stat or
            // spell points.
            if (XQContext.Hero.AvailableStatsPoints > 0 || XQContext.Hero.AvailableSpellPoints > 0)
            {
                CheckGameHelp(0.4f, new string[] { "HelpGame09LevelUp" });
            }
            if (XQContext.RequestRestartQuestVideo)
            {
                // The restart flag is cleared before the optional ad, so one restart request shows
                // at most one video.
                XQContext.RequestRestartQuestVideo = false;
                if (XQContext.IsAdsEnabled)
                {
                    AdShowNonRewarded("quest_restart_video", 0.3f);
                }
            }
        }

        /// <summary>
        /// Does nothing when the factor is 1. Heroes and allies have their Visual child scaled,
        /// skipped when it is null, while simple NPCs have their whole transform scaled. Scaling
        /// multiplies the current scale, so two calls with 1.2 give 1.44. Only active objects are
        /// found.
        /// </summary>
        private void InitCharactersSize()
        {
            if (ChractersScaleFactor != 1f)
            {
                HeroController[] heroes = GetComponentsInChildren<HeroController>();
                foreach (var hero in heroes)
                {
                    if (hero.Visual != null)
                    {
                        hero.Visual.transform.localScale *= ChractersScaleFactor;
                    }
                }
                AllyController[] allies = GetComponentsInChildren<AllyController>();
                foreach (var ally in allies)
                {
                    if (ally.Visual != null)
                    {
                        ally.Visual.transform.localScale *= ChractersScaleFactor;
                    }
                }
                NpcSimpleController[] simpleNpcs = GetComponentsInChildren<NpcSimpleController>();
                foreach (var simpleNpc in simpleNpcs)
                {
                    simpleNpc.transform.localScale *= ChractersScaleFactor;
                }
            }
        }

        /// <summary>
        /// Subscribes the focus handler on every GameFocusOnObject, inactive ones included. Nothing
        /// is unsubscribed here, so a second call would make the handler run twice for each
        /// activation.
        /// </summary>
        private void InitFocusObjects()
        {
            var focusObjects = GetComponentsInChildren<GameFocusOnObject>(true);
            if (focusObjects != null && focusObjects.Length > 0)
            {
                foreach (var focusObject in focusObjects)
                {
                    focusObject.OnActivated += GameFocusOnObject_OnActivated;
                }
            }
        }

        private void InitQuestObjects()
        {
            // Only active QuestControllers are collected. The array is kept and reused later by
            // UpdateCompletedQuests and ActivateCurrentTaskObjects.
            questControllers = gameObject.GetComponentsInChildren<QuestController>();

            foreach (var questController in questControllers)
            {
                questController.Initialize(QuestsHelper.GetQuestInfo(questController.QuestId));

                // A controller with no quest info is logged and skipped entirely, so its tasks are
                // never initialized or subscribed.
                if (questController.QuestInfo == null)
                {
                    LogHelper.LogDebug("Quest info not found for controller with quest id: " + questController.QuestId);
                    continue;
                }

                // Each task gets the QuestInfo task whose Id matches its TaskId, or null if none
                // matches. It is subscribed to completion events even when its info is missing, in
                // which case it is only logged.
                foreach (var task in questController.Tasks)
                {
                    // A controller without quest info is skipped above, so QuestInfo is set here.
                    task.Initialize(questController.QuestId, questController.QuestInfo, questController.QuestInfo.Tasks.Where(x => x.Id == task.TaskId).FirstOrDefault());
                    task.TaskCompleted += QuestTask_TaskCompleted;
                    if (task.TaskInfo == null)
                    {
                        LogHelper.LogDebug("Task info not found for controller with task id: " + task.TaskId);
                    }
                }

                // Quests currently active in XQContext are left alone here. Completed ones have
                // their whole GameObject disabled, and the rest get their activator enabled.
                if (!XQContext.IsActiveQuest(questController.QuestId))
                {
                    if (XQContext.IsQuestCompleted(questController.QuestId))
                    {
                        questController.IsCompleted = true;

                        // Disable activator
                        questController.gameObject.SetActive(false);
                    }
                    else
                    {
                        questController.IsCompleted = false;
                        // base_defense quests never get an activator enabled here.
                        if (questController.QuestInfo.QuestType != XQConsts.QuestTypes.base_defense)
                        {
                            questController.EnableQuestActivator();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches every location whose id matches, not just the first one. It does nothing if
        /// locations is null or no id matches.
        /// </summary>
        protected void SetLocationEnabled(string locationId, bool enabled)
        {
            if (locations != null)
            {
                foreach (var location in locations)
                {
                    if (location.LocationId == locationId)
                    {
                        location.gameObject.SetActive(enabled);
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs after a quest finishes. It disables controllers whose quests XQContext now reports
        /// as completed and that are not yet marked, and the IsCompleted check stops the same
        /// controller from being handled twice. The mercenary board is rebuilt even when
        /// questControllers is null.
        /// </summary>
        private void UpdateCompletedQuests()
        {
            if (questControllers != null)
            {
                foreach (var questController in questControllers)
                {
                    if (!XQContext.IsActiveQuest(questController.QuestId) && !questController.IsCompleted)
                    {
                        if (XQContext.IsQuestCompleted(questController.QuestId))
                        {
                            questController.IsCompleted = true;

                            // Disable activator
                            questController.gameObject.SetActive(false);
                        }
                    }
                }
            }
            InitMercenaryBoard();
        }

        /// <summary>
        /// This is the common entry for task events and for kill checks. An activator task is
        /// stored so that TaskCompleted can later read its QuestInfo and TaskInfo. When the task
        /// has a dialogue camera, completion waits for the dialogue callback; otherwise it happens
        /// at once.
        /// </summary>
        protected virtual void QuestTask_TaskCompleted(QuestTaskController taskController, XQConsts.QuestTaskCompletionTypes completeType, bool isQuestActivator)
        {
            if (isQuestActivator)
            {
                activatorTaskController = taskController;
            }
            taskController.IsCompleted = true;
            if (taskController.DialogueCamera != null)
            {
                // Any completion other than ObjectActivated, such as BossKilled or AreaCleared,
                // passes isChooseOption as true to the dialogue.
                bool isChooseOption = completeType != XQConsts.QuestTaskCompletionTypes.ObjectActivated;
                StartCharsDialogue(taskController, TaskCompletedDialogue_DialogueCompleted, isQuestActivator, isChooseOption);
            }
            else
            {
                TaskCompleted(isQuestActivator);
            }
        }

        /// <summary>
        /// Dialogue callback. A normal task always completes. An activator task completes only if
        /// the offer was accepted, and declining leaves the side quest unstarted.
        /// </summary>
        void TaskCompletedDialogue_DialogueCompleted(Domain.Quests.QuestInfo quest, Domain.Quests.QuestTaskInfo task, bool isQuestActivator, bool isAccepted)
        {
            if (isQuestActivator == false || isAccepted)
            {
                TaskCompleted(isQuestActivator);
            }
            // This is cleared only after TaskCompleted has run, because TaskCompleted(true) reads
            // activatorTaskController.
            activatorTaskController = null;
        }

        /// <summary>
        /// A boss task counts bosses and minibosses, and a BossEnemyType of none accepts any of
        /// them. An area-clear task waits until HasEnemiesAlive reports false.
        /// </summary>
        private void CheckKillTaskCompleted(EnemyController enemyController)
        {
            // Only an active task that is not yet completed is checked, so later kills cannot
            // complete it again. If a task has both flags set, only the boss branch is evaluated.
            if (activeTaskController != null && !activeTaskController.IsCompleted)
            {
                if (activeTaskController.CompleteOnBossKilled)
                {
                    if ((enemyController.Enemy.EnemyGrade == XQConsts.EnemiesGrades.boss)
                        || (enemyController.Enemy.EnemyGrade == XQConsts.EnemiesGrades.miniboss))
                    {
                        if ((activeTaskController.BossEnemyType == XQConsts.EnemiesTypes.none) ||
                            (enemyController.Enemy.EnemyType == activeTaskController.BossEnemyType))
                        {
                            QuestTask_TaskCompleted(activeTaskController, XQConsts.QuestTaskCompletionTypes.BossKilled, false);
                        }
                    }
                }
                else if (activeTaskController.CompleteOnAreaClear)
                {
                    if (!HasEnemiesAlive())
                    {
                        QuestTask_TaskCompleted(activeTaskController, XQConsts.QuestTaskCompletionTypes.AreaCleared, false);
                    }
                }
            }

            // Separately from any task, a non-repeatable location is marked completed once no
            // enemies remain. This check runs again on every kill after that.
            if (IsNonRepeatableLocation)
            {
                if (!HasEnemiesAlive())
                {
                    XQContext.SetLocationCompleted(SceneLocationId);
                }
            }
        }

        /// <summary>
        /// Returns true if any active, non-ally enemy still has Normal status, or if any spawner
        /// has not finished spawning. For example, if every enemy is dead but one spawner's
        /// IsSpawnCompleted is false, the result is true and an area-clear task keeps waiting.
        /// </summary>
        protected bool HasEnemiesAlive()
        {
            bool aliveEnemies = false;

            var allEnemies = gameObject.GetComponentsInChildren<EnemyController>();
            foreach (var enemy in allEnemies)
            {
                if (enemy.gameObject.activeInHierarchy && !enemy.IsAllyAny && (enemy.Enemy.Status == XQConsts.CharStatuses.Normal))
                {
                    aliveEnemies = true;
                    break;
                }
            }

            var spawners = gameObject.GetComponentsInChildren<EnemyRegionSpawner>();
            foreach (var spawner in spawners)
            {
                if (!spawner.IsSpawnCompleted)
                {
                    aliveEnemies = true;
                    break;
                }
            }

            return aliveEnemies;
        }

        /// <summary>
        /// isQuestActivator requires activatorTaskController to be set, which
        /// QuestTask_TaskCompleted does. In that case the side quest starts and the scene reloads.
        /// Otherwise XQContext moves past the active task, and the result decides what happens
        /// next.
        /// </summary>
        protected virtual void TaskCompleted(bool isQuestActivator)
        {
            if (isQuestActivator)
            {
                XQContext.BeginSideQuest(activatorTaskController.QuestInfo, activatorTaskController.TaskInfo);
                ReloadGameScene();
            }
            else
            {
                var completedStatus = XQContext.ActiveTaskCompleted();
                // When the game or an act is completed, the method stops after showing the panel.
                // The save notice and next-task activation are skipped, and the panel-closed
                // handler takes over.
                if (completedStatus.IsGameCompleted)
                {
                    HandleQuestCompleted(completedStatus);
                }
                else if (completedStatus.IsActCompleted)
                {
                    HandleQuestCompleted(completedStatus);
                }
                else
                {
                    // Finishing a side or primary quest shows the panel but still continues with
                    // the save notice, pickable cleanup and next-task activation. A plain task
                    // step only plays a sound.
                    if (completedStatus.IsSideQuestCompleted ||
                        completedStatus.IsPrimaryQuestCompleted)
                    {
                        HandleQuestCompleted(completedStatus);
                    }
                    else
                    {
                        PlaySfx("Game/NewQuestTask");
                    }

                    DisplayGameSavedNotification();

                    // This must run before ActivateCurrentTaskObjects, which replaces
                    // activeTaskController. The pickables removed belong to the task that just
                    // finished.
                    DestroyPickablesDelayed();

                    ActivateCurrentTaskObjects();

                    CheckMercenaryAutoReturnToBase();
                }
            }
            activatorTaskController = null;
        }

        /// <summary>
        /// The panel appears about 0.1 seconds later through the coroutine, while
        /// UpdateCompletedQuests runs at once, so activators are already disabled when the panel
        /// shows.
        /// </summary>
        void HandleQuestCompleted(XQConsts.TaskCompletedResult result)
        {
            StartCoroutine(ShowQuestCompletedPanel(result));
            UpdateCompletedQuests();
        }


        /// <summary>
        /// Waits 0.1 seconds of scaled time, then pauses the game, plays the sound and opens the
        /// panel. Any exception goes to HandleException instead of ending the coroutine with an
        /// unhandled error.
        /// </summary>
        IEnumerator ShowQuestCompletedPanel(XQConsts.TaskCompletedResult result)
        {            
            yield return new WaitForSeconds(0.1f);
            try
            {
                SetGamePaused(true);

                PlaySfx("Game/QuestCompleted");

                questCompletedPanel.ShowQuestCompleted(result);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// When an act is completed, the result is stored and the game goes to ActCompleteScene
        /// without unpausing. Otherwise the game resumes, reward offers are set up, and level-up is
        /// handled here unless PrimaryQuestCompleted returns true. A null result counts as no act
        /// completion and no level-up.
        /// </summary>
        private void QuestCompletedPanel_WindowClosed(XQConsts.TaskCompletedResult result)
        {
            if((result != null) && result.IsActCompleted)
            {
                XQContext.ActCompletedResult = result;
                NavigateTo("ActCompleteScene", false);
            }
            else
            {
                SetGamePaused(false);

                InitRewardVideo();

                InitRewardFacebook();

                if (!PrimaryQuestCompleted((result != null) && result.HasIncreasedHeroLevel))
                {
                    if ((result != null) && result.HasIncreasedHeroLevel)
                    {
                        HandleLevelUp();
                    }
                }
            }
        }
        
        /// <summary>
        /// The base version returns false, so QuestCompletedPanel_WindowClosed handles level-up
        /// itself. An override that returns true takes over, and it receives the level-up flag.
        /// </summary>
        protected virtual bool PrimaryQuestCompleted(bool isLevelUp)
        {
            return false;
        }

        /// <summary>
        /// Moves the task's pickable root under the scene root. It removes the root with true if
        /// the root is manually controlled, then removes every pickable under it with false.
        /// GetComponentsInChildren also returns a PickableObject on the root itself, and the
        /// IsRemoved check skips anything already removed.
        /// </summary>
        private void DestroyPickablesDelayed()
        {
            if ((activeTaskController != null) &&
                    (activeTaskController.CompleteOnPickablePicked != null))
            {
                activeTaskController.CompleteOnPickablePicked.transform.parent = gameObject.transform;
                var rootPickable = activeTaskController.CompleteOnPickablePicked.GetComponent<PickableObject>();
                if ((rootPickable != null) && rootPickable.IsManuallyControlled)
                {
                    rootPickable.RemoveFromGame(true);
                }

                var pickables = activeTaskController.CompleteOnPickablePicked.GetComponentsInChildren<PickableObject>();
                if (pickables != null && pickables.Length > 0)
                {
                    foreach (var pickable in pickables)
                    {
                        if (!pickable.IsRemoved)
                        {
                            pickable.RemoveFromGame(false);
                        }
                    }
                }
            }
        }

        protected void ActivateCurrentTaskObjects()
        {
            // Both fields are reset first, so if any data is missing they stay null and
            // CheckKillTaskCompleted does nothing.
            activeQuestController = null;
            activeTaskController = null;

            // With quests q1 and q2, active quest q2 and task t3: q1 is deactivated, q2 is
            // activated, q2's tasks other than t3 are deactivated, and t3 is activated and becomes
            // activeTaskController. questControllers must already be set, because Where throws on
            // null.
            if (XQContext.ActiveQuest != null)
            {
                var activeQuestId = XQContext.ActiveQuest.QuestId;
                if (XQContext.ActiveTask != null)
                {
                    activeTaskPanel.gameObject.SetActive(true);
                    activeTaskPanel.LoadActiveTask();
                    var activeTaskId = XQContext.ActiveTask.TaskId;

                    // Deactivate all other activators
                    var others = questControllers.Where(x => x.QuestId != activeQuestId).ToList();
                    foreach (var controller in others)
                    {
                        controller.DeactivateQuestIfActive();
                    }

                    // Activate quest activator
                    var questController = questControllers.Where(x => x.QuestId == activeQuestId).FirstOrDefault();
                    if (questController != null)
                    {
                        questController.ActivateQuest();
                        activeQuestController = questController;

                        // Deactivate other tasks
                        var otherTasks = questController.Tasks.Where(x => x.TaskId != activeTaskId).ToList();
                        foreach (var otherTask in otherTasks)
                        {
                            otherTask.DeactivateTaskIfActive();
                        }

                        // Find active task
                        var taskController = questController.Tasks.Where(x => x.TaskId == activeTaskId).FirstOrDefault();
                        if (taskController != null)
                        {
                            taskController.ActivateTask();
                            activeTaskController = taskController;
                        }
                        else
                        {
                            LogHelper.LogDebug("Task controller not found for quest id: " + activeQuestId + " task id: " + activeTaskId);
                        }
                    }
                    else
                    {
                        LogHelper.LogDebug("Quest controller not found for quest id: " + activeQuestId);
                    }
                }
                else
                {
                    LogHelper.LogDebug("WARNING: No active task in XQContext.");
                }
            }
            else
            {
                LogHelper.LogDebug("WARNING: No active quest in XQContext.");
            }            
        }

        /// <summary>
        /// Updates the counter in XQContext and on the panel, then completes through
        /// TaskCompleted(false) directly. This skips QuestTask_TaskCompleted, so no dialogue plays
        /// and the task controller's IsCompleted is not set here.
        /// </summary>
        private void IncreaseTaskQuantity(int itemCounterId)
        {
            XQContext.IncreaseTaskQuantity(itemCounterId);
            activeTaskPanel.UpdateCount(false);

            if (XQContext.IsTaskCompleted())
            {
                TaskCompleted(false);
            }
        }

        /// <summary>
        /// The back key does nothing while any listed panel or dialog is open, or while the current
        /// dialogue's confirm dialog is open. Those early returns also leave IsEscKeyConsumed
        /// unchanged.
        /// </summary>
        public override void ButtonBackClicked()
        {
            if ((gameOverPanel != null) && gameOverPanel.IsOpen)
            {
                return;
            }

            if ((questCompletedPanel != null) && questCompletedPanel.IsOpen)
            {
                return;
            }

            if ((locationConfirmDlg != null) && locationConfirmDlg.IsOpen)
            {
                return;
            }

            if ((teleportConfirmDlg != null) && teleportConfirmDlg.IsOpen)
            {
                return;
            }

            if ((videoRewardConfirmDlg != null) && videoRewardConfirmDlg.IsOpen)
            {
                return;
            }

            if ((facebookRewardConfirmDlg != null) && facebookRewardConfirmDlg.IsOpen)
            {
                return;
            }

            if ((inventoryDlg != null) && inventoryDlg.IsOpen)
            {
                return;
            }

            if ((mercenaryDlg != null) && mercenaryDlg.IsOpen)
            {
                return;
            }

            if ((pauseDlg != null) && pauseDlg.IsOpen)
            {
                return;
            }

            if ((settingsDlg != null) && settingsDlg.IsOpen)
            {
                return;
            }

            if ((confirmExitDlg != null) && confirmExitDlg.IsOpen)
            {
                return;
            }
            
            if ((confirmAbandonDlg != null) && confirmAbandonDlg.IsOpen)
            {
                return;
            }

            if ((currentDialogue != null) && currentDialogue.IsConfirmDialogOpen())
            {
                return;
            }

            if ((respecDlg != null) && respecDlg.IsOpen)
            {
                return;
            }

            if ((merchantDlg != null) && merchantDlg.IsOpen)
            {
                return;
            }

            // During game over the pause panel is not opened, but the key is still marked as
            // consumed.
            if (GameStatus != GameStatuses.GameOver)
            {
                ActionsPanel_PauseClicked();
            }

            XQContext.IsEscKeyConsumed = true;
        }

        /// <summary>
        /// The hero's dynamic light is used only when the scene enables it and real-time lights are
        /// on. The static global light replaces it when the scene enables it but real-time lights
        /// are off. An exception partway through is only logged, and the later settings are not
        /// applied.
        /// </summary>
        private void InitQualitySettings()
        {
            try
            {
                bool isRealTimeLightsEnabled = XQContext.IsRealTimeLightsEnabled();
                heroController.InitHeroLight(HeroLightEnabled && isRealTimeLightsEnabled, HeroLightRange, HeroLightIntensity, HeroLightY);
                staticGlobalLight.gameObject.SetActive(HeroLightEnabled && !isRealTimeLightsEnabled);

                bool isFogEnabled = XQContext.IsFogEnabled();
                // Fog is on only when both the fog setting and the scene's sceneHasFog allow it.
                if (!isFogEnabled)
                {
                    RenderSettings.fog = false;
                }
                else
                {
                    RenderSettings.fog = sceneHasFog;
                }
                
                // A non-zero CameraZoomDistance overrides the player's setting. Otherwise setting
                // 2 gives 8.5, setting 1 gives 11.5, and any other value gives 9.3.
                if (CameraZoomDistance != 0f)
                {
                    camera.distance = CameraZoomDistance;
                }
                else
                {
                    if (XQContext.Settings.CameraDistance == 2)             // Near
                    {
                        camera.distance = 8.5f;
                    }
                    else if (XQContext.Settings.CameraDistance == 1)        // Far
                    {
                        camera.distance = 11.5f;
                    }
                    else                                                    // Normal
                    {
                        camera.distance = 9.3f;
                    }
                }

                var cameraInner = camera.GetComponentInChildren<Camera>(true);
                if (cameraInner != null)
                {
                    // Far clip is 70, 90 or 105 by quality level, then capped by
                    // MaxCameraFarClipDistance when that is positive. For example, High quality
                    // with a cap of 80 ends at 80.
                    if (XQContext.Settings.QualityLevel == 0)               // Low
                    {
                        cameraInner.farClipPlane = 70f;
                    }
                    else if (XQContext.Settings.QualityLevel == 1)          // Medium
                    {
                        cameraInner.farClipPlane = 90f;
                    }
                    else                                                    // High
                    {
                        cameraInner.farClipPlane = 105f;
                    }

                    if (MaxCameraFarClipDistance > 0f && cameraInner.farClipPlane > MaxCameraFarClipDistance)
                    {
                        cameraInner.farClipPlane = MaxCameraFarClipDistance;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error init quality: " + ex);
            }
        }

        /// <summary>
        /// Turns fog off without changing the settings. ResumeFog later works the value out again
        /// with the same rule as InitQualitySettings, rather than restoring the earlier value.
        /// </summary>
        protected void PauseFog()
        {
            RenderSettings.fog = false;
        }

        protected void ResumeFog()
        {
            bool isFogEnabled = XQContext.IsFogEnabled();
            if (!isFogEnabled)
            {
                RenderSettings.fog = false;
            }
            else
            {
                RenderSettings.fog = sceneHasFog;
            }
        }

        private void InitMiniMap()
        {
            try
            {
                // The DMMap layer is removed from every camera under the scene, inactive ones
                // included. Clearing its bit with AND-NOT keeps all other layers visible.
                var cameras = gameObject.GetComponentsInChildren<Camera>(true);
                foreach (var cam in cameras)
                {
                    cam.cullingMask &= ~(1 << XQContext.Layers.DMMap);     // Hide minimap layer 
                }

                minimap = gameObject.GetComponentInChildren<DMMap>();
                if (minimap != null)
                {
                    // The minimap is raised to height 20 before Initialize. Every config then
                    // follows the hero.
                    var position = minimap.transform.position;
                    position.y = 20;
                    minimap.transform.position = position;

                    minimap.Initialize();
                    minimap.gameObject.SetActive(true);
                    minimap.DMMapCamera.gameObject.SetActive(true);

                    foreach (var config in minimap.configs)
                    {
                        config.objectToFocusOn = heroController.gameObject.transform;
                    }
                    // The map camera looks straight down (pitch 90), and its yaw is taken from the
                    // x component of the main camera's originRotation.
                    minimap.DMMapCamera.transform.rotation = Quaternion.Euler(90, camera.originRotation.x, 0);
                }
            }
            catch (Exception ex)
            {
                // On failure the minimap is hidden, but the field stays assigned, so
                // InitMiniMapIcons can still find it non-null.
                LogHelper.LogException(ex);
                if (minimap != null)
                {
                    minimap.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Does nothing without a minimap. Only active merchant, respec and hire-allies NPCs get
        /// icons, and these use false for both flags. Task icons follow, then the ally and hero
        /// icons with both flags true. An exception is logged and stops the remaining icons, the
        /// hero icon included.
        /// </summary>
        private void InitMiniMapIcons()
        {
            try
            {
                if (minimap != null)
                {
                    var merchants = gameObject.GetComponentsInChildren<NpcMerchantController>(false);
                    if (merchants != null && merchants.Length > 0)
                    {
                        foreach (var merchant in merchants)
                        {
                            LevelHelper.CreateMinimapIcon(merchant.gameObject, "merchant", false, false, null, null, null);
                        }
                    }

                    var respecs = gameObject.GetComponentsInChildren<NpcRespecController>(false);
                    if (respecs != null && respecs.Length > 0)
                    {
                        foreach (var respecNpc in respecs)
                        {
                            LevelHelper.CreateMinimapIcon(respecNpc.gameObject, "respec", false, false, null, null, null);
                        }
                    }
                    
                    var allyNpcs = gameObject.GetComponentsInChildren<NpcAlliesController>(false);
                    if (allyNpcs != null && allyNpcs.Length > 0)
                    {
                        foreach (var allyNpc in allyNpcs)
                        {
                            LevelHelper.CreateMinimapIcon(allyNpc.gameObject, "hire_allies", false, false, null, null, null);
                        }
                    }

                    InitTasksIcons();

                    if (allyController != null)
                    {
                        LevelHelper.CreateMinimapIcon(allyController.gameObject, "ally", true, true, null, null, null);
                    }

                    LevelHelper.CreateMinimapIcon(heroController.gameObject, "hero", true, true, null, null, null);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
