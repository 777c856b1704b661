/*
 * Shows the cost of identifying one equipment card. SetCurrentItem displays gold and arcane costs
 * from LevelHelper and labels the single action button, and it hides the panel for a null or
 * already identified card. The button handler passes the stored card and index to
 * ButtonSingleClicked subscribers.
 */
using System;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
 public partial class IdentifyDetailsPanel : BaseUI
 {
     #region Delegates
     #endregion

     #region Events
     public delegate void ButtonSingleClickedDelegate(GameCardEquipment item, int itemIdx);
     public event ButtonSingleClickedDelegate ButtonSingleClicked;
     #endregion
  
     #region Public Class Variables
     [HideInInspector]
     public GameCardEquipment Item;
     [HideInInspector]
     public int ItemIdx;

     // labels
     public Text txtGoldCost;
     public Image imgGoldIcon;
     public Text txtArcaneCost;
     public Image imgArcaneIcon;

     // boxes
     public Button btnSingle;
     #endregion

     #region Private Class Variables
     #endregion

     #region MonoBehaviour Methods

     #endregion

     #region Methods
     public void SetCurrentItem(GameCardEquipment item, int itemIdx)
  {
      try
      {
          Item = item;
          ItemIdx = itemIdx;

          // A card that is not unidentified is treated the same as no card, so the panel is
          // visible only while there is something to identify.
          if (item != null && item.IsUnidentified) {
           this.gameObject.SetActive (true);


           // ### COSTS AND BENEFITS ###
           int goldCost, arcaneCost = 0;
           
           // Both costs come back through out parameters, which overwrite their initial values.
           // Each cost is shown with digit grouping, e.g. 1500 as 1,500 in a culture that groups
           // with commas.
           LevelHelper.GetIdentifyItemCosts (item, out goldCost, out arcaneCost);

           this.SetText (txtGoldCost, goldCost.ToString ("#,##0"));
           this.SetText (txtArcaneCost, arcaneCost.ToString ("#,##0"));
                  

           // ### BUTTONS ###
           UIHelper.SetButtonText (this.btnSingle, XRes.GetString ("identifyButton"));

          } else {
           this.gameObject.SetActive (false);
          }
      } catch (Exception ex) {
       LogHelper.LogException (ex);
      }
  }
        public void BtnSingleClicked() {
    if (this.ButtonSingleClicked != null) {
     this.ButtonSingleClicked (this.Item, this.ItemIdx);
    }
   } // EoF BtnSingleClicked

     #endregion
 }
}
