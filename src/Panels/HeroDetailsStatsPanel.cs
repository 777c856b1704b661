/*
 * Wraps a CharStatsPanel for a hero's detail view. It forwards the chosen hero, name changes and
 * refresh requests to that inner panel. It also re-raises the inner panel's equipment-updated
 * notification as its own event, so outside listeners need not know about the inner panel.
 * statsPanel must be assigned before Awake runs, because Awake subscribes to it.
 */
using System;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;


namespace Zenvodor.XQuestARPG1.Panels {
 public partial class HeroDetailsStatsPanel : BaseUI
 {
     #region Delegates
     public delegate void HeroEquipmentUpdatedDelegate();
     #endregion

     #region Events
     public event HeroEquipmentUpdatedDelegate HeroEquipmentUpdated;
     #endregion
     
     #region Public Class Variables
     
     public CharStatsPanel statsPanel;
     #endregion

     #region Private Class Variables
     private Hero currentHero = null;
     #endregion

     #region MonoBehaviour 
     private void Awake()
     {
         statsPanel.HeroEquipmentUpdated += StatsPanel_HeroEquipmentUpdated;
     }

     private void StatsPanel_HeroEquipmentUpdated()
     {
         // The null check skips raising the event when nobody has subscribed, which would
         // otherwise throw.
         if (HeroEquipmentUpdated != null)
             HeroEquipmentUpdated();
     }
     #endregion

     #region Exposed Methods

     public void SetCurrentHero(Hero hero) {
      try {

       currentHero = hero;

       this.statsPanel.SetCurrentCharacter(hero);
      } catch (Exception ex) {
       LogHelper.LogException (ex);
      }

     }

     public void UpdateHeroName(string newCharName) {
         this.statsPanel.UpdateHeroName(newCharName);
     }
     #endregion

     #region Methods
     public void RefreshData() {
       try {

        // Reloads stats for whichever character the inner panel last received through
        // SetCurrentHero; any error is logged and not passed back to the caller.
        this.statsPanel.LoadCharStats ();

       } catch (Exception ex) {
        LogHelper.LogException (ex);
       }
     }
     #endregion


 }
}
