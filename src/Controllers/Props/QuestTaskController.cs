using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Quests;

namespace Zenvodor.XQuestARPG1.Controllers.Props
{
    /// <summary>
    /// The scene objects of one quest task (characters, pickables, trigger). They are shown only
    /// while the task is active. The task is done when the hero enters TriggerRegion, or when
    /// GameScene sees the boss, area or pickup condition set here. As a quest activator, entering
    /// the trigger offers the quest instead.
    /// </summary>
    public class QuestTaskController : MonoBehaviour
    {
        public delegate void TaskCompletedDelegate(QuestTaskController taskController, XQConsts.QuestTaskCompletionTypes completeType, bool isQuestActivator);
        public event TaskCompletedDelegate TaskCompleted;

        public int TaskId;
        public Camera DialogueCamera;
        public GameObject TriggerRegion;

        public bool CompleteOnBossKilled;
        public XQConsts.EnemiesTypes BossEnemyType;
        public bool CompleteOnAreaClear;
        public GameObject CompleteOnPickablePicked;

        public string QuestId { get; private set; }
        public QuestInfo QuestInfo { get; private set; }
        public QuestTaskInfo TaskInfo { get; private set; }
        public bool IsCompleted { get; set; }
        public bool IsQuestActivator { get; set; }

        private bool isActive;

        public void Initialize(string questId, QuestInfo questInfo, QuestTaskInfo taskInfo)
        {
            QuestId = questId;
            QuestInfo = questInfo;
            TaskInfo = taskInfo;

            if (TriggerRegion != null)
            {
                TriggerRegion.AddComponent<RegionTriggerController>().SetMask(XQContext.Layers.HeroMask).TriggerEnterered += TriggerRegion_TriggerEnterered;
            }
            // Nothing of the task shows until it is activated.
            gameObject.SetActive(false);
        }

        public void ActivateTask()
        {
            isActive = true;
            IsCompleted = false;
            if (DialogueCamera != null)
            {
                DialogueCamera.gameObject.SetActive(false);
            }
            gameObject.SetActive(true);
        }

        public void DeactivateTaskIfActive()
        {
            if (isActive)
            {
                isActive = false;
                IsQuestActivator = false;
                gameObject.SetActive(false);
            }
        }

        private bool TriggerRegion_TriggerEnterered(GameObject me, Collider other)
        {
            // The region stays, so a declined quest offer can be made again when the hero returns.
            if (isActive && !IsCompleted && TaskCompleted != null)
            {
                TaskCompleted(this, XQConsts.QuestTaskCompletionTypes.ObjectActivated, IsQuestActivator);
            }
            return false;
        }
    }
}
