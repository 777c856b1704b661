/*
 * Shows one line of quest dialogue in a list: SetCurrentItem activates the row and sets its text,
 * logging any exception.
 */
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class QuestDialogueListItemPanel : BaseUI
    {
        [Header("UI Objects")]
        public Text txtContent = null;

        #region Methods
        public void SetCurrentItem(String text)
        {
            try
            {
                gameObject.SetActive(true);
                SetText(txtContent, text);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        #endregion
    }
}
