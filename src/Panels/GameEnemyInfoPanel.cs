/*
 * Shows the targeted enemy's name and HP bar, and hides itself once the enemy is cleared or dead.
 * The name and bar are redrawn only when they change.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
  public class GameEnemyInfoPanel : BaseUI
  {
    public Enemy CurrentEnemy;
    public GameFillableBar hpBar;
    public Text txtCharName;

    private int currHp;
    private int currHpMax;
    private string currName;

    public void SetCharacter(Enemy enemy)
    {
      CurrentEnemy = enemy;
      gameObject.SetActive(CurrentEnemy != null);
    }

    private void Update()
    {
      if (CurrentEnemy == null || CurrentEnemy.Status == XQConsts.CharStatuses.Dead)
      {
        gameObject.SetActive(false);
      }
      else
      {
        if (CurrentEnemy.Name != currName)
        {
          SetText(txtCharName, CurrentEnemy.Name);
          currName = CurrentEnemy.Name;
        }

        // Max HP is compared too, so a change in the enemy's maximum redraws the bar even when
        // current HP is unchanged.
        if (currHp != CurrentEnemy.HPCurrent || currHpMax != CurrentEnemy.HPMax)
        {
          hpBar.SetValue(CurrentEnemy.HPCurrent, CurrentEnemy.HPMax);
          currHp = CurrentEnemy.HPCurrent;
          currHpMax = CurrentEnemy.HPMax;
        }
      }
    }
  }
}
