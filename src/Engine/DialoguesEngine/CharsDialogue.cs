using System;
using System.Collections;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Engine.DialoguesEngine
{
    /// <summary>
    /// One conversation of a quest task: the lines of the task are shown in the quest window while
    /// the task's dialogue camera frames the speakers. Without a choice the dialogue counts as
    /// accepted however it is closed; with a choice the player's answer is reported.
    /// </summary>
    public class CharsDialogue
    {
        private readonly GameNewQuestWindow window;
        private readonly Camera dialogueCamera;
        private readonly bool isChooseOption;

        public CharsDialogue(GameNewQuestWindow window, Camera dialogueCamera, bool isChooseOption)
        {
            this.window = window;
            this.dialogueCamera = dialogueCamera;
            this.isChooseOption = isChooseOption;
        }

        public bool IsConfirmDialogOpen()
        {
            return window != null && window.IsOpen;
        }

        /// <summary>
        /// Coroutine: shows the lines, waits until the window is closed, then calls completed with
        /// (quest, task, isQuestActivator, isAccepted).
        /// </summary>
        public IEnumerator Run(QuestInfo quest, QuestTaskInfo task, bool isQuestActivator, Action<QuestInfo, QuestTaskInfo, bool, bool> completed)
        {
            if (dialogueCamera != null)
            {
                dialogueCamera.gameObject.SetActive(true);
            }
            window.gameObject.SetActive(true);
            window.Show(quest, task);

            // The window may still be opening in the first frame.
            yield return null;
            while (window.IsOpen)
            {
                yield return null;
            }

            if (dialogueCamera != null)
            {
                dialogueCamera.gameObject.SetActive(false);
            }
            completed(quest, task, isQuestActivator, !isChooseOption || window.IsAccepted);
        }
    }
}
