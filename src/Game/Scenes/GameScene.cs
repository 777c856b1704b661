/*
 * Builds the gameplay scene's runtime objects at startup: the camera, hero, optional ally, HUD
 * panels, dialogs, lights, locations and object pools. For most pieces InitSceneObjects first
 * looks for an existing child component and falls back to a LevelPrefabs prefab only when none is
 * found, then subscribes this scene's handlers to that object's events. The order of steps
 * matters: the hero controller and allyInfoPanel must exist before the ally is created, and the
 * camera target is set only after the hero exists. Helper methods hide quest objects that were
 * already opened or broken, add the optional reward panels, and either spawn the ally or remove
 * its placeholder.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    #region GameScene
    public abstract partial class GameScene : BaseUIScene
    {
        #region Initialize objects

        /// <summary>
        /// Runs the whole setup in a fixed order. Later steps read fields assigned by earlier ones,
        /// such as heroController, allyInfoPanel and camera, so reordering blocks can leave those
        /// fields null when they are used.
        /// </summary>
        private void InitSceneObjects()
        {
            // to be sure that time computations during game are O.K.
            Time.timeScale = 1;
            IsInputEnabled = true;

            // FindObjectOfType searches the whole scene, not only this object's children. If no
            // manager is found, one is added to this game object.
            uiWindowManager = FindObjectOfType<UIWindowManager>();
            if (uiWindowManager == null)
            {
                uiWindowManager = gameObject.AddComponent<UIWindowManager>();
            }

            // deactivate all cameras
            Camera[] cameras = GetComponentsInChildren<Camera>();
            // GetComponentsInChildren without the includeInactive flag returns only active
            // cameras. Deactivating them leaves the RPG camera's own camera, reactivated below, as
            // the only child camera that is on.
            foreach (var cm in cameras)
                cm.gameObject.SetActive(false);

            // camera
            camera = GetComponentInChildren<SimpleRpgCamera>();
            if (camera == null)
                camera = LevelPrefabs.CreateInstance<SimpleRpgCamera>("GameScene", "CAMERA", gameObject.transform);

            camera.gameObject.SetActive(true);
            // The true flag is needed because the line above may have just deactivated this
            // Camera.
            camera.GetComponentInChildren<Camera>(true).gameObject.SetActive(true);

            // A zero angle means "keep the prefab's value" for that axis. For example,
            // CameraXAngle = 30 and CameraYAngle = 0 give originRotation (30, existing y).
            if (CameraXAngle != 0 || CameraYAngle != 0)
            {
                camera.originRotation = new Vector2(CameraXAngle == 0 ? camera.originRotation.x : CameraXAngle, CameraYAngle == 0 ? camera.originRotation.y : CameraYAngle);
            }

            ScoreFlashCharacter = GetComponentInChildren<ScoreFlash>();
            // Both lookups return the same first ScoreFlash child, so a single existing instance
            // fills both fields. Separate prefabs are created only when no ScoreFlash child exists
            // at all.
            ScoreFlashToast = GetComponentInChildren<ScoreFlash>();
            if (ScoreFlashCharacter == null)
                ScoreFlashCharacter = LevelPrefabs.CreateInstance<ScoreFlash>("GameScene", "ScoreFlashCharacter", gameObject.transform);
            if (ScoreFlashToast == null)
                ScoreFlashToast = LevelPrefabs.CreateInstance<ScoreFlash>("GameScene", "ScoreFlashToast", gameObject.transform);

            sounds = new SoundsController(gameObject);

            // The music object is parented to this object's parent, which makes it a sibling of
            // the scene object rather than a child.
            GameObject myMusic = new GameObject("GameMusic");
            myMusic.transform.parent = gameObject.transform.parent;
            music = myMusic.AddComponent<MusicController>();

            GameObject myPool = new GameObject("PoolManager");
            myPool.transform.parent = gameObject.transform;
            Pool = myPool.AddComponent<Assets.Scripts.Engine.PoolManager>();
            // The pool receives IsActionsDisabledInScene, the same flag that later decides whether
            // spell effects are preloaded.
            Pool.InitalizePool(IsActionsDisabledInScene);

            // turn off all placeholders
            try
            {
                // Only the mesh renderers under each placeholder's Placeholder object are
                // disabled, so the placeholder objects themselves stay in the scene for the hero
                // and ally lookups below. Any exception is swallowed so that the rest of the setup
                // still runs.
                var chars = GetComponentsInChildren<CharPlaceholder>(true);
                foreach (var ch in chars)
                {
                    if (ch.Placeholder != null)
                    {
                        var renders = ch.Placeholder.gameObject.GetComponentsInChildren<MeshRenderer>(true);
                        foreach (var ren in renders)
                        {
                            ren.enabled = false;
                        }
                    }
                }
            }
            catch
            {
                // pass
            }

            // create hero controller
            CharPlaceholder phHero = gameObject.FindByName<CharPlaceholder>("Hero");
            // An active HeroController child takes precedence over spawning a new one. In every
            // branch a found "Hero" placeholder is destroyed. Without a placeholder the hero
            // spawns at the origin with identity rotation, and an error is logged.
            heroController = GetComponentInChildren<HeroController>();
            if (heroController == null)
            {
                Vector3 position = Vector3.zero;
                Quaternion rotation = Quaternion.identity;
                if (phHero != null)
                {
                    position = phHero.gameObject.transform.position;
                    rotation = phHero.gameObject.transform.rotation;

                    Destroy(phHero.gameObject);
                }
                else
                {
                    Debug.LogError("HeroPlaceholder is MISSING!");
                }
                heroController = LevelPrefabs.CreateHeroController(gameObject.transform, position, rotation);
                heroController.gameObject.name = "Hero";
            }
            else if (phHero != null)
                Destroy(phHero.gameObject);

            // initializing character controller with custom stepOffset and slopeLimit
            heroController.InitCharacterController(HeroAgentStepOffset, HeroAgentSlopeLimit);

            // enemy info panel
            enemyInfoPanel = GetComponentInChildren<GameEnemyInfoPanel>(true);
            if (enemyInfoPanel == null)
            {
                enemyInfoPanel = LevelPrefabs.CreateUIInstance<GameEnemyInfoPanel>("GameScene/UI", gameObject.transform, 12, "CanvasEnemyInfo", true);
            }

            // hero info panel
            heroInfoPanel = GetComponentsInChildren<GameCharacterInfoPanel>(true).Where(x => !x.IsAlly).FirstOrDefault();
            if (heroInfoPanel == null)
            {
                heroInfoPanel = LevelPrefabs.CreateUIInstance<GameCharacterInfoPanel>("GameScene/UI", "GameHeroInfoPanel", gameObject.transform, 10, "CanvasHeroInfo", true);
            }

            // ally info panel
            allyInfoPanel = GetComponentsInChildren<GameCharacterInfoPanel>(true).Where(x => x.IsAlly == true).FirstOrDefault();
            if (allyInfoPanel == null)
            {
                allyInfoPanel = LevelPrefabs.CreateUIInstance<GameCharacterInfoPanel>("GameScene/UI", "GameAllyInfoPanel", gameObject.transform, 10, "CanvasAllyInfo", true);
            }
            // The panel is shown only when the context has an ally. RemoveAllyPlaceholder hides it
            // again, for example in the tutorial.
            allyInfoPanel.gameObject.SetActive(XQContext.HasAlly);

            // create ally controller
            CharPlaceholder phAlly = gameObject.FindByName<CharPlaceholder>("Ally");
            if (phAlly != null)
            {
                // The ally is spawned only when the context has one and the scene is not the
                // tutorial. Otherwise the placeholder is removed. ResetAllyIfDead runs first so
                // the spawned ally starts from the reset state.
                if (XQContext.HasAlly && !XQContext.IsTutorial)
                {
                    XQContext.ResetAllyIfDead();
                    CreateAlly(phAlly);
                }
                else
                {
                    RemoveAllyPlaceholder(phAlly);
                }
            } else
            {
                // With no placeholder, no ally is spawned, and the panel keeps the visibility set
                // above.
                Debug.LogError("Ally game object is MISSING!");
            }

            // game teleport
            gameTeleport = GetComponentInChildren<GameTeleport>(true);
            if (gameTeleport != null)
                gameTeleport.TeleportEntered += GameTeleport_TeleportEntered;

            // game mercenary board
            gameMercenaryBoard = GetComponentInChildren<GameMercenaryBoard>(true);
            if (gameMercenaryBoard != null)
                gameMercenaryBoard.MercenaryBoardEntered += GameMercenaryBoard_MercenaryBoardEntered;

            // save checkpoint
            saveCheckpoints = GetComponentsInChildren<SaveCheckpoint>(true);
            if (saveCheckpoints != null && saveCheckpoints.Length > 0)
            {
                // Checkpoint ids are array indices, so they follow hierarchy order. Reordering
                // checkpoints in the scene changes their ids. The handler is subscribed before
                // ActivateCheckpoint so that any event raised during activation reaches this
                // scene.
                for (int i = 0; i < saveCheckpoints.Length; i++)
                {
                    saveCheckpoints[i].CheckpointId = i;
                    saveCheckpoints[i].CheckpointActivated += SaveCheckpoint_CheckpointActivated;
                    saveCheckpoints[i].ActivateCheckpoint();
                }
            }

            // breakable objects
            InitBreakables();

            // task info panel
            activeTaskPanel = GetComponentInChildren<GameActiveTaskInfoPanel>(true);
            if (activeTaskPanel == null)
                activeTaskPanel = LevelPrefabs.CreateUIInstance<GameActiveTaskInfoPanel>("GameScene/UI", gameObject.transform, 15, "CanvasActiveTask", true);
            // The task panel starts hidden and is shown later by other scene code.
            activeTaskPanel.gameObject.SetActive(false);

            // actions panel
            actionsPanel = GetComponentInChildren<GameActionsPanel>();
            if (actionsPanel == null)
                actionsPanel = LevelPrefabs.CreateInstance<GameActionsPanel>("GameScene", "CONTROLS", gameObject.transform);
            // The controls panel is looked up only among active children, unlike most panels here.
            // Its five button events are all routed to this scene's handlers.
            actionsPanel.OpenInventoryClicked += ActionsPanel_OpenInventoryClicked;
            actionsPanel.HeroManagementClicked += ActionsPanel_HeroManagementClicked;
            actionsPanel.QuickHpPotionClicked += ActionsPanel_QuickHpPotionClicked;
            actionsPanel.QuickMpPotionClicked += ActionsPanel_QuickMpPotionClicked;
            actionsPanel.PauseClicked += ActionsPanel_PauseClicked;

            // location panel
            locationPanel = GetComponentInChildren<GameLocationPanel>(true);
            if (locationPanel == null)
                locationPanel = LevelPrefabs.CreateUIInstance<GameLocationPanel>("GameScene/UI", gameObject.transform, 500, "CanvasLocation", true);
            locationPanel.gameObject.SetActive(false);

            // levelup panel
            levelUpPanel = GetComponentInChildren<GameLevelUpPanel>(true);
            if (levelUpPanel == null)
                levelUpPanel = LevelPrefabs.CreateInstance<GameLevelUpPanel>("GameScene/UI", "Canvas_LevelUp", gameObject.transform);
            levelUpPanel.gameObject.SetActive(false);

            // restart mercenary quest
            if (XQContext.IsPlayingMercenaryQuest())
            {
                // The auto-return panel and its timer handler exist only while a mercenary quest
                // is being played. In other quests the field is left unassigned.
                autoReturnToBasePanel = GetComponentInChildren<AutoReturnToBasePanel>(true);
                if (autoReturnToBasePanel == null)
                    autoReturnToBasePanel = LevelPrefabs.CreateUIInstance<AutoReturnToBasePanel>("GameScene/UI", gameObject.transform, 510, "CanvasAutoReturnToBase", true);

                autoReturnToBasePanel.TimerExpired += AutoReturnToBasePanel_TimerExpired;
                autoReturnToBasePanel.gameObject.SetActive(false);
            }

            // pickable items container
            pickupContainer = LevelPrefabs.CreateCanvas("GameScene/UI", "CanvasPickup", gameObject.transform, 50).gameObject;
            // The pickup canvas stays active as the parent container for pickable item UI.
            pickupContainer.gameObject.SetActive(true);

            // game over panel
            gameOverPanel = GetComponentInChildren<GameOverPanel>(true);
            if (gameOverPanel == null)
                gameOverPanel = LevelPrefabs.CreateInstance<GameOverPanel>("GameScene/UI", "Canvas_GameOver", gameObject.transform);
            gameOverPanel.gameObject.SetActive(true);
            gameOverPanel.ExitGameClicked += GameOverPanel_ExitGameClicked;
            gameOverPanel.ReloadLastSaveClicked += GameOverPanel_ReloadLastSaveClicked;
            gameOverPanel.AbandonQuestClicked += GameOverPanel_AbandonQuestClicked;
            gameOverPanel.RestartQuestClicked += GameOverPanel_RestartQuestClicked;
            gameOverPanel.ReviveHeroClicked += GameOverPanel_ReviveHeroClicked;

            // quest completed panel
            questCompletedPanel = GetComponentInChildren<GameQuestCompleted>(true);
            if (questCompletedPanel == null)
                questCompletedPanel = LevelPrefabs.CreateInstance<GameQuestCompleted>("GameScene/UI", "Canvas_QuestCompleted", gameObject.transform);
            questCompletedPanel.gameObject.SetActive(true);
            questCompletedPanel.WindowClosed += QuestCompletedPanel_WindowClosed;

            // merchant dialog
            merchantDlg = GetComponentInChildren<GameMerchantWindow>(true);
            if (merchantDlg == null)
                merchantDlg = LevelPrefabs.CreateInstance<GameMerchantWindow>("GameScene/UI", "Canvas_Merchant", gameObject.transform);
            merchantDlg.gameObject.SetActive(true);
            merchantDlg.WindowClosed += MerchantDlg_WindowClosed;

            // respec dialog
            respecDlg = GetComponentInChildren<GameRespecWindow>(true);
            if (respecDlg == null)
                respecDlg = LevelPrefabs.CreateInstance<GameRespecWindow>("GameScene/UI", "Canvas_Respec", gameObject.transform);
            respecDlg.gameObject.SetActive(true);
            respecDlg.WindowClosed += RespecDlg_WindowClosed;

            // inventory dialog
            inventoryDlg = GetComponentInChildren<GameInventoryWindow>(true);
            if (inventoryDlg == null)
                inventoryDlg = LevelPrefabs.CreateUIInstance<GameInventoryWindow>("GameScene/UI", gameObject.transform, 700, "CanvasInventory", false);
            inventoryDlg.GameInventoryWindowClosed += InventoryWin_GameInventoryWindowClosed;

            // mercenary board dialog
            mercenaryDlg = GetComponentInChildren<GameMercenaryWindow>(true);
            if (mercenaryDlg == null)
                mercenaryDlg = LevelPrefabs.CreateUIInstance<GameMercenaryWindow>("GameScene/UI", gameObject.transform, 750, "CanvasMercenary", false);
            mercenaryDlg.MercenaryBoardWindowClosed += MercenaryDlg_MercenaryBoardWindowClosed;

            // pause dialog
            pauseDlg = GetComponentInChildren<GamePauseWindow>(true);
            if (pauseDlg == null)
                pauseDlg = LevelPrefabs.CreateUIInstance<GamePauseWindow>("GameScene/UI", gameObject.transform, 999, "CanvasPause", false);
            pauseDlg.GamePauseWindowClosed += PauseDlg_GamePauseWindowClosed;

            // settings dialog
            settingsDlg = GetComponentInChildren<SettingsDialog>(true);
            if (settingsDlg == null)
                settingsDlg = LevelPrefabs.CreateUIInstance<SettingsDialog>("GameScene/UI", gameObject.transform, 800, "CanvasSettings", false);
            settingsDlg.SettingsDialogClosed += SettingsDlg_SettingsDialogClosed;

            // reward video
            InitRewardVideo();

            // reward facebook
            InitRewardFacebook();

            // lights:: common parent container
            GameObject lightsGameObject = new GameObject("LIGHTS_REALTIME");
            // Passing false to SetParent keeps the new container's local position at zero under
            // the scene.
            lightsGameObject.transform.SetParent(transform, false);

            // lights:: dynamic lights for objects that are not static
            LevelPrefabs.CreateInstance<Light>("GameScene/Lights", "BREAKABLE_LIGHT", lightsGameObject.transform);
            LevelPrefabs.CreateInstance<Light>("GameScene/Lights", "CHARS_LIGHT", lightsGameObject.transform);

            var EnemiesLight = LevelPrefabs.CreateInstance<Light>("GameScene/Lights", "ENEMIES_LIGHT", lightsGameObject.transform);
            // Only a positive intensity overrides the prefab. A value of zero or below keeps the
            // prefab's own intensity.
            if (EnemiesLightIntensity > 0)
            {
                EnemiesLight.intensity = EnemiesLightIntensity;
            }

            LevelPrefabs.CreateInstance<Light>("GameScene/Lights", "PICKABLE_LIGHT", lightsGameObject.transform);

            // lights:: for static objects
            staticGlobalLight = LevelPrefabs.CreateInstance<Light>("GameScene/Lights", "STATIC_GLOBAL_LIGHT", lightsGameObject.transform);
            
            // fog option for checking additional effects during apply settings
            sceneHasFog = RenderSettings.fog;

            // locations
            locations = new List<GameLocation>();
            // Only active GameLocation children are collected. Locations that the context reports
            // as disabled are deactivated, and only enabled ones get the activation handler.
            GameLocation[] locs = GetComponentsInChildren<GameLocation>();
            if (locs != null && locs.Length > 0)
            {
                locations.AddRange(locs);
                foreach (var loc in locations)
                {
                    if (XQContext.IsLocationEnabled(loc.LocationId))
                    {
                        loc.OnActivated += Location_OnActivated;
                    }
                    else
                    {
                        loc.gameObject.SetActive(false);
                    }
                }
            }

            // mercenary quest init
            InitMercenaryQuest();

            // minimap init
            InitMiniMap();

            // initialize quality settings
            InitQualitySettings();

            // set camera.target to hero
            camera.target = heroController.transform;

            // cutscenes pre-init
            PrepareCutscenes();

            // only if actions are enabled in scene we should cache in ResourceLoader resources for spells
            if (!IsActionsDisabledInScene)
            {
                // Spell effects are cached only when actions are enabled, which matches the flag
                // the pool was initialised with.
                LevelPrefabs.PreLoadSpellsEffects();
            }
        }

        /// <summary>
        /// Removes objects that the active quest has already recorded as opened or broken. Each
        /// candidate is matched with List.Contains against a new QuestOpenable built from this
        /// scene's location id, the object id and a kind flag, so matching depends on how
        /// QuestOpenable compares instances. With no active quest the list is empty and nothing is
        /// removed.
        /// </summary>
        private void InitBreakables()
        {
            try
            {
                List<QuestOpenable> openables = XQContext.ActiveQuest != null ? XQContext.ActiveQuest.ObjectsOpened : null;
                if (openables == null)
                    openables = new List<QuestOpenable>();

                OpenableObject[] openable = GetComponentsInChildren<OpenableObject>(true);
                if (openable != null && openable.Length > 0)
                {
                    for (int i = 0; i < openable.Length; i++)
                    {
                        // Ids are 1-based and follow hierarchy order, so they must stay stable
                        // between sessions for saved records to match. Openable objects use
                        // IsOpenable = true, which keeps openable #1 and breakable #1 as distinct
                        // records.
                        openable[i].ObjectId = i + 1;
                        if (openables.Contains(new QuestOpenable() { LocationId = SceneLocationId, ObjectId = i + 1, IsOpenable = true }))
                        {
                            // Deactivating first hides the object at once, because Destroy takes
                            // effect later in the frame.
                            openable[i].gameObject.SetActive(false);
                            Destroy(openable[i].gameObject);
                        }
                    }
                }

                BreakableObject[] breakable = GetComponentsInChildren<BreakableObject>(true);
                if (breakable != null && breakable.Length > 0)
                {
                    for (int i = 0; i < breakable.Length; i++)
                    {
                        // Breakables flagged IsOpenableItem get no id here and are never removed
                        // by this loop. The index still counts them, so for example if
                        // breakable[0] is such an item, the next breakable gets ObjectId 2.
                        if (!breakable[i].IsOpenableItem)
                        {
                            breakable[i].ObjectId = i + 1;
                            if (openables.Contains(new QuestOpenable() { LocationId = SceneLocationId, ObjectId = i + 1, IsOpenable = false }))
                            {
                                breakable[i].gameObject.SetActive(false);
                                Destroy(breakable[i].gameObject);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and stops the remaining processing, which can leave some
                // saved objects in the scene.
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        /// <summary>
        /// The null check prevents a second panel and a duplicate handler subscription if this runs
        /// again. The panel is offered only at a base location during a primary quest.
        /// </summary>
        private void InitRewardVideo()
        {
            if (videoRewardPanel == null && IsBaseLocation() && XQContext.ActiveQuest != null && XQContext.ActiveQuest.Info != null && XQContext.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Primary)
            {
                // For quest "Q1_01P", no panel is added while the active task id is 1 or lower.
                if (XQContext.ActiveQuest.QuestId == "Q1_01P" && XQContext.ActiveTask != null)
                {
                    if (XQContext.ActiveTask.TaskId <= 1)
                        return;
                }

                // video reward
                if (!XQContext.Slot.HasVideoReward(XQContext.ActiveQuest.QuestId) || IsZenvodorHero())
                {
                    videoRewardPanel = GetComponentInChildren<VideoRewardPanel>(true);
                    if (videoRewardPanel == null)
                        videoRewardPanel = LevelPrefabs.CreateUIInstance<VideoRewardPanel>("GameScene/UI", gameObject.transform, 20, "VideoRewardPanel", false);
                    videoRewardPanel.ButtonVideoRewardClicked += VideoRewardPanel_ButtonVideoRewardClicked;

                    // videoreward logging
                    AnalyticsHelper.LogVideoRewardOffered("rewardedvideoingame", true);
                }
            }
        }

        /// <summary>
        /// This follows the same gates as the video reward, plus the requirement that the Facebook
        /// like has not been recorded in purchased items. The null check keeps a single panel and a
        /// single subscription.
        /// </summary>
        private void InitRewardFacebook()
        {
            if (facebookRewardPanel == null && !XQContext.PurchasedItems.HasLikedFacebook && IsBaseLocation() && XQContext.ActiveQuest != null && XQContext.ActiveQuest.Info != null && XQContext.ActiveQuest.Info.QuestType == XQConsts.QuestTypes.Primary)
            {
                if (XQContext.ActiveQuest.QuestId == "Q1_01P" && XQContext.ActiveTask != null)
                {
                    if (XQContext.ActiveTask.TaskId <= 1)
                        return;
                }

                facebookRewardPanel = GetComponentInChildren<FacebookRewardPanel>(true);
                if (facebookRewardPanel == null)
                    facebookRewardPanel = LevelPrefabs.CreateUIInstance<FacebookRewardPanel>("GameScene/UI", gameObject.transform, 20, "FacebookRewardPanel", false);
                facebookRewardPanel.ButtonFacebookRewardClicked += FacebookRewardPanel_ButtonFacebookRewardClicked;
            }
        }

        /// <summary>
        /// Relies on heroController and allyInfoPanel already being set.
        /// </summary>
        private void CreateAlly(CharPlaceholder phAlly)
        {
            int allyLevel = LevelHelper.GetAllyLevel(SceneLocationId);
            // The location's ally level only raises the ally's level and never lowers it. For
            // example, a location level of 7 lifts an ally at level 5 to 7, while an ally at level
            // 9 stays at 9.
            if (allyLevel > XQContext.Ally.CharLevel)
            {
                XQContext.Ally.SetAllyLevel(allyLevel);
            }

            Type allyControllerType = EnemyStatsHelper.GetAllyController(XQContext.Ally.AllyType);
            // The controller type is chosen from the ally's type, and the placeholder's game
            // object is passed to Generate. Afterward only the Placeholder child is destroyed, so
            // the placeholder object itself stays.
            allyController = AllyController.Generate(phAlly.gameObject, XQContext.Ally, allyControllerType);
            allyController.Activate(heroController);
            allyInfoPanel.InitializeAlly(XQContext.Ally);
            Destroy(phAlly.Placeholder.gameObject);
        }

        private void RemoveAllyPlaceholder(CharPlaceholder phAlly)
        {
            Destroy(phAlly.gameObject);
            allyInfoPanel.gameObject.SetActive(false);
        }

        #endregion Initialize objects
    }
    # endregion GameScene
}
