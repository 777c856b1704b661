/*
 * Forwards a button click as the ButtonVideoRewardClicked event and leaves all reward handling to
 * subscribers. Nothing happens when there are none.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class VideoRewardPanel : BaseUI
    {
        public delegate void ButtonVideoRewardClickedDelegate();
        public event ButtonVideoRewardClickedDelegate ButtonVideoRewardClicked;

        public void ButtonRewardClicked()
        {
            if (ButtonVideoRewardClicked != null)
            {
                ButtonVideoRewardClicked();
            }
        }
    }
}
