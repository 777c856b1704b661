/*
 * Runs one game level: Awake wires the scene objects, then the init steps place the hero and ally,
 * swap and arm enemy spawners, restore saved task progress and set up the HUD, minimap and music.
 * During play, combat, spell effects, deaths, loot and pickups flow through HandleAttack,
 * UpdateSpellEffects, NotifyCharacterDeath, DropLoot and PickablePicked. These update the shared
 * XQContext hero, slot and quest state and refresh the HUD panels. World triggers, HUD buttons and
 * dialog results all end in pausing via Time.timeScale, saving the slot, or reloading a scene
 * through NavigateToGameScene. GameStatus and IsInputEnabled are the shared gates that every
 * handler checks before acting.
 */
using CinemaDirector;
using DMM;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controllers.Props;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.DialoguesEngine;
using Zenvodor.XQuestARPG1.Engine.Handlers;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Items.Game.Effects;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    /// <summary>
    /// The level's state and settings, the init steps Start runs, combat and spell effects,
    /// deaths and loot, pickups, music, dialogues, and the handlers of the HUD, windows and world
    /// objects wired in InitSceneObjects.
    /// </summary>
    public abstract partial class GameScene : BaseUIScene
    {
        /// <summary>
        /// GameOver is set only by ShowGameOver, and only a revive puts InProgress back; NPC,
        /// board, teleport and location handlers ignore the hero while the status is GameOver.
        /// </summary>
        public enum GameStatuses { InProgress, GameOver }

        /// <summary>
        /// World-unit radius used by AreEnemiesActiveInRange; a living non-allied enemy strictly
        /// closer than this blocks the return-to-base scroll.
        /// </summary>
        private const float ENEMIES_ACTIVE_RANGE = 15f;
        /// <summary>
        /// Seconds the camera stays on a focus object in FocusOnObjectTimed before it goes back to
        /// the hero.
        /// </summary>
        private const float FOCUS_TIME = 3f;
        /// <summary>
        /// Seconds between the hero's death and the game-over panel in ShowGameOverDelayed.
        /// </summary>
        private const float GAME_OVER_DELAY = 2f;
        /// <summary>
        /// Countdown in seconds handed to the auto-return panel once a mercenary quest's work here
        /// is over.
        /// </summary>
        private const float AUTO_RETURN_SECONDS = 10f;
        /// <summary>
        /// Distance from the caster at which Summon places each summoned character.
        /// </summary>
        private const float SUMMON_DISTANCE = 2f;
        /// <summary>
        /// Arcanes added to the slot when the player confirms the social-page reward.
        /// </summary>
        private const int FACEBOOK_REWARD_ARCANES = 5;
        /// <summary>
        /// Page opened by the social-page reward confirm; the reward is granted in the same
        /// callback.
        /// </summary>
        private const string FACEBOOK_URL = "https://www.facebook.com/samplegamepage";
        /// <summary>
        /// Resources folder for the UI prefabs this class creates on demand: the quest window, save
        /// notice and help panel.
        /// </summary>
        private const string UI_FOLDER = "GameScene/UI";

        /// <summary>
        /// Set in Awake, so it points to the last game scene that woke; nothing here clears it.
        /// </summary>
        public static GameScene Instance;

        #region Scene settings (inspector)

        // An angle of 0 keeps the camera prefab's value.
        public float CameraXAngle;
        public float CameraYAngle;
        public float CameraZoomDistance;
        public float MaxCameraFarClipDistance;
        public float EnemiesLightIntensity;
        public float ChractersScaleFactor = 1f;
        /// <summary>
        /// Read once by InitUI to switch the actions panel's actions off for the whole scene.
        /// </summary>
        public bool IsActionsDisabledInScene;

        /// <summary>
        /// Compared with task locations, teleport records and entrances, tested for the BASE
        /// suffix, and used for loot level and object records.
        /// </summary>
        public abstract string SceneLocationId { get; }

        /// <summary>
        /// Hero agent and light defaults; a derived scene overrides only the ones it needs.
        /// </summary>
        protected virtual float HeroAgentStepOffset
        {
            get { return 0.4f; }
        }

        protected virtual float HeroAgentSlopeLimit
        {
            get { return 45f; }
        }

        protected virtual bool HeroLightEnabled
        {
            get { return true; }
        }

        protected virtual float HeroLightIntensity
        {
            get { return 4f; }
        }

        protected virtual float HeroLightRange
        {
            get { return 8f; }
        }

        protected virtual float HeroLightY
        {
            get { return 5f; }
        }

        #endregion

        #region Runtime state

        /// <summary>
        /// Its target moves to a focus object in FocusOnObjectTimed and back to the hero
        /// afterwards.
        /// </summary>
        [HideInInspector]
        public SimpleRpgCamera camera;
        /// <summary>
        /// World-anchored text over characters (damage, dodge, block, gold) through PushCombatText.
        /// </summary>
        [HideInInspector]
        public ScoreFlash ScoreFlashCharacter;
        /// <summary>
        /// Screen-space messages such as the full inventory warning and the video reward gold.
        /// </summary>
        [HideInInspector]
        public ScoreFlash ScoreFlashToast;
        [HideInInspector]
        public Assets.Scripts.Engine.PoolManager Pool;

        public GameStatuses GameStatus { get; private set; }
        /// <summary>
        /// Changed only by EnableUserIteraction; HUD buttons, NPCs, the board, teleports and exits
        /// act only while it is true.
        /// </summary>
        public bool IsInputEnabled { get; private set; }

        protected HeroController heroController;
        protected AllyController allyController;
        protected QuestController[] questControllers;
        /// <summary>
        /// activeTaskController is the task that InitTasksIcons marks and that PickablePicked can
        /// complete.
        /// </summary>
        protected QuestController activeQuestController;
        protected QuestTaskController activeTaskController;
        protected QuestTaskController activatorTaskController;
        protected GameActiveTaskInfoPanel activeTaskPanel;

        private UIWindowManager uiWindowManager;
        private SoundsController sounds;
        private MusicController music;
        /// <summary>
        /// Kept so PlayCurrentMusic can restart the same track after a revive.
        /// </summary>
        private string currentMusic;

        private GameEnemyInfoPanel enemyInfoPanel;
        private GameCharacterInfoPanel heroInfoPanel;
        private GameCharacterInfoPanel allyInfoPanel;
        private GameAllyQuestInfoPanel allyQuestInfoPanel;
        private GameActionsPanel actionsPanel;
        private GameLocationPanel locationPanel;
        private GameLevelUpPanel levelUpPanel;
        private AutoReturnToBasePanel autoReturnToBasePanel;
        private GameObject pickupContainer;
        private GameOverPanel gameOverPanel;
        private GameQuestCompleted questCompletedPanel;
        private GameMerchantWindow merchantDlg;
        private GameRespecWindow respecDlg;
        private GameInventoryWindow inventoryDlg;
        private GameMercenaryWindow mercenaryDlg;
        private GamePauseWindow pauseDlg;
        private SettingsDialog settingsDlg;
        private GameNewQuestWindow questDlg;
        private VideoRewardPanel videoRewardPanel;
        private FacebookRewardPanel facebookRewardPanel;

        private ConfirmDialog locationConfirmDlg;
        private ConfirmDialog teleportConfirmDlg;
        private ConfirmDialog videoRewardConfirmDlg;
        private ConfirmDialog facebookRewardConfirmDlg;
        private ConfirmDialog confirmExitDlg;
        private ConfirmDialog confirmAbandonDlg;
        /// <summary>
        /// Non-null only while a character dialogue runs; the dialogue's callback clears it.
        /// </summary>
        private CharsDialogue currentDialogue;

        private GameTeleport gameTeleport;
        private GameMercenaryBoard gameMercenaryBoard;
        /// <summary>
        /// Indexed by the slot's SaveCheckpointId when the hero is placed after a checkpoint save.
        /// </summary>
        private SaveCheckpoint[] saveCheckpoints;
        private Light staticGlobalLight;
        private bool sceneHasFog;
        /// <summary>
        /// Exits of this scene, searched by id in InitHero to find the entrance from the location
        /// the hero left.
        /// </summary>
        private List<GameLocation> locations;
        /// <summary>
        /// Set by InitHero and read by InitAlly, so the ally uses the same entrance as the hero.
        /// </summary>
        private GameLocation entryLocation;
        private DMMap minimap;
        /// <summary>
        /// Non-null only when the active mercenary task lies in this location; InitEnemies swaps
        /// spawner types from it.
        /// </summary>
        private MercenaryQuestInfo mercenaryQuest;
        /// <summary>
        /// Maps a focus object to the id recorded when an enemy under it dies; RestoreSavedStatus
        /// rebuilds it.
        /// </summary>
        private readonly Dictionary<GameObject, string> focusEnemies = new Dictionary<GameObject, string>();

        protected bool IsNonRepeatableLocation
        {
            // True for locations XQContext lists as not repeatable.
            get { return XQContext.IsNonRepetableLocation(SceneLocationId); }
        }

        #endregion

        #region Unity messages

        public override void Awake()
        {
            // The base Awake runs first, then this scene becomes Instance before its objects are
            // wired, so handlers registered there can reach it.
            base.Awake();
            Instance = this;
            GameStatus = GameStatuses.InProgress;
            InitSceneObjects();
        }

        protected override void Update()
        {
            base.Update();
            // Spell timers tick once per frame after the base update.
            UpdateSpellEffects();
        }

        #endregion

        #region Init steps (Start)

        protected bool IsBaseLocation()
        {
            // Any location id ending in BASE counts as a base, for example "ACT1BASE"; the test is
            // case-sensitive.
            return SceneLocationId.EndsWith("BASE");
        }

        /// <summary>
        /// The house test hero (named after the studio) is offered the video reward again and
        /// again.
        /// </summary>
        protected bool IsZenvodorHero()
        {
            // False when no hero is loaded.
            return XQContext.Hero != null && XQContext.Hero.Name == "Zenvodor";
        }

        private void InitMercenaryQuest()
        {
            // Cleared on each call, so only a quest whose current task is in this location reaches
            // InitEnemies.
            mercenaryQuest = null;
            if (XQContext.IsPlayingMercenaryQuest() && XQContext.ActiveTask != null && XQContext.ActiveTask.Info != null
                && XQContext.ActiveTask.Info.TaskLocationId == SceneLocationId)
            {
                // Looked up by the active quest's id, not by the task.
                mercenaryQuest = QuestsHelper.GetMercenaryQuestById(XQContext.ActiveQuest.QuestId);
            }
        }

        /// <summary>
        /// Where the hero starts: the spot saved by a manual teleport, else the saved checkpoint,
        /// else the entrance from the location left, else the scene's Hero placeholder.
        /// </summary>
        private void InitHero()
        {
            var slot = XQContext.Slot;
            var teleport = slot.Teleport;
            entryLocation = null;
            // A custom-position record is used only when it targets this very location; a record
            // for another location leaves the hero to the later cases.
            if (slot.SaveType == XQConsts.SlotSaveTypes.TeleportToCustomPosition && teleport != null && teleport.UseCustomPosition && teleport.LocationId == SceneLocationId)
            {
                heroController.transform.position = new Vector3(teleport.PosX, teleport.PosY, teleport.PosZ);
                // The record has brought the hero back, so it is used up.
                slot.Teleport = null;
            }
            else if (slot.SaveType == XQConsts.SlotSaveTypes.GameCheckpoint && saveCheckpoints != null && slot.SaveCheckpointId >= 0 && slot.SaveCheckpointId < saveCheckpoints.Length)
            {
                PlaceCharacter(heroController, saveCheckpoints[slot.SaveCheckpointId].transform);
            }
            else if (!string.IsNullOrEmpty(XQContext.MovingFromLocationId))
            {
                // No matching exit leaves the hero where the scene placed it.
                entryLocation = locations.FirstOrDefault(x => x.LocationId == XQContext.MovingFromLocationId);
                if (entryLocation != null && entryLocation.HeroPlaceholder != null)
                {
                    PlaceCharacter(heroController, entryLocation.HeroPlaceholder.transform);
                }
            }
            // Cleared on every path, so a later reload of this scene does not reuse the old
            // entrance.
            XQContext.MovingFromLocationId = null;
            // The hero panel is refreshed even when the hero was not moved.
            heroInfoPanel.CharsInfoUpdated();
        }

        /// <summary>
        /// The ally enters beside the hero: at the entrance's ally placeholder, or a step behind
        /// the hero.
        /// </summary>
        private void InitAlly()
        {
            // With no ally in play there is nothing to place or refresh.
            if (allyController == null)
            {
                return;
            }
            // entryLocation comes from InitHero, which must run before this.
            if (entryLocation != null && entryLocation.AllyPlaceholder != null)
            {
                PlaceCharacter(allyController, entryLocation.AllyPlaceholder.transform);
            }
            else
            {
                allyController.PlaceNearHero();
            }
            allyInfoPanel.CharsInfoUpdated();
        }

        private static void PlaceCharacter(CharBaseController character, Transform place)
        {
            character.transform.position = place.position;
            character.transform.rotation = place.rotation;
        }

        /// <summary>
        /// A mercenary quest played here swaps the region enemies for its own: the boss in its
        /// boss region, its leader for leaders, its primary and secondary types elsewhere.
        /// </summary>
        private void InitEnemies()
        {
            // Inactive spawners are included, so regions enabled later still get the swapped types
            // and the location id.
            foreach (var spawner in GetComponentsInChildren<EnemyRegionSpawner>(true))
            {
                if (mercenaryQuest != null)
                {
                    // The boss region gets the quest's boss and the boss grade, whatever grade the
                    // scene gave it.
                    if (spawner.RegionCode == mercenaryQuest.BossRegionCode)
                    {
                        spawner.EnemyType = mercenaryQuest.BossType;
                        spawner.EnemyGrade = XQConsts.EnemiesGrades.boss;
                    }
                    else if (spawner.EnemyGrade == XQConsts.EnemiesGrades.leader)
                    {
                        spawner.EnemyType = mercenaryQuest.EnemyLeader;
                    }
                    else
                    {
                        // Rnd.Next(2) returns 0 or 1, so each regular spawner takes the primary or
                        // the secondary type with even odds.
                        spawner.EnemyType = XQGameContext.Rnd.Next(2) == 0 ? mercenaryQuest.EnemyPrimary : mercenaryQuest.EnemySecondary;
                    }
                    spawner.RandomVariant = true;
                }
                // Every spawner is initialized with the location id, whether or not its type was
                // swapped.
                spawner.Initialize(SceneLocationId);
            }
            if (mercenaryQuest != null && mercenaryQuest.QuestType == XQConsts.QuestMercenaryTypes.DefeatBoss)
            {
                // Arms the boss region without immediate, so the boss spawns when the hero walks
                // in.
                SpawnRegionsByCode(mercenaryQuest.BossRegionCode);
            }
        }

        private void InitUI()
        {
            actionsPanel.SetActionsEnabled(!IsActionsDisabledInScene);
            actionsPanel.UpdateUI();
            // Tells the pause window whether this is a base, which the exit path also depends on.
            pauseDlg.SetBaseLocation(IsBaseLocation());

            // Inactive NPCs are subscribed too, so they react once enabled.
            foreach (var npc in GetComponentsInChildren<NpcSimpleController>(true))
            {
                npc.HeroEntered += Npc_HeroEntered;
            }

            // The location name banner shown on arrival.
            locationPanel.ShowLocationOnEnter(SceneLocationId, QuestsHelper.GetLocationNameById(SceneLocationId));
        }

        /// <summary>
        /// The last task of a mercenary quest is the return to the place it was taken: arriving
        /// there completes it.
        /// </summary>
        private void CheckMercenaryQuestComplete()
        {
            if (XQContext.IsPlayingMercenaryQuest() && XQContext.ActiveTask != null && XQContext.ActiveTask.Info != null
                && XQContext.ActiveTask.Info.IsFinal && XQContext.ActiveTask.Info.TaskLocationId == SceneLocationId)
            {
                // Completes the active task when the hero has arrived where the final task is set.
                TaskCompleted(false);
            }
        }

        /// <summary>
        /// The board is offered at a base while a primary quest is played and some mercenary quest
        /// is open.
        /// </summary>
        private void InitMercenaryBoard()
        {
            if (gameMercenaryBoard != null)
            {
                // Null outside a base or during a side quest; an empty list also hides the board.
                var quests = IsBaseLocation() && !XQContext.IsPlayingSideQuest() ? QuestsHelper.GetEnabledMercenaryQuests() : null;
                gameMercenaryBoard.SetActive(quests != null && quests.Count > 0);
            }
        }

        /// <summary>
        /// Shows the active task's objects, takes away the counted pickables already collected and
        /// the focus enemies already killed, and remembers the remaining focus enemies.
        /// </summary>
        private void RestoreSavedStatus()
        {
            // Task objects are activated before pickables and focus enemies are examined below.
            ActivateCurrentTaskObjects();

            var task = XQContext.ActiveTask;
            // TaskCounterItemIds holds the counter ids already collected; a QuestCounterId of 0
            // marks a pickable that is not counted.
            if (task != null && task.TaskCounterItemIds != null)
            {
                foreach (var pickable in GetComponentsInChildren<PickableObject>(true))
                {
                    if (pickable.QuestCounterId != 0 && task.TaskCounterItemIds.Contains(pickable.QuestCounterId))
                    {
                        pickable.RemoveFromGame(false);
                    }
                }
            }

            // Rebuilt from scratch so entries from an earlier call cannot linger.
            focusEnemies.Clear();
            foreach (var focus in GetComponentsInChildren<GameFocusOnObject>(true))
            {
                // Entries without a target or an id are skipped and never recorded as killed.
                if (focus.FocusObject == null || string.IsNullOrEmpty(focus.FocusObjectId))
                {
                    continue;
                }
                // A focus that allows respawn comes back every visit even after its enemy was
                // killed.
                if (!focus.AllowRespawn && XQContext.IsFocusEnemyKilled(focus.FocusObjectId))
                {
                    // Both the focused enemy and the focus trigger are removed, so the camera
                    // never turns to an empty spot.
                    Destroy(focus.FocusObject);
                    Destroy(focus.gameObject);
                }
                else
                {
                    focusEnemies[focus.FocusObject] = focus.FocusObjectId;
                }
            }
        }

        /// <summary>
        /// Minimap marks on the active task and on the quest activators.
        /// </summary>
        private void InitTasksIcons()
        {
            foreach (var questController in questControllers)
            {
                foreach (var task in questController.Tasks)
                {
                    // Only active tasks are marked, and only the active one or quest activators.
                    if (task.gameObject.activeSelf && (task == activeTaskController || task.IsQuestActivator))
                    {
                        // The icon goes on the trigger region when there is one, else on the task
                        // object.
                        GameObject marked = task.TriggerRegion != null ? task.TriggerRegion : task.gameObject;
                        // Skipped when the object already has an icon, so repeated calls add no
                        // duplicates.
                        if (marked.GetComponent<DMMapIcon>() == null)
                        {
                            LevelHelper.CreateMinimapIcon(marked, "tasks", false, false, null, null, null);
                        }
                    }
                }
            }
        }

        #endregion

        #region Quest flow helpers

        protected void StartCharsDialogue(QuestTaskController taskController, Action<QuestInfo, QuestTaskInfo, bool, bool> completed, bool isQuestActivator, bool isChooseOption)
        {
            // The quest window is looked up once among children, then created at sort order 900 if
            // absent, and reused for later dialogues.
            if (questDlg == null)
            {
                questDlg = GetComponentInChildren<GameNewQuestWindow>(true);
                if (questDlg == null)
                {
                    questDlg = LevelPrefabs.CreateUIInstance<GameNewQuestWindow>(UI_FOLDER, gameObject.transform, 900, "CanvasNewQuest", false);
                }
            }
            // Input stays off for the whole dialogue.
            EnableUserIteraction(false);
            currentDialogue = new CharsDialogue(questDlg, taskController.DialogueCamera, isChooseOption);
            // The callback clears currentDialogue and re-enables input before calling completed,
            // so completed may start another dialogue or disable input again.
            StartCoroutine(currentDialogue.Run(taskController.QuestInfo, taskController.TaskInfo, isQuestActivator, (quest, task, isActivator, isAccepted) =>
            {
                currentDialogue = null;
                EnableUserIteraction();
                completed(quest, task, isActivator, isAccepted);
            }));
        }

        /// <summary>
        /// Loads the location the slot points at, which may be this one again.
        /// </summary>
        protected void ReloadGameScene()
        {
            // Reloads through the same path as every other travel, so the scene that loads is
            // whatever the slot now names.
            NavigateToGameScene();
        }

        /// <summary>
        /// Once a mercenary quest's work here is done (its next task is elsewhere), a countdown
        /// sends the hero back on its own.
        /// </summary>
        private void CheckMercenaryAutoReturnToBase()
        {
            // Fires only while the current mercenary task points at another location; arriving at
            // the task's own location does not start it.
            if (autoReturnToBasePanel != null && XQContext.IsPlayingMercenaryQuest() && XQContext.ActiveTask != null
                && XQContext.ActiveTask.Info != null && XQContext.ActiveTask.Info.TaskLocationId != SceneLocationId)
            {
                autoReturnToBasePanel.Activate(AUTO_RETURN_SECONDS);
            }
        }

        private void AutoReturnToBasePanel_TimerExpired()
        {
            // The slot moves to the task's location and is saved before the load, so the hero
            // arrives there and the save survives a quit.
            XQContext.Slot.LocationId = XQContext.ActiveTask.Info.TaskLocationId;
            XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.TaskCompleted);
            NavigateToGameScene();
        }

        protected void DisplayGameSavedNotification()
        {
            // The request flag is cleared so the notice is not shown again for the same save.
            XQContext.RequestShowProgressSaved = false;
            // Created at sort order 600; ShowAndDestroy removes it after showing.
            var panel = LevelPrefabs.CreateUIInstance<GameSaveNotificationPanel>(UI_FOLDER, gameObject.transform, 600, "CanvasSaveNotification", true);
            panel.ShowAndDestroy();
        }

        /// <summary>
        /// Each help page is shown once per device.
        /// </summary>
        protected void CheckGameHelp(float delay, string[] helpCodes)
        {
            // Codes already shown are dropped; when none is left no coroutine starts.
            string[] codes = helpCodes.Where(x => !XQContext.HelpMsgs.IsShown(x)).ToArray();
            if (codes.Length > 0)
            {
                StartCoroutine(ShowGameHelp(delay, codes));
            }
        }

        private IEnumerator ShowGameHelp(float delay, string[] helpCodes)
        {
            // WaitForSeconds runs on scaled time, so a pause stretches the delay.
            yield return new WaitForSeconds(delay);
            HelpPanel helpPanel = GetComponentInChildren<HelpPanel>(true);
            if (helpPanel == null)
            {
                helpPanel = LevelPrefabs.CreateUIInstance<HelpPanel>(UI_FOLDER, gameObject.transform, 950, "CanvasHelp", false);
            }
            helpPanel.Show(helpCodes);
            // Codes are marked shown only after the panel has shown them.
            XQContext.HelpMsgs.SetShown(helpCodes);
        }

        protected void HandleLevelUp()
        {
            levelUpPanel.ShowLevelUp(XQContext.Hero.CharLevel);
            actionsPanel.HeroLevelUpdated();
            heroInfoPanel.CharsInfoUpdated();
            heroController.UpdateRegenValues();
            PlaySfx("Game/LevelUp");
            // The level-up help comes five seconds later, once per device.
            CheckGameHelp(5f, new string[] { "HelpGame09LevelUp" });
        }

        #endregion

        #region Music

        protected void SetCurrentMusic(string musicName, bool restart = false)
        {
            currentMusic = musicName;
            // The name is stored before playing so PlayCurrentMusic can return to it.
            music.Play(musicName, restart);
        }

        protected IEnumerator SetCurrentMusicTimed(string musicName, bool restart, float delay)
        {
            // Lets a scene change track after a delay, for example after a cutscene.
            yield return new WaitForSeconds(delay);
            SetCurrentMusic(musicName, restart);
        }

        /// <summary>
        /// The default track of the location; scenes with their own music set it after Start.
        /// </summary>
        private void PlayAutoGameMusic()
        {
            // Bases and outdoor locations get different default tracks.
            SetCurrentMusic(IsBaseLocation() ? "game_base_1" : "game_outdoor_general1");
        }

        public void PlayCurrentMusic()
        {
            // Always restarts the remembered track from the beginning.
            music.Play(currentMusic, true);
        }

        public void StopGameMusic()
        {
            music.Stop();
        }

        #endregion

        #region Enemies

        /// <summary>
        /// Readies the spawners of a region (null: those without a region code), under region when
        /// given, else in the whole level; immediate spawns them now instead of when the hero walks
        /// in. Spawners that already spawned are left as they are.
        /// </summary>
        protected void SpawnRegionsByCode(string regionCode, bool immediate = false, GameObject region = null)
        {
            // Without the include-inactive flag only active spawners are armed. A null or empty
            // regionCode matches spawners whose code is null or empty.
            foreach (var spawner in (region != null ? region : gameObject).GetComponentsInChildren<EnemyRegionSpawner>())
            {
                if (spawner.RegionCode == regionCode || (string.IsNullOrEmpty(regionCode) && string.IsNullOrEmpty(spawner.RegionCode)))
                {
                    spawner.Arm(immediate);
                }
            }
        }

        /// <summary>
        /// Every enemy goes, summons included, and no region spawns again in this visit.
        /// </summary>
        protected void RemoveAllEnemies()
        {
            // Inactive spawners are cleared too.
            foreach (var spawner in GetComponentsInChildren<EnemyRegionSpawner>(true))
            {
                spawner.RemoveEnemies();
            }
            // Every non-allied enemy is destroyed, including the ones spawners did not create;
            // allied characters stay.
            foreach (var enemy in GetComponentsInChildren<EnemyController>(true))
            {
                if (!enemy.IsAllyAny)
                {
                    Destroy(enemy.gameObject);
                }
            }
        }

        protected void RemoveEnemiesByRegionCode(string regionCode)
        {
            // Exact string match; a null code matches only null codes, unlike SpawnRegionsByCode.
            foreach (var spawner in GetComponentsInChildren<EnemyRegionSpawner>(true))
            {
                if (spawner.RegionCode == regionCode)
                {
                    spawner.RemoveEnemies();
                }
            }
        }

        public bool AreEnemiesActiveInRange()
        {
            Vector3 heroPosition = heroController.transform.position;
            // Only active, living, non-allied enemies count; an enemy exactly 15 units away does
            // not.
            return GetComponentsInChildren<EnemyController>().Any(x => !x.IsAllyAny && !x.IsDead
                && Vector3.Distance(x.transform.position, heroPosition) < ENEMIES_ACTIVE_RANGE);
        }

        public bool HasSummons(string charId)
        {
            // Counts only active, living characters whose EvokerCharId equals charId.
            return GetComponentsInChildren<CharBaseController>().Any(x => x.Char != null && x.Char.EvokerCharId == charId && !x.IsDead);
        }

        #endregion

        #region Camera, cutscenes, pause

        protected IEnumerator FocusOnObjectTimed(GameObject focusObject)
        {
            // Input is off for the whole focus, so the hero cannot act while the camera is away.
            EnableUserIteraction(false);
            camera.target = focusObject.transform;
            // Scaled time: a pause during a focus stretches it.
            yield return new WaitForSeconds(FOCUS_TIME);
            camera.target = heroController.transform;
            EnableUserIteraction();
        }

        protected void EnableUserIteraction(bool enabled = true)
        {
            // The flag and the controls change together; teleport and board labels are hidden
            // while input is off.
            IsInputEnabled = enabled;
            actionsPanel.SetControlsEnabled(enabled);
            if (gameTeleport != null)
            {
                gameTeleport.SetTextVisible(enabled);
            }
            if (gameMercenaryBoard != null)
            {
                gameMercenaryBoard.SetTextVisible(enabled);
            }
        }

        /// <summary>
        /// A cutscene always runs at normal speed.
        /// </summary>
        protected void PlayCutScene(Cutscene cutscene)
        {
            SetGamePaused(false);
            cutscene.Play();
        }

        protected void SetGamePaused(bool paused)
        {
            // Scale 0 stops scaled-time coroutines and UpdateSpellEffects until it is set back to
            // 1.
            Time.timeScale = paused ? 0f : 1f;
        }

        private void ActionsPanel_PauseClicked()
        {
            // Ignored after game over or when the window is already open, so a double click cannot
            // stack pauses.
            if (GameStatus != GameStatuses.GameOver && !pauseDlg.IsOpen)
            {
                SetGamePaused(true);
                // Refreshed before each showing.
                pauseDlg.SetBaseLocation(IsBaseLocation());
                pauseDlg.Show();
            }
        }

        private void PauseDlg_GamePauseWindowClosed(GamePauseWindow dlg, GamePauseWindow.GamePausedDialogResults result)
        {
            // Settings and confirm results keep the game paused until their own dialogs close; any
            // other result resumes.
            switch (result)
            {
                case GamePauseWindow.GamePausedDialogResults.Settings:
                    settingsDlg.Show();
                    break;
                case GamePauseWindow.GamePausedDialogResults.ExitGame:
                    confirmExitDlg = ShowConfirm(XRes.GetString(IsBaseLocation() ? "gameConfirmSaveExit" : "gameConfirmExit"), ConfirmExit_Closed);
                    break;
                case GamePauseWindow.GamePausedDialogResults.AbandonQuest:
                    confirmAbandonDlg = ShowConfirm(XRes.GetString("gameConfirmAbandon"), ConfirmAbandon_Closed);
                    break;
                case GamePauseWindow.GamePausedDialogResults.RestartQuest:
                    // The restart confirm reuses the abandon dialog field.
                    confirmAbandonDlg = ShowConfirm(XRes.GetString("gameConfirmRestart"), ConfirmRestart_Closed);
                    break;
                default:
                    SetGamePaused(false);
                    break;
            }
        }

        /// <summary>
        /// At a base the game is saved before leaving; elsewhere it is not, and the slot's file
        /// keeps its last save. Act selection goes on with the act in progress.
        /// </summary>
        private void ConfirmExit_Closed(ConfirmDialog dlg, bool result)
        {
            if (result)
            {
                if (IsBaseLocation())
                {
                    // Saved under the slot's current save type, so the checkpoint or teleport kind
                    // of the save is kept.
                    XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
                }
                NavigateTo("ActSelectionScene", false);
            }
            else
            {
                // Cancel resumes the game.
                SetGamePaused(false);
            }
        }

        private void ConfirmAbandon_Closed(ConfirmDialog dlg, bool result)
        {
            if (result)
            {
                // Abandoned with false here, with true from the game-over panel.
                XQContext.AbandonSideQuest(false);
                NavigateToGameScene();
            }
            else
            {
                SetGamePaused(false);
            }
        }

        private void ConfirmRestart_Closed(ConfirmDialog dlg, bool result)
        {
            if (result)
            {
                RestartQuest();
            }
            else
            {
                SetGamePaused(false);
            }
        }

        private void RestartQuest()
        {
            XQContext.RestartPrimaryQuest();
            // Flag for the next load, set just before navigating.
            XQContext.RequestRestartQuestVideo = true;
            NavigateToGameScene();
        }

        private void SettingsDlg_SettingsDialogClosed(bool result)
        {
            // Quality settings are reapplied only when quality or camera distance changed.
            if (settingsDlg.IsQualityChanged || settingsDlg.IsCameraDistanceChanged)
            {
                InitQualitySettings();
            }
            SetGamePaused(false);
        }

        /// <summary>
        /// A confirm dialog that goes away once answered.
        /// </summary>
        private ConfirmDialog ShowConfirm(string message, ConfirmDialog.ConfirmDialogClosedDelegate closed)
        {
            ConfirmDialog dlg = CreateConfirmDialog(XRes.GetString("stdDialogTitle"), message, ConfirmDialogSizes.Medium);
            dlg.ConfirmDialogClosed += closed;
            // Added after the caller's handler, so that handler runs before the dialog is
            // destroyed.
            dlg.ConfirmDialogClosed += (d, result) => DestroyDialog(d);
            dlg.Show();
            return dlg;
        }

        #endregion

        #region Game over and revive

        protected void ShowGameOver(string gameOverMessage, bool allowReviveHero)
        {
            // Repeat calls return early, so a death is counted and logged once.
            if (GameStatus == GameStatuses.GameOver)
            {
                return;
            }
            GameStatus = GameStatuses.GameOver;
            // The death is recorded and input, controls and music stop before the panel appears.
            XQContext.Stats.StoreQuestDeath();
            AnalyticsHelper.LogGameOver();
            EnableUserIteraction(false);
            StopGameMusic();
            gameOverPanel.ShowGameOver(gameOverMessage, allowReviveHero);
        }

        private IEnumerator ShowGameOverDelayed()
        {
            // Lets the death animation play first.
            yield return new WaitForSeconds(GAME_OVER_DELAY);
            // A null message, with reviving allowed.
            ShowGameOver(null, true);
        }

        /// <summary>
        /// The hero is healed and the last save is loaded again: progress since then stays, the
        /// position is that of the save.
        /// </summary>
        private void GameOverPanel_ReloadLastSaveClicked()
        {
            // The game-over save happens before the reload.
            XQContext.SaveGameOver();
            NavigateToGameScene();
        }

        private void GameOverPanel_RestartQuestClicked()
        {
            RestartQuest();
        }

        private void GameOverPanel_AbandonQuestClicked()
        {
            XQContext.AbandonSideQuest(true);
            NavigateToGameScene();
        }

        private void GameOverPanel_ExitGameClicked()
        {
            // Saves the game-over state, then leaves to act selection.
            XQContext.SaveGameOver();
            NavigateTo("ActSelectionScene", false);
        }

        /// <summary>
        /// Revival costs arcanes (the panel has checked that there are enough) and brings the
        /// hero back on the spot with full health.
        /// </summary>
        private void GameOverPanel_ReviveHeroClicked()
        {
            XQContext.Slot.PlayerArcanes -= XQContext.GetReviveArcanesCost();
            // The hero data is reset and the slot saved before the controller is revived, so a
            // crash afterwards keeps the paid revive.
            XQContext.Hero.InitForNewGame();
            XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);

            gameOverPanel.Hide();
            heroController.Revive();
            heroController.UpdateRegenValues();
            heroInfoPanel.CharsInfoUpdated();
            // Status back to InProgress so world handlers accept the hero again.
            GameStatus = GameStatuses.InProgress;
            EnableUserIteraction();
            // Music stopped in ShowGameOver resumes from the start of the remembered track.
            PlayCurrentMusic();
        }

        #endregion

        #region Combat

        public CombatHandlerResult HandleMeleeAttack(CharBaseController attacker, CharBaseController target)
        {
            // No spell, a factor of 1 and no fixed damage, so the full dodge, block and roll path
            // runs.
            return HandleAttack(attacker, target, null, 1f, null, 0);
        }

        /// <summary>
        /// Splash hit: a fixed share of the main hit, which cannot be dodged or blocked.
        /// </summary>
        public CombatHandlerResult HandleMeleeAttack(CharBaseController attacker, CharBaseController target, int splashDamage)
        {
            // A positive splashDamage makes HandleAttack skip dodge, block, roll, crit and armour;
            // zero or less gives a normal hit.
            return HandleAttack(attacker, target, null, 1f, null, splashDamage);
        }

        /// <summary>
        /// An arrow, bullet or spell projectile reaching a character. spell is null for weapon
        /// shots; hitSpell is the ranger ability the arrow carries.
        /// </summary>
        public CombatHandlerResult HandleProjectileAttack(CharBaseController attacker, CharBaseController target, GameCardSpell spell, float damageFactor, GameCardSpell hitSpell)
        {
            // damageFactor scales the whole hit; hitSpell adds only its instant elemental values.
            return HandleAttack(attacker, target, spell, damageFactor, hitSpell, 0);
        }

        /// <summary>
        /// Weapon hits can be dodged or blocked; spells always land. Damage is a roll in the
        /// attacker's range plus elemental damage, scaled by the spell (a spell of neither damage
        /// factor nor element deals none), critical hits doubled, then lowered by armour and
        /// absorb shields.
        /// </summary>
        private CombatHandlerResult HandleAttack(CharBaseController attacker, CharBaseController target, GameCardSpell spell, float damageFactor, GameCardSpell hitSpell, int fixedDamage)
        {
            var result = new CombatHandlerResult();
            try
            {
                // Characters of the same side never hurt each other; a dead target or a missing
                // attacker character returns the empty result.
                if (attacker == null || target == null || attacker.Char == null || target.IsDead || attacker.IsCharEnemy == target.IsCharEnemy)
                {
                    return result;
                }
                LevelCharacter attackerChar = attacker.Char;
                LevelCharacter targetChar = target.Char;
                bool isCritical = false;
                int damage = fixedDamage;
                // Only a normal hit rolls; the fixed-damage path goes straight to absorb and hit
                // effects.
                if (damage <= 0)
                {
                    // Spells skip these checks; dodge is the target's chance and miss is the
                    // attacker's, and either shows the same dodge text.
                    if (spell == null && (XQGameContext.RndPct(targetChar.GetDodgePct()) || XQGameContext.RndPct(attackerChar.GetMissPct())))
                    {
                        PushCombatText(target, XRes.GetString("gameDodge"), Color.white);
                        return result;
                    }
                    if (spell == null && XQGameContext.RndPct(targetChar.GetBlockPct()))
                    {
                        PushCombatText(target, XRes.GetString("gameBlock"), Color.white);
                        return result;
                    }

                    // The +1 makes the top of the range reachable: a range of [10, 20] rolls 10 to
                    // 20.
                    int[] range = attackerChar.GetCurrentDamage();
                    bool isFire, isIce, isLightning, isPoison;
                    float dmg = XQGameContext.Rnd.Next(range[0], range[1] + 1);
                    float elemental = attackerChar.GetElementalDamage(out isFire, out isIce, out isLightning, out isPoison);
                    if (spell != null)
                    {
                        var hitEffects = spell.Effects.Where(x => x.Target == XQConsts.SpellCardTarget.Enemy && x.Length == GameCardSpell.SpellLengths.Instant).ToList();
                        // The DamageFactor values are summed, and the roll is multiplied by the
                        // sum; 0.5 and 1.0 give x1.5. A spell without one multiplies by 0, leaving
                        // only elemental damage.
                        dmg *= hitEffects.Where(x => x.EffectType == GameCardSpell.EffectTypes.DamageFactor).Sum(x => x.Value);
                        // The spell's instant elemental effects add to the attacker's own
                        // elemental damage.
                        elemental += hitEffects.Where(x => IsElementalEffect(x.EffectType)).Sum(x => x.Value);
                    }
                    if (hitSpell != null)
                    {
                        // A ranger arrow spell adds its element to the arrow's hit.
                        elemental += hitSpell.Effects.Where(x => x.Length == GameCardSpell.SpellLengths.Instant && IsElementalEffect(x.EffectType)).Sum(x => x.Value);
                    }
                    // Worked hit: roll 15 plus elemental 5, with factor 1, gives 20.
                    dmg = (dmg + elemental) * damageFactor;
                    if (XQGameContext.RndPct(attackerChar.GetCriticalPct()))
                    {
                        // A critical doubles it: 20 becomes 40.
                        dmg *= 2f;
                        isCritical = true;
                    }
                    // With 0.25 reduction, 40 becomes 30. Weapon hits deal at least 1; a spell
                    // whose total is 0 or less deals 0.
                    damage = (spell != null && dmg <= 0f) ? 0 : Math.Max(1, (int)(dmg * (1f - targetChar.GetCurrentDamageReduction())));
                    // Only rolled hits set the splash base; fixed-damage hits leave it at 0.
                    result.DamageForSplash = damage;

                    // Stuns come only from weapon hits, on the attacker's chance, and only with a
                    // positive length.
                    if (spell == null)
                    {
                        float stunLength;
                        if (XQGameContext.RndPct(attackerChar.GetAttackStunPct(out stunLength)) && stunLength > 0f)
                        {
                            AddSpellEffect(target, new GameCardSpellEffect(GameCardSpell.EffectTypes.Stun, 0f, stunLength));
                        }
                    }
                }

                // Absorb shields lower the damage through ref on every path, splash included.
                targetChar.AbsorbeDamage(ref damage);
                // Lasting effects are applied even when a shield took all the damage.
                ApplyHitEffects(target, spell);
                ApplyHitEffects(target, hitSpell);

                if (damage > 0)
                {
                    result.IsDamaged = true;
                    // Truncated: 30 damage at 0.1 leeches 3, while 5 damage at 0.1 leeches 0.
                    int lifeLeech = (int)(damage * attackerChar.GetLifeLeechFactor());
                    int manaLeech = (int)(damage * attackerChar.GetManaLeechFactor());
                    if (lifeLeech > 0)
                    {
                        attackerChar.IncreaseCurrentHealthPoints(lifeLeech);
                    }
                    if (manaLeech > 0)
                    {
                        attackerChar.IncreaseCurrentMagicPoints(manaLeech);
                    }
                    // A "!" marks criticals; hits on enemies show white or yellow, hits on the
                    // hero's side red.
                    PushCombatText(target, (isCritical ? "!" : "") + damage, target.IsCharEnemy ? (isCritical ? Color.yellow : Color.white) : Color.red);
                    ShowBlood(attacker, target);
                }
                // Only the hero's hits on enemies change the enemy info panel.
                if (attacker.IsCharHero && target is EnemyController)
                {
                    enemyInfoPanel.SetCharacter(((EnemyController)target).Enemy);
                }
                // Called even with 0 damage; the spell flag passes on to the death notice.
                target.RemoveHealthPoints(damage, attacker, spell != null);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the result built so far is returned.
                LogHelper.LogException(ex);
            }
            return result;
        }

        /// <summary>
        /// Blood where the hit lands, facing the attacker, and a splat on the ground under the
        /// target; none while blood is off in the settings.
        /// </summary>
        private void ShowBlood(CharBaseController attacker, CharBaseController target)
        {
            if (Pool == null || XQContext.Settings.IsBloodDisabled)
            {
                return;
            }
            // Flattened so the blood faces the attacker horizontally; when both stand on the same
            // spot the target's rotation is used.
            Vector3 toAttacker = attacker.transform.position - target.transform.position;
            toAttacker.y = 0f;
            Quaternion facing = toAttacker.sqrMagnitude > 0f ? Quaternion.LookRotation(toAttacker) : target.transform.rotation;
            float[] yRange = target.HitYRange;
            // A random height within HitYRange when it has two values, else half the collider
            // height.
            float y = (yRange != null && yRange.Length > 1) ? UnityEngine.Random.Range(yRange[0], yRange[1]) : target.ColliderHeight * 0.5f;

            GameObject blood = Pool.Spawn(Assets.Scripts.Engine.PoolManager.BLOOD_EFFECT, target.transform.position + Vector3.up * y, facing);
            // Both effects are scaled per target, so large characters bleed larger.
            blood.transform.localScale = Vector3.one * target.BloodScale;
            BloodEffectBase effect = blood.GetComponentInChildren<BloodEffectBase>(true);
            if (effect != null)
            {
                effect.Initialize(target);
            }

            GameObject splat = Pool.Spawn(Assets.Scripts.Engine.PoolManager.BLOOD_SPLAT, target.transform.position, facing);
            splat.transform.localScale = Vector3.one * target.BloodSplatScale;
            BloodSplatEffect splatEffect = splat.GetComponentInChildren<BloodSplatEffect>(true);
            if (splatEffect != null)
            {
                splatEffect.Initialize(target.BloodSplatColor);
            }
        }

        private static bool IsElementalEffect(GameCardSpell.EffectTypes effectType)
        {
            return effectType == GameCardSpell.EffectTypes.AddFireDamage || effectType == GameCardSpell.EffectTypes.AddIceDamage
                || effectType == GameCardSpell.EffectTypes.AddLightningDamage || effectType == GameCardSpell.EffectTypes.AddPoisonDamage;
        }

        /// <summary>
        /// The lasting effects a hit leaves on its target (slow, freeze, stun, weakness...).
        /// </summary>
        private void ApplyHitEffects(CharBaseController target, GameCardSpell spell)
        {
            if (spell != null && !target.IsDead)
            {
                // Only the over-time effects aimed at enemies are applied; each is cloned so every
                // target keeps its own timer.
                foreach (var effect in spell.Effects.Where(x => x.Target == XQConsts.SpellCardTarget.Enemy && x.Length == GameCardSpell.SpellLengths.OverTime))
                {
                    AddSpellEffect(target, effect.Clone());
                }
            }
        }

        /// <summary>
        /// A new effect replaces a running one of its type, so recasting refreshes instead of
        /// stacking.
        /// </summary>
        private static void AddSpellEffect(CharBaseController target, GameCardSpellEffect effect)
        {
            // Any effect of the same type goes first, so one type never stacks.
            target.Char.RemoveSpellEffectByType(effect.EffectType);
            target.Char.AddSpellEffect(effect);
            RefreshCharacter(target);
        }

        private static void RefreshCharacter(CharBaseController character)
        {
            // Stun, speed and regeneration are recomputed from the effects now in place.
            character.CheckStunned();
            character.UpdateSpeedFactor();
            character.UpdateRegenValues();
        }

        /// <summary>
        /// Runs the timed effects down and drops the finished ones; an absorb shield lasts until
        /// its pool is used up.
        /// </summary>
        private void UpdateSpellEffects()
        {
            float dt = Time.deltaTime;
            // Zero while paused, so timers freeze during pauses.
            if (dt <= 0f)
            {
                return;
            }
            // Only active characters tick.
            foreach (var character in GetComponentsInChildren<CharBaseController>())
            {
                if (character.Char == null || character.Char.SpellEffects == null || character.Char.SpellEffects.Count == 0)
                {
                    continue;
                }
                bool changed = false;
                // Iterates a copy, since finished effects are removed during the loop.
                foreach (var effect in character.Char.SpellEffects.ToList())
                {
                    // Only over-time effects count down here; AbsorbDamage is exempt.
                    if (effect.Length == GameCardSpell.SpellLengths.OverTime && effect.EffectType != GameCardSpell.EffectTypes.AbsorbDamage)
                    {
                        effect.CurrentDurationValue -= dt;
                    }
                    // Any effect at or below zero goes, whatever its length.
                    if (effect.CurrentDurationValue <= 0f)
                    {
                        character.Char.RemoveSpellEffect(effect);
                        changed = true;
                    }
                }
                // Refreshed once per character, only when something was removed.
                if (changed)
                {
                    RefreshCharacter(character);
                }
            }
        }

        /// <summary>
        /// The cast's own effects, once the cast animation reaches its effect point: buffs and
        /// heals on the caster or on the friendly target, and summons. Effects on enemies come
        /// with the projectile's hit.
        /// </summary>
        public void ApplyCastSpellEffects(CharBaseController caster, GameObject target, GameCardSpell spell, float animLength, float effectDelay)
        {
            // The effects wait effectDelay seconds of scaled time.
            StartCoroutine(ApplyCastSpellEffectsDelayed(caster, target, spell, effectDelay));
        }

        private IEnumerator ApplyCastSpellEffectsDelayed(CharBaseController caster, GameObject target, GameCardSpell spell, float effectDelay)
        {
            yield return new WaitForSeconds(effectDelay);
            // A caster destroyed or no longer playing during the delay applies nothing.
            if (caster == null || !caster.IsPlaying)
            {
                yield break;
            }
            CharBaseController friend = target != null ? target.GetComponent<CharBaseController>() : null;
            // A target on the other side, or none, makes the caster the friendly receiver.
            if (friend == null || friend.IsCharEnemy != caster.IsCharEnemy)
            {
                friend = caster;
            }
            foreach (var effect in spell.Effects)
            {
                // Summons happen whatever the effect's target.
                if (effect.EffectType == GameCardSpell.EffectTypes.Summon || effect.EffectType == GameCardSpell.EffectTypes.SummonAllyTimed)
                {
                    Summon(caster, effect);
                }
                else if (effect.Target != XQConsts.SpellCardTarget.Enemy)
                {
                    // Self effects go to the caster; other non-enemy effects go to the friendly
                    // receiver.
                    CharBaseController receiver = effect.Target == XQConsts.SpellCardTarget.Self ? caster : friend;
                    if (effect.EffectType == GameCardSpell.EffectTypes.RestoreHP)
                    {
                        // Healing is applied at once, whatever its length.
                        receiver.Char.IncreaseCurrentHealthPoints((int)effect.Value);
                        receiver.CreateHealEffect((int)effect.Value, true);
                    }
                    else if (effect.Length == GameCardSpell.SpellLengths.OverTime)
                    {
                        AddSpellEffect(receiver, effect.Clone());
                    }
                }
            }
        }

        /// <summary>
        /// Summons stand around the caster, of the caster's side and level, and carry the caster's
        /// id. A timed summon leaves when the effect's time is up.
        /// </summary>
        private void Summon(CharBaseController caster, GameCardSpellEffect effect)
        {
            // A TargetsCount of 0 still summons one.
            int count = Math.Max(1, effect.TargetsCount);
            for (int i = 0; i < count; i++)
            {
                // Spread evenly around the caster: for 3 summons the forward offset turns 0, 120
                // and 240 degrees.
                Vector3 offset = Quaternion.Euler(0f, 360f * i / count, 0f) * (caster.transform.forward * SUMMON_DISTANCE);
                GameObject go = new GameObject("Summon");
                // Parented to the scene, so scene-wide searches such as HasSummons and
                // UpdateSpellEffects find the summon.
                go.transform.SetParent(gameObject.transform, false);
                go.transform.position = caster.transform.position + offset;
                go.transform.rotation = caster.transform.rotation;

                if (!caster.IsCharEnemy)
                {
                    // The hero's side summons an ally of the caster's level that follows the hero.
                    Ally ally = new Ally(effect.SummonAllyType, caster.Char.CharLevel);
                    ally.EvokerCharId = caster.Char.CharId;
                    AllyController summoned = AllyController.Generate(go, ally, EnemyStatsHelper.GetAllyController(effect.SummonAllyType));
                    summoned.Activate(heroController);
                }
                else
                {
                    // The enemy side summons a random variant of regular grade.
                    var variant = EnemyStatsHelper.GetEnemyRandomVariant(effect.SummonEnemyType);
                    Enemy enemy = new Enemy(effect.SummonEnemyType, variant, XQConsts.EnemiesGrades.regular, caster.Char.CharLevel);
                    enemy.EvokerCharId = caster.Char.CharId;
                    EnemyController.Generate(go, enemy, EnemyStatsHelper.GetEnemyController(effect.SummonEnemyType));
                }
                if (effect.EffectType == GameCardSpell.EffectTypes.SummonAllyTimed)
                {
                    // Timed summons are destroyed after Duration seconds; plain summons stay until
                    // killed.
                    Destroy(go, effect.Duration);
                }
            }
        }

        private void PushCombatText(CharBaseController target, string text, Color color)
        {
            // Nothing is shown without a flash source or a follow anchor.
            if (ScoreFlashCharacter != null && target.scoreFlashFollow != null)
            {
                ScoreFlashCharacter.PushWorld(target.scoreFlashFollow, text, color);
            }
        }

        /// <summary>
        /// Only the hero's side breaks things. The object is recorded as opened in the quest, so
        /// it stays gone, and drops its loot.
        /// </summary>
        public void HandleBreakableAttacked(CharBaseController attacker, BreakableObject breakable)
        {
            if (attacker == null || attacker.IsCharEnemy || breakable.HasBeenOpened)
            {
                return;
            }
            // The object is recorded before its loot drops.
            XQContext.SetObjectOpened(SceneLocationId, breakable.ObjectId, breakable.IsOpenableItem);
            // Openables drop rich loot; breakables drop regular-grade loot.
            DropLoot(breakable.transform.position, breakable.IsOpenableItem ? XQConsts.DropItemsSource.Openable : XQConsts.DropItemsSource.Breakable, XQConsts.EnemiesGrades.regular);
            sounds.Play(breakable.IsOpenableItem ? "Game/ChestOpen" : "Game/Break");
            breakable.BreakObject();
        }

        /// <summary>
        /// The hero's death ends the game after the death animation. An enemy's death gives the
        /// hero XP, drops loot (not for summons), marks a focus enemy killed and may complete the
        /// active task.
        /// </summary>
        public void NotifyCharacterDeath(CharBaseController dead, CharBaseController attacker, bool isSpell)
        {
            try
            {
                // The hero's death gives no XP; input stops at once and the panel follows the
                // delay.
                if (dead.IsCharHero)
                {
                    EnableUserIteraction(false);
                    StartCoroutine(ShowGameOverDelayed());
                    return;
                }
                var enemyController = dead as EnemyController;
                // Only enemy controllers on the enemy side count.
                if (enemyController == null || !dead.IsCharEnemy)
                {
                    return;
                }
                Enemy enemy = enemyController.Enemy;
                // EnemyKilled's true result triggers the level-up display.
                if (XQContext.EnemyKilled(enemy))
                {
                    HandleLevelUp();
                }
                heroInfoPanel.CharsInfoUpdated();
                if (XQContext.ActiveAct != null)
                {
                    XQContext.ActiveAct.EnemiesKilled++;
                }
                // An enemy with an EvokerCharId is a summon: it still gives XP but drops nothing.
                if (string.IsNullOrEmpty(enemy.EvokerCharId))
                {
                    DropLoot(dead.transform.position, XQConsts.DropItemsSource.Enemy, enemy.EnemyGrade);
                }
                foreach (var focus in focusEnemies)
                {
                    // Every focus whose object contains the dead enemy is marked killed.
                    if (focus.Key != null && dead.transform.IsChildOf(focus.Key.transform))
                    {
                        XQContext.SetFocusEnemyKilled(focus.Value);
                    }
                }
                CheckKillTaskCompleted(enemyController);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        #endregion

        #region Loot and pickups

        /// <summary>
        /// Gold, a potion and equipment, each on its own chance; chests and bosses are richer.
        /// Loot is of the location's reward level.
        /// </summary>
        private void DropLoot(Vector3 position, XQConsts.DropItemsSource source, XQConsts.EnemiesGrades grade)
        {
            // Reward level for this hero and location, shared by gold, potion tier and equipment.
            int level = LevelHelper.GetRewardAreaLevel(XQContext.Hero, SceneLocationId);
            bool isRich = source == XQConsts.DropItemsSource.Openable || grade == XQConsts.EnemiesGrades.boss || grade == XQConsts.EnemiesGrades.miniboss;
            // Equipment chance: 100% when rich, 25% for leaders, 8% otherwise.
            int equipPct = isRich ? 100 : (grade == XQConsts.EnemiesGrades.leader ? 25 : 8);

            // Gold drops on 60% of regular kills and always when rich.
            if (isRich || XQGameContext.RndPct(60))
            {
                // At level 20 with a roll of 5, rich loot and gold factor 1: 20 x 5 x 4 = 400
                // gold.
                int gold = (int)(level * XQGameContext.Rnd.Next(3, 8) * (isRich ? 4 : 1) * XQContext.Hero.GetCurrentGoldFactor());
                CreatePickable(position, source, "PickableGold").GoldAmount = gold;
            }
            // Potion chance: 50% rich, 12% otherwise, HP or MP with even odds.
            if (XQGameContext.RndPct(isRich ? 50 : 12))
            {
                // Level 27 gives tier 2 and level 45 gives tier 4 (capped); the tier is added to
                // the first potion type.
                int tier = Mathf.Clamp(level / 10, 0, 4);
                var potion = (XQGameContext.Rnd.Next(2) == 0 ? XQConsts.ItemCardTypes.PotionHP01 : XQConsts.ItemCardTypes.PotionMP01) + tier;
                CreatePickable(position, source, "PickableItem").ItemType = potion;
            }
            if (XQGameContext.RndPct(equipPct))
            {
                // Each equipment category is equally likely.
                var categories = (XQConsts.EquipCategories[])Enum.GetValues(typeof(XQConsts.EquipCategories));
                // Only cards the reward level allows; if none, no equipment drops.
                var cards = CardsHelper.GetAllEquipmentCards(categories[XQGameContext.Rnd.Next(categories.Length)]).Where(x => x.MinHeroLevel <= level).ToList();
                if (cards.Count > 0)
                {
                    // The luck of the hero's gear raises the affix slots, and with them the rarity.
                    int maxAff = Mathf.Clamp(XQGameContext.Rnd.Next(0, 4) + (int)(XQContext.Hero.GetCurrentLuckFactor() * 3) + (isRich ? 1 : 0), 0, 5);
                    // maxAff is 0 to 3 plus luck times 3 plus 1 when rich, capped at 5: roll 2,
                    // luck 0.5 and rich give 4. availAff is then 1 to maxAff, or 0 when maxAff is
                    // 0.
                    int availAff = maxAff > 0 ? XQGameContext.Rnd.Next(1, maxAff + 1) : 0;
                    PickableObject pickable = CreatePickable(position, source, "PickableEquipment");
                    pickable.IsEquipment = true;
                    pickable.EquipmentType = cards[XQGameContext.Rnd.Next(cards.Count)].EquipmentType;
                    pickable.EquipmentAffixesSlots = maxAff;
                    pickable.EquipmentAffixesCount = availAff;
                    // Equipment with any affix drops unidentified.
                    pickable.EquipmentIsUnidentified = availAff > 0;
                }
            }
        }

        private PickableObject CreatePickable(Vector3 position, XQConsts.DropItemsSource source, string prefab)
        {
            PickableObject pickable = LevelPrefabs.CreateInstance<PickableObject>("GameScene/Pickables", prefab, gameObject.transform);
            // Scattered up to one unit on x and z so several drops do not overlap.
            pickable.transform.position = position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0f, UnityEngine.Random.Range(-1f, 1f));
            pickable.Source = source;
            return pickable;
        }

        /// <summary>
        /// Equipment and consumables go to the inventory when there is room (otherwise the
        /// pickable stays on the ground); quest items count for the active counter task; gold and
        /// arcanes go to the purse. Picking up the task's pickable completes the task.
        /// </summary>
        public void PickablePicked(PickableObject pickable, HeroController hero)
        {
            try
            {
                GameCardEquipment equip = null;
                GameCardItem item = null;
                var task = XQContext.ActiveTask;
                // A task item needs an active counter task whose item type matches, and either a
                // real item type or a counter id.
                bool isTaskItem = task != null && task.Info != null && task.Info.TaskType == XQConsts.QuestTaskTypes.Counter
                    && task.Info.ValueItemType == pickable.ItemType && (pickable.ItemType != XQConsts.ItemCardTypes.None || pickable.QuestCounterId != 0);

                // Equipment and non-task items need a free slot; gold, arcanes and task items are
                // taken with a full bag.
                if ((pickable.IsEquipment || (pickable.ItemType != XQConsts.ItemCardTypes.None && !isTaskItem)) && !XQContext.Hero.HasInventorySpace())
                {
                    ScoreFlashToast.PushLocal(XRes.GetString("itemInventoryFull"));
                    return;
                }
                if (pickable.IsEquipment)
                {
                    equip = new GameCardEquipment(pickable.EquipmentType, pickable.EquipmentRarity, pickable.EquipmentSetNumber, pickable.EquipmentIsUnidentified);
                    equip.InitAffixes(pickable.EquipmentAffixesSlots, pickable.EquipmentAffixesCount);
                    // Rarity is derived again from the affix slots and count after InitAffixes,
                    // replacing the rarity the pickable carried.
                    equip.Rarity = CardsHelper.GetEquipmentRarity(equip.SuffixesSlots, equip.Suffixes.Count);
                    XQContext.Equipments.Add(equip);
                }
                else if (pickable.ItemType != XQConsts.ItemCardTypes.None)
                {
                    item = new GameCardItem(pickable.ItemType);
                    // Task items only count for the task and never enter the inventory.
                    if (!isTaskItem)
                    {
                        XQContext.Items.Add(item);
                        actionsPanel.HeroInventoryUpdated();
                    }
                }
                if (pickable.GoldAmount > 0 || pickable.ArcanesAmount > 0)
                {
                    XQContext.Slot.PlayerGold += pickable.GoldAmount;
                    XQContext.Slot.PlayerArcanes += pickable.ArcanesAmount;
                    // The text shows the gold amount, or the arcanes when there is no gold.
                    PushCombatText(hero, "+" + (pickable.GoldAmount > 0 ? pickable.GoldAmount : pickable.ArcanesAmount), Color.yellow);
                }
                if (!pickable.DontDisplayPickupPanel && (equip != null || item != null))
                {
                    GamePickupPanel.DisplayPickup(pickupContainer, equip, item);
                }
                sounds.Play("Game/Pickup");
                // The pickable leaves the game before any task progress is applied.
                pickable.RemoveFromGame(true);

                if (isTaskItem)
                {
                    IncreaseTaskQuantity(pickable.QuestCounterId);
                }
                else if (activeTaskController != null && !activeTaskController.IsCompleted && activeTaskController.CompleteOnPickablePicked != null
                    && pickable.transform.IsChildOf(activeTaskController.CompleteOnPickablePicked.transform))
                {
                    QuestTask_TaskCompleted(activeTaskController, XQConsts.QuestTaskCompletionTypes.ObjectActivated, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        #endregion

        #region Inventory and HUD actions

        /// <summary>
        /// True when the item took effect (the bag then closes). A teleport scroll takes the hero
        /// back to the base, except during a side quest, near enemies or where teleport is barred.
        /// </summary>
        public bool UseInventoryItem(GameCardItem item)
        {
            if (item.ReturnToBase)
            {
                // When any block applies, the scroll is kept and false is returned.
                if (XQContext.IsPlayingSideQuest() || AreEnemiesActiveInRange() || XQContext.IsTeleportDisabled())
                {
                    return false;
                }
                XQContext.Items.Remove(item);
                // The hero's location and position are passed on before the reload.
                XQContext.TeleportHeroBackToBase(true, SceneLocationId, heroController.transform.position);
                NavigateToGameScene();
                return true;
            }
            // One item may restore both HP and MP; it is used up either way.
            if (item.RestoreHP > 0 || item.RestoreMP > 0)
            {
                XQContext.Items.Remove(item);
                if (item.RestoreHP > 0)
                {
                    XQContext.Hero.IncreaseCurrentHealthPoints(item.RestoreHP);
                    heroController.CreateHealEffect(item.RestoreHP, true);
                }
                if (item.RestoreMP > 0)
                {
                    XQContext.Hero.IncreaseCurrentMagicPoints(item.RestoreMP);
                    heroController.CreateManaEffect(item.RestoreMP, true);
                }
                actionsPanel.HeroInventoryUpdated();
                heroInfoPanel.CharsInfoUpdated();
                return true;
            }
            // Any other item has no effect here and is kept.
            return false;
        }

        public void DropInventoryItem(GameCardItem item)
        {
            XQContext.Items.Remove(item);
            actionsPanel.HeroInventoryUpdated();
        }

        /// <summary>
        /// The weakest potion of the kind goes first.
        /// </summary>
        private void UseQuickPotion(XQConsts.ItemCardTypes first, XQConsts.ItemCardTypes last)
        {
            if (IsInputEnabled && !heroController.IsDead)
            {
                // The lowest type in the range wins: holding HP03 and HP01 uses HP01.
                var potion = XQContext.Items.Where(x => x.ItemType >= first && x.ItemType <= last).OrderBy(x => x.ItemType).FirstOrDefault();
                if (potion != null)
                {
                    UseInventoryItem(potion);
                }
            }
        }

        private void ActionsPanel_QuickHpPotionClicked()
        {
            UseQuickPotion(XQConsts.ItemCardTypes.PotionHP01, XQConsts.ItemCardTypes.PotionHP05);
        }

        private void ActionsPanel_QuickMpPotionClicked()
        {
            UseQuickPotion(XQConsts.ItemCardTypes.PotionMP01, XQConsts.ItemCardTypes.PotionMP05);
        }

        private void ActionsPanel_OpenInventoryClicked()
        {
            // The bag pauses the game and reloads its items on each opening.
            if (IsInputEnabled)
            {
                SetGamePaused(true);
                inventoryDlg.LoadItems();
                inventoryDlg.Show();
            }
        }

        private void InventoryWin_GameInventoryWindowClosed(GameInventoryWindow dlg)
        {
            // The HUD's inventory view updates before the game resumes.
            actionsPanel.HeroInventoryUpdated();
            SetGamePaused(false);
        }

        /// <summary>
        /// Equipment, stats and spells are managed in their own scene; Back returns here.
        /// </summary>
        private void ActionsPanel_HeroManagementClicked()
        {
            if (IsInputEnabled)
            {
                OpenManagement(XQConsts.ManagementModes.Hero, "HeroManagementScene");
            }
        }

        private void OpenManagement(XQConsts.ManagementModes mode, string sceneName)
        {
            // Both mode fields get the same value before loading the scene.
            XQContext.HeroManagementMode = mode;
            XQContext.ShopMode = mode;
            NavigateTo(sceneName);
        }

        #endregion

        #region NPCs, board, teleport, locations

        private void Npc_HeroEntered(NpcSimpleController npc)
        {
            // NPCs do nothing while input is off or after game over.
            if (!IsInputEnabled || GameStatus != GameStatuses.InProgress)
            {
                return;
            }
            // Merchant and respec windows pause the game; the allies NPC leaves for the management
            // scene.
            if (npc is NpcMerchantController)
            {
                SetGamePaused(true);
                merchantDlg.Show();
            }
            else if (npc is NpcRespecController)
            {
                SetGamePaused(true);
                respecDlg.Show();
            }
            else if (npc is NpcAlliesController)
            {
                OpenManagement(XQConsts.ManagementModes.HireAllies, "HeroManagementScene");
            }
        }

        private void MerchantDlg_WindowClosed(GameMerchantWindow dlg, XQConsts.GameMerchantResults result)
        {
            // Shop, identify and sockets all open the shop scene with their own mode; any other
            // result resumes.
            if (result == XQConsts.GameMerchantResults.Shop)
            {
                OpenManagement(XQConsts.ManagementModes.Shop, "ShopScene");
            }
            else if (result == XQConsts.GameMerchantResults.Identify)
            {
                OpenManagement(XQConsts.ManagementModes.Identify, "ShopScene");
            }
            else if (result == XQConsts.GameMerchantResults.Sockets)
            {
                OpenManagement(XQConsts.ManagementModes.Sockets, "ShopScene");
            }
            else
            {
                SetGamePaused(false);
            }
        }

        private void RespecDlg_WindowClosed(GameRespecWindow dlg, XQConsts.GameRespecResults result)
        {
            // None changes nothing and only resumes.
            if (result != XQConsts.GameRespecResults.None)
            {
                XQContext.RespecHero(result);
                // The respec is saved at once, then the hero's regeneration and the HUD are
                // refreshed.
                XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
                heroController.UpdateRegenValues();
                heroInfoPanel.CharsInfoUpdated();
                actionsPanel.UpdateUI();
            }
            SetGamePaused(false);
        }

        private void GameMercenaryBoard_MercenaryBoardEntered(GameMercenaryBoard mercenaryBoard)
        {
            if (IsInputEnabled && GameStatus == GameStatuses.InProgress)
            {
                SetGamePaused(true);
                mercenaryDlg.Show();
            }
        }

        private void MercenaryDlg_MercenaryBoardWindowClosed(GameMercenaryWindow dlg)
        {
            SetGamePaused(false);
        }

        /// <summary>
        /// The quest starts at once: its first task is done at the board and the hero goes where
        /// the next one is.
        /// </summary>
        public void MercenaryQuestAccepted(MercenaryQuestInfo quest)
        {
            // The quest begins before the window hides and the scene reloads.
            XQContext.BeginMercenaryQuest(quest);
            mercenaryDlg.Hide();
            NavigateToGameScene();
        }

        private void GameTeleport_TeleportEntered(GameTeleport teleport)
        {
            // Only one teleport confirm at a time; no resume follows on either answer since the
            // game was not paused.
            if (IsInputEnabled && GameStatus == GameStatuses.InProgress && (teleportConfirmDlg == null || !teleportConfirmDlg.IsOpen))
            {
                teleportConfirmDlg = ShowConfirm(XQHelper.FormatString(XRes.GetString("gameConfirmTeleport"), teleport.LocationName), (dlg, result) =>
                {
                    if (result)
                    {
                        XQContext.UseTeleport(teleport);
                        NavigateToGameScene();
                    }
                });
            }
        }

        /// <summary>
        /// Nearing an exit names the location ahead; walking into it asks before travelling. The
        /// new location places the hero at the entrance from this one.
        /// </summary>
        private void Location_OnActivated(string locationId, GameLocation.GameLocationActions action)
        {
            string locationName = QuestsHelper.GetLocationNameById(locationId);
            // Exiting only shows the name; any other action asks for confirmation under the same
            // guards as teleports.
            if (action == GameLocation.GameLocationActions.Exiting)
            {
                locationPanel.ShowLocationOnEntering(locationId, locationName);
            }
            else if (IsInputEnabled && GameStatus == GameStatuses.InProgress && (locationConfirmDlg == null || !locationConfirmDlg.IsOpen))
            {
                locationConfirmDlg = ShowConfirm(XQHelper.FormatString(XRes.GetString("gameConfirmLocation"), locationName), (dlg, result) =>
                {
                    if (result)
                    {
                        // Recorded so the next scene's InitHero places the hero at the entrance
                        // from here.
                        XQContext.MovingFromLocationId = SceneLocationId;
                        XQContext.Slot.LocationId = locationId;
                        // Saved as TaskCompleted before the load.
                        XQContext.SaveCurrentSlot(XQConsts.SlotSaveTypes.TaskCompleted);
                        NavigateToGameScene();
                    }
                });
            }
        }

        private void GameFocusOnObject_OnActivated(GameFocusOnObject focusObject)
        {
            // Focus objects that are missing or inactive in the hierarchy are ignored.
            if (focusObject.FocusObject != null && focusObject.FocusObject.activeInHierarchy)
            {
                StartCoroutine(FocusOnObjectTimed(focusObject.FocusObject));
            }
        }

        private void SaveCheckpoint_CheckpointActivated(SaveCheckpoint checkpoint)
        {
            // The checkpoint id saved here is the index InitHero reads back.
            XQContext.SaveGameCheckpoint(SceneLocationId, checkpoint.CheckpointId);
            sounds.Play("Game/Checkpoint");
            DisplayGameSavedNotification();
        }

        #endregion

        #region Rewards and purchases

        private void VideoRewardPanel_ButtonVideoRewardClicked()
        {
            // A second click while the confirm is open does nothing.
            if (videoRewardConfirmDlg == null || !videoRewardConfirmDlg.IsOpen)
            {
                videoRewardConfirmDlg = ShowConfirm(XRes.GetString("gameVideoRewardConfirm"), (dlg, result) =>
                {
                    if (result)
                    {
                        AdShowRewardedVideo("rewardedvideoingame");
                    }
                });
            }
        }

        /// <summary>
        /// A watched video pays a tenth of the active quest's gold and an arcane, once per quest.
        /// </summary>
        protected override void HandleRewardVideoResult(ShowResult showResult)
        {
            base.HandleRewardVideoResult(showResult);
            // Only a finished video pays, and only with an active quest; skipped videos pay
            // nothing.
            if (showResult == ShowResult.Finished && XQContext.ActiveQuest != null)
            {
                string questId = XQContext.ActiveQuest.QuestId;
                long[] reward = QuestsHelper.GetQuestReward(XQContext.Hero, XQContext.ActiveQuest.Info);
                // A 10% share: 1500 gives 150; Convert.ToInt32 rounds to the nearest whole number.
                int gold = Convert.ToInt32(reward[1] * 0.1f);
                int arcanes = 1;
                XQContext.Slot.PlayerGold += gold;
                XQContext.Slot.PlayerArcanes += arcanes;
                // The quest id is recorded and the slot saved along with the reward.
                XQContext.Slot.VideoRewardQuestIds.Add(questId);
                XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
                AnalyticsHelper.LogVideoRewardCompeled("rewardedvideoingame", "INGAME", questId, gold, arcanes);
                ScoreFlashToast.PushLocal("+" + gold, Color.yellow);
                // The panel goes after the reward except for the IsZenvodorHero hero.
                if (videoRewardPanel != null && !IsZenvodorHero())
                {
                    Destroy(videoRewardPanel.gameObject);
                    videoRewardPanel = null;
                }
            }
            else if (showResult == ShowResult.Failed)
            {
                // Failure shows an alert; nothing is paid.
                ShowAlertDialog(XRes.GetString("stdDialogTitle"), XRes.GetString("gameNoVideo"), 700f, 450f);
            }
        }

        private void FacebookRewardPanel_ButtonFacebookRewardClicked()
        {
            // Guarded against opening a second confirm.
            if (facebookRewardConfirmDlg == null || !facebookRewardConfirmDlg.IsOpen)
            {
                facebookRewardConfirmDlg = ShowConfirm(XRes.GetString("gameFacebookRewardConfirm"), (dlg, result) =>
                {
                    if (result)
                    {
                        Application.OpenURL(FACEBOOK_URL);
                        // The flag goes to the purchase data and the arcanes to the slot, each
                        // saved, then the panel is destroyed.
                        XQContext.PurchasedItems.HasLikedFacebook = true;
                        XQContext.PurchasedItems.Save();
                        XQContext.Slot.PlayerArcanes += FACEBOOK_REWARD_ARCANES;
                        XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
                        AnalyticsHelper.LogFacebookLikeReward();
                        Destroy(facebookRewardPanel.gameObject);
                        facebookRewardPanel = null;
                    }
                });
            }
        }

        /// <summary>
        /// The shop of gold and arcane packs, over the game; onPurchased runs for each purchase.
        /// </summary>
        public void OpenIAPDialog(Action onPurchased)
        {
            // Sort order 1100 puts the shop above the other windows created here.
            IAPDialog dlg = LevelPrefabs.CreateUIInstance<IAPDialog>("UI", gameObject.transform, 1100, "CanvasIAP", false);
            dlg.OnMarketplaceItemPurchased += onPurchased;
            dlg.WindowClosed += IAPDialog_WindowClosed;
            dlg.Initialize(this);
            dlg.Show();
        }

        private void IAPDialog_WindowClosed(IAPDialog dlg)
        {
            Canvas canvas = dlg.GetComponentInParent<Canvas>();
            // The enclosing canvas is destroyed when there is one, else the dialog object alone.
            Destroy(canvas != null ? canvas.gameObject : dlg.gameObject);
        }

        public void ShowIAPTransactionCompletedMessage()
        {
            // Shared alert for completed purchases, at the same size as the video failure alert.
            ShowAlertDialog(XRes.GetString("stdDialogTitle"), XRes.GetString("iapTransactionCompleted"), 700f, 450f);
        }

        #endregion
    }
}
