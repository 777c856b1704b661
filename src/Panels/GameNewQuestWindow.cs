/*
 * A dialog that offers a new quest and records whether the player accepted it. Show clears
 * IsAccepted, fills the dialog from the quest and its task, then shows the window. The accept and
 * reject handlers set IsAccepted and hide, so callers read IsAccepted once the window has closed.
 * SetQuest writes both titles, removes earlier dialogue rows, and adds a name row and a text row
 * for each task line whose character IsCharAlive accepts.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Common;
    using Zenvodor.XQuestARPG1.Engine;
    using Zenvodor.XQuestARPG1.Items;
    using Zenvodor.XQuestARPG1.Items.Base;
    using Zenvodor.XQuestARPG1.Utilities;
    using System;
    using System.Text;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using Zenvodor.XQuestARPG1.Domain.Quests;
    using Zenvodor.XQuestARPG1.Engine.Language;
    using UnityEngine.UI;
    using UnityEngine;

	public class GameNewQuestWindow : BaseUIWindow
	{
        /// <summary>
        /// False after every Show, and true only after the accept button.
        /// </summary>
        public bool IsAccepted;
        public Text TxtDialogTitle;
        public Text TxtQuestTitle;

        public GameObject GridDialogues;
        public GameObject DialogueTitlePrefab;
        public GameObject DialogueTextPrefab;
        public GameObject DialogueSeparatorPrefab;

        public void Show(QuestInfo quest, QuestTaskInfo task)
        {
            // Reset before filling, so an accept from a previous quest is not carried into this
            // one.
            IsAccepted = false;
            SetQuest(quest, task);
            Show();
        }

        private void SetQuest(QuestInfo quest, QuestTaskInfo task)
        {
            try
            {
                // A null quest leaves the previous titles and rows untouched, but Show still opens
                // the window.
                if (quest == null)
                    return;

                TxtDialogTitle.text = XRes.GetString("gameNewQuest");
                TxtQuestTitle.text = quest.QuestTitle;

                // Earlier rows are removed first, so opening a second quest does not stack its
                // dialogue under the first one's.
                UIHelper.DestroyChildren(GridDialogues.transform);

                if (task != null)
                {
                    if (task.Lines != null && task.Lines.Count > 0)
                    {
                        foreach (QuestDialogueLine line in task.Lines)
                        {
                            // When IsCharAlive rejects a line, both its name row and its text row
                            // are skipped.
                            if (QuestsHelper.IsCharAlive(line))
                            {
                                GameObject dialogueTitleGo = GameObject.Instantiate(DialogueTitlePrefab, GridDialogues.transform);
                                QuestDialogueListItemPanel titlePanel = dialogueTitleGo.GetComponent<QuestDialogueListItemPanel>();
                                titlePanel.SetCurrentItem(QuestsHelper.GetCharName(line));

                                GameObject dialogueGo = GameObject.Instantiate(DialogueTextPrefab, GridDialogues.transform);
                                QuestDialogueListItemPanel textPanel = dialogueGo.GetComponent<QuestDialogueListItemPanel>();
                                textPanel.SetCurrentItem(line.LineText);

                                // Both new rows are forced to unit local scale, whatever scale the
                                // prefabs carry.
                                titlePanel.transform.localScale = new Vector3(1, 1, 1);
                                textPanel.transform.localScale = new Vector3(1, 1, 1);
                            }
                        }
                    }

                    // Forcing a canvas update and toggling the GameObject off and on makes Unity's
                    // layout recompute for the new rows in the same frame. This happens only when
                    // a task was given.
                    Canvas.ForceUpdateCanvases();
                    gameObject.SetActive(false);
                    gameObject.SetActive(true);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged only, and the window still opens with whatever content was
                // filled in before the failure.
                LogHelper.LogDebug("Error loading quest details: " + exc);
            }
        }

        #region Event Handlers

        public void QuestConfirmRejectClicked()
        {
            IsAccepted = false;
            Hide();
        }

        public void QuestConfirmAcceptClicked()
        {
            IsAccepted = true;
            Hide();
        }
        #endregion

    }

}
