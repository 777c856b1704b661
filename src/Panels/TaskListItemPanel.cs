/*
 * One task row in a quest's task list. SetCurrentItem stores the task and its index, activates the
 * row and writes the same description into two text fields. It then shows the completed-style
 * field when the task is done and the plain field otherwise.
 */
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class TaskListItemPanel : BaseUI
    {
        public Text txtTaskTitle;
        public Text txtTaskTitleCompleted;

        [HideInInspector]
        public QuestTaskInfo Item;
        [HideInInspector]
        public int ItemIdx;

        private void Awake()
        {

        }

        public void SetCurrentItem(QuestTaskInfo task, int itemIdx, bool isCompleted)
        {
            try
            {
                Item = task;
                ItemIdx = itemIdx;
                // The row activates itself on every call, and a failure such as a null task is
                // logged rather than thrown.
                gameObject.SetActive(true);
                
                SetText(this.txtTaskTitle, task.GetTaskDescription());
                SetText(this.txtTaskTitleCompleted, task.GetTaskDescription());

                SetActive(this.txtTaskTitle, !isCompleted);
                SetActive(this.txtTaskTitleCompleted, isCompleted);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
