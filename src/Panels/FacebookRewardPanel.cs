/*
 * Passes a click on the reward button to listeners through a parameterless event and does no work
 * of its own; when nothing is subscribed, the click has no effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class FacebookRewardPanel : BaseUI
    {
        public delegate void ButtonFacebookRewardClickedDelegate();
        public event ButtonFacebookRewardClickedDelegate ButtonFacebookRewardClicked;
        
        public void ButtonFBRewardClicked()
        {
            if (this.ButtonFacebookRewardClicked != null)
                this.ButtonFacebookRewardClicked();
        }
    }
}
