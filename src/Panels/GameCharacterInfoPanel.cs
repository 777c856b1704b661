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
  /// <summary>
  /// HP and MP bars for the hero, or for XQContext.Ally when IsAlly is set; the hero version adds a
  /// level and XP bar, the ally version a death countdown.
  /// </summary>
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
        LevelCharacter hero = XQContext.Hero;
        if (IsAlly) hero = XQContext.Ally;
        if (hero != null)
        {
          if (hero.HPCurrent != currHp || !firstUpdateCompleted)
          {
            hpBar.SetValue(hero.HPCurrent, hero.GetMaxHealthPoints());
            currHp = hero.HPCurrent;
          }

          if (hero.MPCurrent != currMp || !firstUpdateCompleted)
          {
            mpBar.SetValue(hero.MPCurrent, hero.GetMaxMagicPoints());
            currMp = hero.MPCurrent;
          }

          if (!IsAlly)
          {
            if (hero.CharLevel != currLevel || !firstUpdateCompleted)
            {
              txtLevel.text = hero.CharLevel.ToString();
              currLevel = hero.CharLevel;
            }

            var heroChar = XQContext.Hero;
            if (heroChar.CurrentXP != currXp || !firstUpdateCompleted)
            {
              // XP is shown relative to the current level: 1500 XP with a 1000 start and 2000 next
              // level shows 500/1000.
              xpBar.SetValue((int) (heroChar.CurrentXP - heroChar.StartLevelRequiredXP),
                (int) (heroChar.NextLevelRequiredXP - heroChar.StartLevelRequiredXP));
              currXp = heroChar.CurrentXP;
            }
          }
          else
          {
            // When the ally's status changes, the label is cleared and recolored so it can hold
            // the death countdown.
            if (hero.Status != currStatus || !firstUpdateCompleted)
            {
              xpBar.SetAlternateBg(hero.Status == XQConsts.CharStatuses.Dead);
              currStatus = hero.Status;
              txtLevel.text =string.Empty;
              txtLevel.color = new Color32(60, 20, 20, 255);
            }

            if (hero.Status == XQConsts.CharStatuses.Dead)
            {
              // Rounds to whole seconds the same way as the task timer: 2.6 gives 3.
              var newTime = Convert.ToInt32(hero.DeathTimer + 0.49f);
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
