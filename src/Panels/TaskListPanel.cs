/*
 * Shows a quest's title, its task rows and the dialogue lines attached to those tasks. SetItems
 * stores the quest and task list and calls RefreshItems, which rebuilds both grids from that
 * stored state. TabChanged rebuilds them again, so the cell width is taken from the grid's current
 * size. SetItems must run before the other two, since RefreshItems reads quest and tasks.
 */
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class TaskListPanel : BaseUI
    {
        private QuestInfo quest;
        private List<QuestTaskInfo> tasks;
        public GameObject GridTasks;
        public GameObject GridDialogues;
        public GameObject TaskItemPrefab;
        public GameObject DialogueTitlePrefab;
        public GameObject DialogueTextPrefab;
        public GameObject DialogueSeparatorPrefab;
        public Text txtQuestTitle;

        public void SetItems(QuestInfo quest, List<QuestTaskInfo> tasks)
        {
            this.quest = quest;
            this.tasks = tasks;
            RefreshItems();
        }

        public void RefreshItems()
        {
            try
            {
                SetText(txtQuestTitle, quest.QuestTitle);
                UIHelper.DestroyChildren(GridTasks.transform);

                // Cells span the grid's width minus 40 and keep their height; for example, a grid
                // 500 wide gives cells 460 wide.
                float wid = GridTasks.GetComponent<RectTransform>().rect.size.x;
                var currSize = GridTasks.GetComponent<GridLayoutGroup>().cellSize;
                GridTasks.GetComponent<GridLayoutGroup>().cellSize
                    = new Vector2(wid - 40, currSize.y);

                for (var i = 0; i < tasks.Count; i++)
                {
                    var task = tasks[i];
                    // Tasks with an empty description get no row, but the index passed on is the
                    // position in the full list, so the indices can skip numbers.
                    if (!string.IsNullOrEmpty(task.GetTaskDescription()))
                    {
                        var taskIcon = Instantiate(TaskItemPrefab, GridTasks.transform).GetComponent<TaskListItemPanel>();
                        taskIcon.SetCurrentItem(task, i, task.IsCompleted);
                        taskIcon.transform.localScale = new Vector3(1, 1, 1);
                    }
                }

                UIHelper.DestroyChildren(GridDialogues.transform);

                for (var i = 0; i < tasks.Count; i++)
                {
                    var task = tasks[i];
                    if (task.Lines != null && task.Lines.Count > 0)
                    {
                        // Each dialogue line becomes two entries in order: the speaker's name,
                        // then the line's text.
                        foreach (var dialogueLine in task.Lines)
                        {
                            var txtTitleDialogue = Instantiate(DialogueTitlePrefab, GridDialogues.transform).GetComponent<QuestDialogueListItemPanel>();
                            txtTitleDialogue.SetCurrentItem(QuestsHelper.GetCharName(dialogueLine));

                            var txtTextDialogue = Instantiate(DialogueTextPrefab, GridDialogues.transform).GetComponent<QuestDialogueListItemPanel>();
                            txtTextDialogue.SetCurrentItem(dialogueLine.LineText);

                            txtTitleDialogue.transform.localScale = new Vector3(1, 1, 1);
                            txtTextDialogue.transform.localScale = new Vector3(1, 1, 1);
                        }

                        // A separator follows each task that has lines, unless it is the last task
                        // of the whole list. Because the check counts all tasks, if the last task
                        // has no lines, the task before it still ends with a separator.
                        if (i < tasks.Count - 1)
                        {
                            var sep = Instantiate(DialogueSeparatorPrefab, GridDialogues.transform);
                            sep.gameObject.SetActive(true);
                            sep.transform.localScale = new Vector3(1, 1, 1);
                        }
                    }
                }

                // Forces an immediate layout pass, so the sizes of the new entries are available
                // at once instead of at the next canvas update.
                Canvas.ForceUpdateCanvases();
            }
            catch (Exception ex)
            {
                Utilities.LogHelper.LogException(ex);
            }
        }

        public void TabChanged()
        {
            RefreshItems();
        }
    }
}
