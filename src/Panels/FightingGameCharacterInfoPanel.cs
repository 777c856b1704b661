/*
 * Keeps an HP bar in step with the fight character passed to Init by checking the character every
 * frame and updating the bar only when its current HP differs from the value drawn last.
 */
using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Game;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class FightingGameCharacterInfoPanel : BaseUI
    {
        private FightingBaseController character;
        public GameFillableBar hpBar;
        public bool IsEnemy;        
        /// <summary>
        /// Starts at 0, so a character that already has 0 HP when Init runs is not drawn until its
        /// HP changes.
        /// </summary>
        private int currHp;

        public void Init(FightingBaseController character)
        {
            this.character = character;
        }

        private void Update()
        {
            try
            {
                if (this.character != null && this.character.HPCurrent != this.currHp)
                {
                    this.hpBar.SetValue(this.character.HPCurrent, this.character.HPMax);
                    this.currHp = this.character.HPCurrent;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }
    }
}
