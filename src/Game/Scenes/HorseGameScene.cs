/*
 * Awake sets the Intro status and publishes the scene through the static Instance, and Start
 * records where the rider starts and wires the pickup, obstacle and panel events. Once the
 * countdown sets Normal, Update moves the CharacterController each frame, and collision handlers
 * act only in that status. EndRun sets GameOver, fixes the reward and shows the game-over panel,
 * whose Accept or Retry buttons leave the scene. Pausing sets the time scale to 0, and OnDestroy
 * puts it back to 1 so the next scene is not left frozen.
 */
using Assets.Scripts.Controllers.Characters.Horse.EndlessRunnerKit;
using ControlFreak2;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    /// <summary>
    /// Riding mini-game: after the countdown the rider gallops down the track on its own and
    /// steers sideways. Pickups and bonus obstacles score; an obstacle taken head-on ends the run,
    /// a graze costs points. Reaching the end of the track wins gold by the score and completes
    /// the riding quest.
    /// </summary>
    public class HorseGameScene : BaseUIScene
    {
        public enum GameStatuses { Intro, Normal, Paused, GameOver }

        /// <summary>
        /// Forward speed in units per second; at 14 a 1000-unit track takes about 71 seconds.
        /// </summary>
        private const float RUN_SPEED = 14f;
        private const float STEER_SPEED = 6f;
        private const float TRACK_HALF_WIDTH = 3f;
        private const int PICKUP_POINTS = 10;
        private const int BONUS_POINTS = 50;
        private const int GRAZE_POINTS = 20;
        /// <summary>
        /// Gold per point on a won run, truncated by the cast in EndRun: 130 points pay 65 gold and
        /// 45 points pay 22.
        /// </summary>
        private const float GOLD_PER_POINT = 0.5f;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null once the scene is gone.
        /// </summary>
        public static HorseGameScene Instance;

        public CharacterController playerController;
        public float TrackLength = 1000f;
        public HorseGameIntroCanvas introCanvas;
        public HorseGameActionsPanel actionsPanel;
        public HorseGameScorePanel scorePanel;
        public HorseGameOverPanel gameOverPanel;

        public GameStatuses GameStatus { get; private set; }

        private int score;
        private long rewardGold;
        private bool isSuccess;
        /// <summary>
        /// The distance run is measured from this z, not from the world origin.
        /// </summary>
        private float startZ;

        public override void Awake()
        {
            base.Awake();
            Instance = this;
            GameStatus = GameStatuses.Intro;
        }

        public override void Start()
        {
            base.Start();
            startZ = playerController.transform.position.z;
            foreach (var playerCollider in playerController.GetComponentsInChildren<HorsePlayerCollider>(true))
            {
                // Copied per collider so each handler below can tell which part of the rider was
                // hit.
                var colliderType = playerCollider.ColliderType;
                playerCollider.OnPowerupCollision += Player_PowerupCollision;
                // Each collider's obstacle event is wrapped so that its own type reaches
                // Player_ObstacleCollision, which decides between a lost run and a graze.
                playerCollider.OnObstacleCollision += (obstacle, go, isBonus) => Player_ObstacleCollision(colliderType, obstacle, go, isBonus);
            }
            foreach (var item in GetComponentsInChildren<PowerupScriptCS>(true))
            {
                item.InitPowerupScript();
            }

            introCanvas.CountdownCompleted += IntroCanvas_CountdownCompleted;
            actionsPanel.PauseClicked += ActionsPanel_PauseClicked;
            gameOverPanel.AcceptClicked += GameOverPanel_AcceptClicked;
            gameOverPanel.RetryClicked += GameOverPanel_RetryClicked;
            actionsPanel.SetControlsEnabled(false);
            scorePanel.SetScore(0);
        }

        private void OnDestroy()
        {
            Instance = null;
            Time.timeScale = 1f;
        }

        protected override void Update()
        {
            base.Update();
            // In Intro, Paused and GameOver the rider does not move or steer.
            if (GameStatus != GameStatuses.Normal)
            {
                return;
            }
            Vector3 position = playerController.transform.position;
            float steer = CF2Input.GetAxis("Horizontal") * STEER_SPEED * Time.deltaTime;
            // The step is cut so x stays within ±3; at x = 2.9 a step of 0.3 would reach 3.2, so
            // it becomes 0.1.
            steer = Mathf.Clamp(position.x + steer, -TRACK_HALF_WIDTH, TRACK_HALF_WIDTH) - position.x;
            // Collisions can stop part of the move, so the distance is read back from the
            // transform and not summed from these steps.
            playerController.Move(new Vector3(steer, 0f, RUN_SPEED * Time.deltaTime));

            // EndRun sets GameOver, so the early return above keeps this from running again on
            // later frames.
            if (playerController.transform.position.z - startZ >= TrackLength)
            {
                EndRun(true);
            }
        }

        private void IntroCanvas_CountdownCompleted()
        {
            GameStatus = GameStatuses.Normal;
            actionsPanel.SetControlsEnabled(true);
        }

        private void ActionsPanel_PauseClicked()
        {
            // Presses during the countdown or after the end are ignored.
            if (GameStatus == GameStatuses.Normal || GameStatus == GameStatuses.Paused)
            {
                bool pause = GameStatus == GameStatuses.Normal;
                GameStatus = pause ? GameStatuses.Paused : GameStatuses.Normal;
                Time.timeScale = pause ? 0f : 1f;
            }
        }

        private void Player_PowerupCollision(PowerupScriptCS powerup, GameObject collisionObject)
        {
            // Pickups touched during a pause or after the run has ended do not score.
            if (GameStatus != GameStatuses.Normal)
            {
                return;
            }
            powerup.PickedUpEffect();
            // Its FixedUpdate would show the picked item again while it is in range.
            powerup.enabled = false;
            AddScore(PICKUP_POINTS);
        }

        private void Player_ObstacleCollision(HorsePlayerCollider.HorsePlayerColliderTypes colliderType, ObstacleScriptCS obstacle, GameObject collisionObject, bool isBonus)
        {
            if (GameStatus != GameStatuses.Normal)
            {
                return;
            }
            // The bonus check comes first, so a bonus obstacle scores even when it is met head-on.
            if (isBonus)
            {
                obstacle.BonusEffect(collisionObject);
                AddScore(BONUS_POINTS);
            }
            else if (colliderType == HorsePlayerCollider.HorsePlayerColliderTypes.Front)
            {
                EndRun(false);
            }
            else
            {
                AddScore(-GRAZE_POINTS);
            }
        }

        private void AddScore(int points)
        {
            // The score never drops below 0: a graze at 10 points leaves 0, not -10.
            score = Mathf.Max(0, score + points);
            scorePanel.SetScore(score);
            scorePanel.RequestZoom();
        }

        private void EndRun(bool success)
        {
            GameStatus = GameStatuses.GameOver;
            isSuccess = success;
            // A lost run pays no gold, whatever its score.
            rewardGold = success ? (long)(score * GOLD_PER_POINT) : 0;
            actionsPanel.SetControlsEnabled(false);
            gameOverPanel.ShowGameOver(success, score, rewardGold);
        }

        /// <summary>
        /// A won run pays its gold and completes the riding quest, then the game goes on where the
        /// quest chain leads (the act's end screen when it was the act's last); a lost run is
        /// given up, and act selection goes on with the riding task still open.
        /// </summary>
        private void GameOverPanel_AcceptClicked()
        {
            gameOverPanel.Hide();
            if (isSuccess)
            {
                XQContext.Slot.PlayerGold += (int)rewardGold;
                var result = XQContext.ActiveTaskCompleted();
                if (result.IsActCompleted)
                {
                    XQContext.ActCompletedResult = result;
                    NavigateTo("ActCompleteScene", false);
                }
                else
                {
                    NavigateToGameScene();
                }
            }
            else
            {
                NavigateTo("ActSelectionScene", false);
            }
        }

        private void GameOverPanel_RetryClicked()
        {
            gameOverPanel.Hide();
            NavigateToGameScene();
        }
    }
}
