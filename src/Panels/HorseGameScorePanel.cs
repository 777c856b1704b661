/*
 * Displays a score and plays a short zoom pulse on request. SetScore only records a changed value
 * and flags it. Update writes the text, grows the scale toward SCALE_ON_CHANGE, then shrinks it
 * back to 1 at SCALE_CHANGE_BY_TIME units per second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HorseGameScorePanel : BaseUI
    {

        const float SCALE_ON_CHANGE = 1.4F;
        const float SCALE_CHANGE_BY_TIME = 4;

        public Text txtScore;

        private bool requestUpdate = false;
        private float scaleCurrent, scaleRequested;
        /// <summary>
        /// Starts at -1 so the first SetScore with any other value counts as a change.
        /// </summary>
        private int currentScore = -1;

        /// <summary>
        /// Restarts the pulse from scale 1 even if one is in progress.
        /// </summary>
        public void RequestZoom()
        {
            this.scaleCurrent = 1;
            this.scaleRequested = SCALE_ON_CHANGE;
        }

        public void SetScore(int value)
        {
            if (currentScore != value)
            {
                currentScore = value;
                requestUpdate = true;
            }
        }

        void Start()
        {
            scaleCurrent = 1.0F;
            scaleRequested = scaleCurrent;
        }

        private void Update()
        {
            try
            {
                // update score if requested
                if (requestUpdate)
                {
                    txtScore.text = currentScore.ToString("#,##0");
                }

                // check for zoom
                if (scaleRequested > scaleCurrent)
                {
                    scaleCurrent += (SCALE_CHANGE_BY_TIME * Time.deltaTime);
                    if (scaleCurrent >= scaleRequested)
                    {
                        // Reaching the peak turns the target back to 1, so the following frames
                        // take the shrinking branch. For example, 1 to 1.4 takes about 0.1 s at 4
                        // per second, and the return takes another 0.1 s.
                        scaleRequested = 1;
                    }

                    txtScore.transform.localScale = new Vector3(scaleCurrent, scaleCurrent, scaleCurrent);
                }
                else if (scaleRequested < scaleCurrent)
                {
                    scaleCurrent -= (SCALE_CHANGE_BY_TIME * Time.deltaTime);
                    if (scaleCurrent <= scaleRequested)
                    {
                        // Clamped at the target so the text settles at exactly scale 1.
                        scaleCurrent = scaleRequested;
                    }

                    txtScore.transform.localScale = new Vector3(scaleCurrent, scaleCurrent, scaleCurrent);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }
    }
}
