/*
 * Shows the current quest task in one of three layouts, plain text, item counter or countdown
 * timer, chosen by the task's type, with a title that rises in and slides away. LoadActiveTask
 * must be called whenever the active task changes, and it hides the panel when there is none. For
 * counter tasks, UpdateCount refreshes the progress text and pulses it. For timed tasks, Update
 * counts down each frame and raises TimerExpired once when time reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class GameActiveTaskInfoPanel : BaseUI
  {
    public GameObject pnlTextOnly;
    public GameObject pnlCounter;
    public GameObject pnlTimer;

    public Text txtTitle;
    public Text textTxtTaskDesc;

    public Image counterImgTask;
    public Text counterTxtTaskDesc;
    public Text counterTxtCount;

    public Text timerTxtTaskDesc;
    public Text timerTxtTime;

    public event Action TimerExpired;

    /// <summary>
    /// Seconds left in a time-limit task. currentTimeDisplay is the whole number last written to
    /// the label, so the label changes only when that number does.
    /// </summary>
    private float currentTime;
    private int currentTimeDisplay;
    private bool isTaskTimer;

    private void InitUI()
    {
      txtTitle.text = XRes.GetString("gameNewTask");
    }

    public void LoadActiveTask()
    {
      InitUI();
      LoadTaskUI();
    }

    private void LoadTaskUI()
    {
      try
      {
        // Cleared first so a previous timed task stops counting when the new task is not timed.
        isTaskTimer = false;

        if (XQContext.ActiveTask != null && XQContext.ActiveTask.Info != null)
        {
          gameObject.SetActive(true);
          QuestTaskInfo task = XQContext.ActiveTask.Info;

          // Only the sub-panel matching the task type stays active.
          pnlTextOnly.SetActive(task.TaskType == XQConsts.QuestTaskTypes.Normal);
          pnlCounter.SetActive(task.TaskType == XQConsts.QuestTaskTypes.Counter);
          pnlTimer.SetActive(task.TaskType == XQConsts.QuestTaskTypes.TimeLimit);

          if (task.TaskType == XQConsts.QuestTaskTypes.Normal)
          {
            textTxtTaskDesc.text = task.GetTaskDescription();
          }
          else if (task.TaskType == XQConsts.QuestTaskTypes.Counter)
          {
            counterTxtTaskDesc.text = task.GetTaskDescription();
            if (task.ValueItemType != XQConsts.ItemCardTypes.None)
            {
              // The icon is built from the item type. If no sprite is found, the image is hidden
              // instead of showing an empty frame.
              GameCardItem item = new GameCardItem(task.ValueItemType);
              counterImgTask.gameObject.SetActive(true);
              counterImgTask.sprite = LevelPrefabs.GetItemIcon(item);
              if (counterImgTask.sprite == null)
              {
                counterImgTask.gameObject.SetActive(false);
              }
            }
            else
            {
              counterImgTask.gameObject.SetActive(false);
            }

            // Passing true shows the first count without the scale pulse.
            UpdateCount(true);
          }
          else if (task.TaskType == XQConsts.QuestTaskTypes.TimeLimit)
          {
            timerTxtTaskDesc.text = task.GetTaskDescription();
            // Only the remaining time is set here. The label is written on the next Update, once
            // the rounded value differs from currentTimeDisplay.
            currentTime = task.TimeLimit;
            isTaskTimer = true;
          }

          FadeInTitle();
        }
        else
        {
          gameObject.SetActive(false);
        }
      }
      catch (Exception ex)
      {
        ex.LogException();
      }
    }

    private void FadeInTitle()
    {
      txtTitle.gameObject.SetActive(true);
      FadeIn(txtTitle);
      var newPos = txtTitle.transform.localPosition;
      // Starts 50 units below and tweens to local Y 50, so it looks like the title rises in; X
      // comes back from where the previous title slid out.
      newPos.x = 0;
      newPos.y = newPos.y - 50;
      txtTitle.transform.localPosition = newPos;
      LeanTween.moveLocalY(txtTitle.gameObject, 50, 0.7f).setEaseOutBack();

      // Stops this component's running coroutines before scheduling the fade-out for the new
      // title.
      StopAllCoroutines();
      StartPausableCoroutine(FadeOutTitle());
    }

    /// <summary>
    /// The title stays for 4 seconds, then fades and slides to local X -500 over 0.7 seconds, and
    /// is hidden 2 seconds later.
    /// </summary>
    private IEnumerator FadeOutTitle()
    {
      yield return new WaitForSeconds(4);
      FadeOut(txtTitle);
      LeanTween.moveLocalX(txtTitle.gameObject, - 500, 0.7f);
      yield return new WaitForSeconds(2);
      txtTitle.gameObject.SetActive(false);
    }

    
    /// <summary>
    /// Writes progress as current over required, for example "3/10". It pulses the label to 1.4
    /// scale and back unless skipEffect is set.
    /// </summary>
    public void UpdateCount(bool skipEffect = false)
    {
      if (XQContext.ActiveTask != null && XQContext.ActiveTask.Info != null)
      {
        counterTxtCount.text = XQContext.ActiveTask.CurrentQuantity + "/" + XQContext.ActiveTask.Info.ValueQuantity;
        if (!skipEffect)
          StartPausableCoroutine(ScaleCounter());
      }
    }

    private IEnumerator ScaleCounter()
    {
      LeanTween.scale(counterTxtCount.rectTransform, new Vector3(1.4f, 1.4f, 1.4f), 0.3f);
      yield return new WaitForSeconds(0.3f);
      LeanTween.scale(counterTxtCount.rectTransform, new Vector3(1f, 1f, 1f), 0.2f);
    }

    private IEnumerator ScaleTimer()
    {
      LeanTween.scale(timerTxtTime.rectTransform, new Vector3(1.2f, 1.2f, 1.2f), 0.2f);
      yield return new WaitForSeconds(0.2f);
      LeanTween.scale(timerTxtTime.rectTransform, new Vector3(1f, 1f, 1f), 0.2f);
    }

    private void Update()
    {
      if (isTaskTimer)
      {
        UpdateTimer();
      }
    }

    void UpdateTimer()
    {
      if (currentTime > 0)
      {
        currentTime -= Time.deltaTime;

        // Adding 0.49 before rounding shows roughly the ceiling: 4.3 seconds shows 5 and 3.9 shows
        // 4. Each change of the shown number pulses the label.
        var newTime = Convert.ToInt32(currentTime + 0.49f);
        if (newTime != currentTimeDisplay)
        {
          currentTimeDisplay = newTime;
          timerTxtTime.text = currentTimeDisplay.ToString();
          StartPausableCoroutine(ScaleTimer());
        }
        // When time runs out it is clamped to 0 and TimerExpired fires. The currentTime > 0 check
        // keeps it from firing again.
        if (currentTime <= 0)
        {
          currentTime = 0;
          currentTimeDisplay = 0;
          timerTxtTime.text = "0";
          TimerExpired?.Invoke();
        }
      }
    }
  }
}
