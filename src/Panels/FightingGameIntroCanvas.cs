/*
 * Plays the start of a fight: on Start it fades in the get-ready text, and after 2.5 s it shows
 * the numbers 3, 2, 1 and 0, each fading in, 1.1 s apart. It then raises CountdownCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Game;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Engine.Language;
namespace Zenvodor.XQuestARPG1.Panels
{
    public class FightingGameIntroCanvas : BaseUI
    {
        public event Action CountdownCompleted;

        public Canvas introCavas;
        public Text txtIntro;
        private int countdown;

        private void Awake()
        {
            
        }

        private void Start()
        {
            this.countdown = 3;
            SetText(this.txtIntro, XRes.GetString("gameGetReady"));
            FadeIn(this.txtIntro, 1);
            StartPausableCoroutine(CountDown(2.5f));
        }

        private IEnumerator CountDown(float delay)
        {
            yield return new WaitForSeconds(delay);
            SetText(this.txtIntro, this.countdown.ToString());
            FadeIn(this.txtIntro, 0.3f);
            // Traced from 3: it shows 3, then 2, then 1, then 0, and the counter goes below zero
            // in the same step that shows 0. The event therefore fires about 5.8 s after Start, or
            // later if the coroutines are paused.
            this.countdown--;
            if (this.countdown < 0)
            {
                CountdownComplete();
            }
            else
            {
                StartPausableCoroutine(CountDown(1.1f));
            }
        }

        private void CountdownComplete()
        {
            if (this.CountdownCompleted != null)
                this.CountdownCompleted();
        }
    }
}
