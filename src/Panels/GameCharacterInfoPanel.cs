/*
 * Shows HP, MP and level for the hero. With IsAlly set, it shows HP, MP and a death countdown for
 * the context's ally instead. Each piece is redrawn only when its value changes. CharsInfoUpdated
 * clears firstUpdateCompleted so the next frame redraws everything, and InitializeAlly only sets
 * the ally's icon.
 */
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class GameCharacterInfoPanel : BaseUI
  {
    public GameFillableBar hpBar;
    public GameFillableBar mpBar;
    public GameFillableBar xpBar;
    public Text txtLevel;
    public Image bgImage;
    public bool IsAlly = false;
    private bool firstUpdateCompleted;

    private int currMp;
    private int currHp;
    private long currXp;
    private int currLevel;
    private int currDeathTime;
    private XQConsts.CharStatuses currStatus;


    public void CharsInfoUpdated()
    {
      firstUpdateCompleted = false;
    }

    private void Update()
    {
      try
      {
        LevelCharacter character = XQContext.Hero;
        // The ally is read from the context each frame, so the panel follows whichever ally is
        // current.
        if (IsAlly) character = XQContext.Ally;
        if (character != null)
        {
          if (character.HPCurrent != currHp || !firstUpdateCompleted)
          {
            hpBar.SetValue(character.HPCurrent, character.GetMaxHealthPoints());
            currHp = character.HPCurrent;
          }

          if (character.MPCurrent != currMp || !firstUpdateCompleted)
          {
            mpBar.SetValue(character.MPCurrent, character.GetMaxMagicPoints());
            currMp = character.MPCurrent;
          }

          if (!IsAlly)
          {
            if (character.CharLevel != currLevel || !firstUpdateCompleted)
            {
              txtLevel.text = character.CharLevel.ToString();
              currLevel = character.CharLevel;
            }

            var heroChar = XQContext.Hero;
            // The XP bar shows progress within the current level. With start 1000, next 1500 and
            // current 1200, it shows 200/500.
            if (heroChar.CurrentXP != currXp || !firstUpdateCompleted)
            {
              xpBar.SetValue((int) (heroChar.CurrentXP - heroChar.StartLevelRequiredXP),
                (int) (heroChar.NextLevelRequiredXP - heroChar.StartLevelRequiredXP));
              currXp = heroChar.CurrentXP;
            }
          }
          else
          {
            // For allies, the XP bar swaps to its alternate background while dead. The level label
            // is cleared and coloured dark red so it can carry the death countdown.
            if (character.Status != currStatus || !firstUpdateCompleted)
            {
              xpBar.SetAlternateBg(character.Status == XQConsts.CharStatuses.Dead);
              currStatus = character.Status;
              txtLevel.text =string.Empty;
              txtLevel.color = new Color32(60, 20, 20, 255);
            }

            if (character.Status == XQConsts.CharStatuses.Dead)
            {
              // The countdown is rounded the same way as the task timer, so 4.3 seconds left shows
              // 5.
              var newTime = Convert.ToInt32(character.DeathTimer + 0.49f);
              if (newTime != currDeathTime || !firstUpdateCompleted)
              {
                txtLevel.text = newTime.ToString();
                currDeathTime = newTime;
              }
            }
          }
          firstUpdateCompleted = true;
        }
      }
      catch (Exception ex) 
      {
        LogHelper.LogDebug("Error: " + ex);
      }
    }

    public void InitializeAlly(Ally ally)
    {
      // A missing icon keeps the current sprite and logs a warning.
      var img = Resources.Load<Sprite>("Allies/icons/" + ally.AllyType + "_bar_icon");
      if (img != null)
      {
        bgImage.sprite = img;
      }
      else
      {
        LogHelper.LogDebug("WARNING! Ally icon not found for " + ally.AllyType);
      }
    }
  }
}
