/*
 * Keeps Time.timeScale at XQConsts.AUTOMODE_TIME_SCALE every frame, so any other change to it is
 * overwritten on the next Update.
 */
using Zenvodor.XQuestARPG1.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Items
{
    public class AutoModeMain : MonoBehaviour
    {
        private void Update()
        {
            if (Time.timeScale != XQConsts.AUTOMODE_TIME_SCALE)
            {
                Time.timeScale = XQConsts.AUTOMODE_TIME_SCALE;
            }
        }
    }
}
