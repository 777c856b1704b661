/*
 * A window whose Start runs the base window setup and then an InitGUI step that is empty, so it
 * adds no behavior of its own.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine.Language;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HelpDialog : BaseUIWindow
    {
        protected override void Start()
        {
            base.Start();
            InitGUI();
        }

        private void InitGUI()
        {
        }
    }
}
