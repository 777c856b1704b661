/*
 * Runs an on-screen countdown. Activate shows the panel and sets the number of seconds. Each
 * frame, Update subtracts the frame time, redraws the whole-second number with a short pulse when
 * that number changes, and raises TimerExpired once when the time reaches zero. If a game scene
 * exists and its status is not InProgress, the countdown stops and the panel hides without raising
 * the event.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class AutoReturnToBasePanel : BaseUI
    {
        public event Action TimerExpired;

        public Text txtTimer;

        private float currentTime;
        /// <summary>
        /// The whole number last drawn, used so that the text and the pulse change only when the
        /// shown second changes.
        /// </summary>
        private int currentTimeDisplay;

        public void Activate(float seconds)
        {
            this.gameObject.SetActive(true);
            this.currentTime = seconds;
        }

        private IEnumerator ScaleTimer()
        {
            // The text grows to 1.2 over 0.2 s and, after a 0.2 s wait, shrinks back to normal
            // size.
            LeanTween.scale(this.txtTimer.rectTransform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
            yield return new WaitForSeconds(0.2f);
            LeanTween.scale(this.txtTimer.rectTransform, new Vector3(1f, 1f, 1f), 0.2f);
        }

        private void Update()
        {
            this.UpdateTimer();
        }

        private void UpdateTimer()
        {
            try
            {
                if (this.currentTime > 0)
                {
                    if (GameScene.Instance != null && GameScene.Instance.GameStatus != GameScene.GameStatuses.InProgress)
                    {
                       //if a fight occured or ended, exit
                        this.StopTimer();
                        return;
                    }

                    this.currentTime -= Time.deltaTime;
                    // Convert rounds to the nearest integer, so adding 0.49 shows 2.3 s as 3 and
                    // exactly 2.0 s as 2.
                    var num = System.Convert.ToInt32(this.currentTime + 0.49f);
                    if (num != this.currentTimeDisplay)
                    {
                        this.currentTimeDisplay = num;
                        txtTimer.text = currentTimeDisplay.ToString();
                        StartPausableCoroutine(this.ScaleTimer());
                    }
                    // Clamping to zero makes the outer check fail on later frames, so TimerExpired
                    // fires only once per activation.
                    if (this.currentTime <= 0)
                    {
                        this.currentTime = 0;
                        this.currentTimeDisplay = 0;
                        txtTimer.text = "0";
                        if (this.TimerExpired != null)
                        {
                            this.TimerExpired();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        private void StopTimer()
        {
            // Once the object is inactive, Unity stops calling Update until Activate shows it
            // again.
            this.currentTime = 0;
            this.gameObject.SetActive(false);
        }
    }
}
