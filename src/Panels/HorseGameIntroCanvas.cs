/*
 * Runs a start countdown. A localized get-ready message fades in, then after 1.5 s the numbers 3,
 * 2, 1 and 0 appear 0.6 s apart, each fading in, and CountdownCompleted is raised right as 0
 * appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HorseGameIntroCanvas : BaseUI
    {
        public event Action CountdownCompleted;

        public Canvas introCavas;
        public Text txtIntro;
        private int countdown;

        #region Initialization

        private void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            countdown = 3;

            // get ready message
            SetText(txtIntro, XRes.GetString("gameGetReady"));
            FadeIn(txtIntro, 1.0f);

            // start countdown
            StartPausableCoroutine(CountDown(1.5f));
        }

        #endregion

        /// <summary>
        /// Each call shows the current value, then schedules itself again. The value drops below
        /// zero only after 0 is shown, which ends the chain. Timeline: 3 at 1.5 s, 2 at 2.1 s, 1 at
        /// 2.7 s, 0 at 3.3 s.
        /// </summary>
        private IEnumerator CountDown(float delay)
        {
            // delay before counting
            yield return new WaitForSeconds(delay);

            SetText(txtIntro, countdown.ToString());
            FadeIn(txtIntro, 0.3f);

            // assign new value
            countdown--;

            if (countdown < 0)
            {
                // time's up, hide intro
                CountdownComplete();
            }
            else
            {
                // start coroutine for the next value
                StartPausableCoroutine(CountDown(0.6f)); // re-trigger to continue counting
            }
        }

        /// <summary>
        /// Nothing happens if no listener is attached.
        /// </summary>
        private void CountdownComplete()
        {
            if (CountdownCompleted != null)
            {
                CountdownCompleted();
            }
        }
    }
}
