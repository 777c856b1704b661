/*
 * Shows one ally's HP and MP bars and its icon. A bar is redrawn only when its value changes, or
 * on the next frame after CharsInfoUpdated forces a full redraw.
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
  public class GameAllyQuestInfoPanel : BaseUI
  {
    public GameFillableBar hpBar;
    public GameFillableBar mpBar;
    public Image bgImage;
    private bool firstUpdateCompleted;

    private int currMp;
    private int currHp;
    private Ally ally;

    public void CharsInfoUpdated()
    {
      firstUpdateCompleted = false;
    }

    public void Initialize(Ally ally)
    {
      this.ally = ally;
      // The icon path is built from AllyType as Allies/icons/{type}_bar_icon. If no sprite is
      // found, the image is left empty.
      bgImage.sprite = Resources.Load<Sprite>("Allies/icons/" + ally.AllyType + "_bar_icon");
    }

    private void Update()
    {
      try
      {
        // Nothing is drawn until Initialize sets the ally. Errors are logged, not thrown.
        if (ally != null)
        {
          if (ally.HPCurrent != currHp || !firstUpdateCompleted)
          {
            hpBar.SetValue(ally.HPCurrent, ally.GetMaxHealthPoints());
            currHp = ally.HPCurrent;
          }

          if (ally.MPCurrent != currMp || !firstUpdateCompleted)
          {
            mpBar.SetValue(ally.MPCurrent, ally.GetMaxMagicPoints());
            currMp = ally.MPCurrent;
          }

          firstUpdateCompleted = true;
        }
      }
      catch (Exception ex) 
      {
        LogHelper.LogDebug("Error: " + ex);
      }
    }
  }
}
