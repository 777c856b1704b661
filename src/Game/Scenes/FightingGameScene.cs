using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Game.Scenes
{
    /// <summary>
    /// Duel mini-game: the fighters take their stats from the active quest; after the countdown
    /// they close in, the hero strikes low, medium or high and the opponent blocks and strikes
    /// back. Beating the opponent completes the fight task; a lost duel can be fought again or
    /// left.
    /// </summary>
    public class FightingGameScene : BaseUIScene
    {
        public enum GameStatuses { Intro, Normal, Paused, GameOver }

        public FightingHeroController hero;
        public FightingEnemyController enemy;
        public FightingGameIntroCanvas introCanvas;
        public FightingGameActionsPanel actionsPanel;

        public GameStatuses GameStatus { get; private set; }

        /// <summary>
        /// The stats are set before the fighters' Start, which brings them to full health.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            GameStatus = GameStatuses.Intro;
            FightingStatsHelper.InitHero(XQContext.ActiveQuest.QuestId, hero);
            FightingStatsHelper.InitEnemy(XQContext.ActiveQuest.QuestId, enemy);
            hero.Opponent = enemy;
            enemy.Opponent = hero;
        }

        public override void Start()
        {
            base.Start();
            foreach (var infoPanel in GetComponentsInChildren<FightingGameCharacterInfoPanel>(true))
            {
                infoPanel.Init(infoPanel.IsEnemy ? (FightingBaseController)enemy : hero);
            }
            hero.Defeated += Hero_Defeated;
            enemy.Defeated += Enemy_Defeated;
            introCanvas.CountdownCompleted += IntroCanvas_CountdownCompleted;
            actionsPanel.PauseClicked += ActionsPanel_PauseClicked;
            actionsPanel.SetControlsEnabled(false);
        }

        private void OnDestroy()
        {
            Time.timeScale = 1f;
        }

        private void IntroCanvas_CountdownCompleted()
        {
            GameStatus = GameStatuses.Normal;
            actionsPanel.SetControlsEnabled(true);
            SetFighting(true);
        }

        private void ActionsPanel_PauseClicked()
        {
            if (GameStatus == GameStatuses.Normal || GameStatus == GameStatuses.Paused)
            {
                bool pause = GameStatus == GameStatuses.Normal;
                GameStatus = pause ? GameStatuses.Paused : GameStatuses.Normal;
                Time.timeScale = pause ? 0f : 1f;
                SetFighting(!pause);
            }
        }

        private void SetFighting(bool isFighting)
        {
            hero.IsFighting = isFighting;
            enemy.IsFighting = isFighting;
            actionsPanel.SetActionsEnabled(isFighting);
        }

        private void EndDuel()
        {
            GameStatus = GameStatuses.GameOver;
            SetFighting(false);
            actionsPanel.SetControlsEnabled(false);
        }

        /// <summary>
        /// A fight task is never its quest's last, so the quest goes on at its next task's
        /// location.
        /// </summary>
        private void Enemy_Defeated()
        {
            EndDuel();
            XQContext.ActiveTaskCompleted();
            NavigateToGameScene();
        }

        private void Hero_Defeated()
        {
            EndDuel();
            ConfirmDialog dlg = CreateConfirmDialog(XRes.GetString("gameOverTitle"), XRes.GetString("gameConfirmRestart"), ConfirmDialogSizes.Medium);
            dlg.ConfirmDialogClosed += RetryDialog_Closed;
            dlg.Show();
        }

        /// <summary>
        /// Yes fights the duel again; No leaves it with its task still open, as a lost ride does.
        /// </summary>
        private void RetryDialog_Closed(ConfirmDialog dlg, bool result)
        {
            DestroyDialog(dlg);
            if (result)
            {
                NavigateToGameScene();
            }
            else
            {
                NavigateTo("ActSelectionScene", false);
            }
        }
    }
}
