/*
 * Shows a hero's name, level, experience, the four stats and the derived values, and lets free
 * stat points be placed one at a time before they are committed. SetCurrentCharacter stores the
 * hero and draws it, and every click handler changes the hero and then calls LoadCharStats again,
 * so the labels and the buttons' active state follow the hero's current values. Placed points are
 * kept on EditStats and are taken from AvailableStatsPoints as they are placed. Confirm adds them
 * to the hero's user stats and empties EditStats, and Reset hands them to ResetEditStats.
 * HeroEquipmentUpdated is raised only by a confirm.
 */
using System;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Character;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// The hero's stats page. Free stat points are placed on the hero's EditStats first; Confirm
    /// makes them the hero's own, Reset gives them back.
    /// </summary>
    public class CharStatsPanel : BaseUI
    {
        /// <summary>
        /// The delegate takes no arguments, so a listener has to read the hero itself.
        /// ButtonConfirmClicked raises it after the stats are committed and the page is redrawn.
        /// </summary>
        public delegate void HeroEquipmentUpdatedDelegate();
        public event HeroEquipmentUpdatedDelegate HeroEquipmentUpdated;

        public Text txtName, txtLevel, txtXP, txtStatsPoints;
        public Text txtStr, txtDex, txtInt, txtCon;
        public Text txtHealth, txtMagic, txtDamage, txtArmor;
        public Button btnStr, btnDex, btnInt, btnCon, btnConfirm, btnReset;

        /// <summary>
        /// Set by SetCurrentCharacter. While it is null, LoadCharStats draws nothing and PlacePoint
        /// changes nothing.
        /// </summary>
        private Hero currentHero;

        public void SetCurrentCharacter(Hero hero)
        {
            currentHero = hero;
            // The panel is redrawn at once, so it does not keep showing the previous hero's
            // values.
            LoadCharStats();
        }

        public void UpdateHeroName(string newCharName)
        {
            // Only the label changes here, and the next LoadCharStats sets it back from the hero's
            // Name.
            SetText(txtName, newCharName);
        }

        /// <summary>
        /// Stats with their equipment bonuses; placed points show as "(+n)".
        /// </summary>
        public void LoadCharStats()
        {
            if (currentHero == null)
            {
                return;
            }
            // A hero without EditStats gets an empty one, so every placed value below reads as
            // zero.
            if (currentHero.EditStats == null)
            {
                currentHero.EditStats = new StdStats();
            }
            // The placed points are not part of these stats; GetStatText adds them for display.
            StdStats stats = currentHero.GetCurrentStats();
            StdStats edit = currentHero.EditStats;

            SetText(txtName, currentHero.Name);
            SetText(txtLevel, XRes.GetString("charLevel") + " " + currentHero.CharLevel);
            // "#,##0" gives group separators and no decimals, so 12345 shows as "12,345" under the
            // current culture's separators.
            SetText(txtXP, currentHero.CurrentXP.ToString("#,##0") + " / " + currentHero.NextLevelRequiredXP.ToString("#,##0"));
            SetText(txtStr, GetStatText(stats.Str, edit.Str));
            SetText(txtDex, GetStatText(stats.Dex, edit.Dex));
            SetText(txtInt, GetStatText(stats.Int, edit.Int));
            SetText(txtCon, GetStatText(stats.Con, edit.Con));
            SetText(txtHealth, currentHero.HPCurrent + " / " + currentHero.GetMaxHealthPoints());
            SetText(txtMagic, currentHero.MPCurrent + " / " + currentHero.GetMaxMagicPoints());
            // One decimal, so 12.36 shows as "12.4".
            SetText(txtDamage, currentHero.GetCurrentDamagePerSecond(true).ToString("0.0"));
            SetText(txtArmor, currentHero.GetCurrentArmor().ToString());

            // When no point is free, the label gets null and the four stat buttons are set
            // inactive.
            bool hasPoints = currentHero.AvailableStatsPoints > 0;
            SetTextAndActive(txtStatsPoints, hasPoints ? XRes.GetString("heroStatPoints") + ": " + currentHero.AvailableStatsPoints : null);
            SetActive(btnStr, hasPoints);
            SetActive(btnDex, hasPoints);
            SetActive(btnInt, hasPoints);
            SetActive(btnCon, hasPoints);
            // Confirm and Reset are offered only while the four placed values add up to more than
            // zero. For example, Str 1 and Con 2 give 3.
            bool hasPlaced = edit.Str + edit.Dex + edit.Int + edit.Con > 0;
            SetActive(btnConfirm, hasPlaced);
            SetActive(btnReset, hasPlaced);
        }

        private string GetStatText(int value, int placed)
        {
            // A value of 10 with 2 placed shows "12 (+2)", and with 0 placed it shows "10".
            return placed > 0 ? (value + placed) + " (+" + placed + ")" : value.ToString();
        }

        public void ButtonStrClicked()
        {
            PlacePoint(0);
        }

        public void ButtonDexClicked()
        {
            PlacePoint(1);
        }

        public void ButtonIntClicked()
        {
            PlacePoint(2);
        }

        public void ButtonConClicked()
        {
            PlacePoint(3);
        }

        /// <summary>
        /// stat 0 is Str, 1 is Dex, 2 is Int, and any other value is Con. One placed point is added
        /// and one free point is taken, so placed plus free stays the same until Confirm.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        private void PlacePoint(int stat)
        {
            try
            {
                if (currentHero != null && currentHero.AvailableStatsPoints > 0)
                {
                    StdStats edit = currentHero.EditStats;
                    if (stat == 0) edit.Str++;
                    else if (stat == 1) edit.Dex++;
                    else if (stat == 2) edit.Int++;
                    else edit.Con++;
                    currentHero.AvailableStatsPoints--;
                    LoadCharStats();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// The new stats may let the hero wear equipment he could not before, so the owner is told.
        /// </summary>
        public void ButtonConfirmClicked()
        {
            try
            {
                StdStats edit = currentHero.EditStats;
                // The free points were already taken when the points were placed, so here they are
                // only added to the user part of the stats. The fresh StdStats that follows means
                // a second Confirm adds nothing.
                currentHero.Stats.UserStr += edit.Str;
                currentHero.Stats.UserDex += edit.Dex;
                currentHero.Stats.UserInt += edit.Int;
                currentHero.Stats.UserCon += edit.Con;
                currentHero.EditStats = new StdStats();
                // The page is redrawn before the listeners are told.
                LoadCharStats();
                if (HeroEquipmentUpdated != null)
                {
                    HeroEquipmentUpdated();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void ButtonResetClicked()
        {
            currentHero.ResetEditStats();
            LoadCharStats();
        }
    }
}
