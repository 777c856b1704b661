/*
 * Shows one gem affix of a piece of equipment for enchanting or extracting, with its level, group,
 * effect and costs, and reports presses of the single action button to subscribers. The mode must
 * be set with SetCurrentMode before SetCurrentItem. The mode in force when the item is set decides
 * the costs, the button label and whether conflicts are checked, and changing the mode later does
 * not redraw the panel. The equipment, affix and index stored by SetCurrentItem are passed
 * unchanged to subscribers when the button is clicked.
 */
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
    public class GemDetailsPanel : BaseUI {
        /// <summary>
        /// Read only inside SetCurrentItem, so it affects the display only from the next
        /// SetCurrentItem call.
        /// </summary>
        public GemDetailsModes Mode;
        [HideInInspector]
        public GameCardEquipment Equipment;
        [HideInInspector]
        public EquipmentAffix Affix;
        [HideInInspector]
        public int AffixIdx;

        public Text txtLevel;
        public Text txtEffect;
        public Text txtGoldCost;
        public Image imgGoldIcon;
        public Text txtArcaneCost;
        public Image imgArcaneIcon;
        public Text txtInfoNoSelection;

        public GameObject pnlDetails;
        public GameObject pnlNothingSelected;

        public Button btnSingle;
        public Text txtInfuseWarning;

        public delegate void ButtonSingleClickedDelegate(GameCardEquipment equipment, EquipmentAffix affix, int affixIdx);
        /// <summary>
        /// Raised by BtnSingleClicked with the values last given to SetCurrentItem.
        /// </summary>
        public event ButtonSingleClickedDelegate ButtonSingleClicked;

        public enum GemDetailsModes {
            Enchant,
            Extract
        }

        public void SetCurrentMode(GemDetailsModes mode) {
            this.Mode = mode;
        }

        /// <summary>
        /// Stores the selection, then shows either the details panel or the nothing-selected
        /// prompt; a null equipment or affix shows the prompt.
        /// </summary>
        public void SetCurrentItem(GameCardEquipment equip, EquipmentAffix affix, int affixIdx) {
            try {
                this.Equipment = equip;
                this.Affix = affix;
                this.AffixIdx = affixIdx;
                
                if (equip != null && affix != null) {
                    SetActive(pnlDetails, true);
                    SetActive(pnlNothingSelected, false); 

                    // An empty group leaves the group name out of the title and skips the category
                    // conflict check below.
                    string group = GameCardEquipmentHelper.GetAffixGroup(affix.Type);
                    string affGroup = string.Empty;
                    if (string.IsNullOrEmpty(group) == false) {
                        affGroup = XCardsRes.GetString("affixGroup_" + group);
                    }

                    // For example, affix level 3 in a group with a localized name builds
                    // "<gemsLevel text> 3 - <group name>", and without a group only "<gemsLevel
                    // text> 3".
                    string title = XRes.GetString("gemsLevel") + " " + affix.Level;
                    if (string.IsNullOrEmpty(affGroup) == false) {
                        title += " - " + affGroup;
                    }

                    SetText(txtLevel, title);
                    SetText(txtEffect, affix.GetDescription(false));

                    // Both cost helpers assign goldCost through the out parameter, so it needs no
                    // initial value.
                    int goldCost;
                    int arcaneCost = 0;
                    if (Mode == GemDetailsModes.Enchant) { // infuse
                        LevelHelper.GetEnchantSocketsCosts(affix, out goldCost, out arcaneCost);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("enchantButton"));
                    }
                    else {
                        LevelHelper.GetExtractSocketsCosts(affix, out goldCost, out arcaneCost);
                        UIHelper.SetButtonText(btnSingle, XRes.GetString("extractButton"));
                    }

                    // A cost of zero or less hides both the icon and the amount; otherwise "#,##0"
                    // adds group separators, so 12500 shows as 12,500 in an English culture.
                    if (goldCost > 0) {
                        SetActive(imgGoldIcon, true);
                        SetActive(txtGoldCost, true);
                        SetText(txtGoldCost, goldCost.ToString("#,##0"));
                    }
                    else {
                        SetActive(imgGoldIcon, false);
                        SetActive(txtGoldCost, false);
                    }

                    if (arcaneCost > 0) {
                        SetActive(imgArcaneIcon, true);
                        SetActive(txtArcaneCost, true);
                        SetText(txtArcaneCost, arcaneCost.ToString("#,##0"));
                    }
                    else {
                        SetActive(imgArcaneIcon, false);
                        SetActive(txtArcaneCost, false);
                    }

                    // The button and warning are reset on every call so that a conflict shown for
                    // an earlier affix does not carry over.
                    SetActive(btnSingle, true);
                    SetActive(txtInfuseWarning, false);

                    if (Mode == GemDetailsModes.Enchant) {
                        // search conflicts
                        bool hasCategoryConflict = false;
                        bool hasSameAffixConflict = false;
                        // Only Suffixes are scanned, and the loop stops at the first match of
                        // either kind. If a suffix in the same group comes before one of the same
                        // type, the category warning is shown rather than the same-affix warning.
                        foreach (EquipmentAffix a in equip.Suffixes) {
                            if (a.Type == affix.Type) {
                                hasSameAffixConflict = true;
                                break;
                            }
                            else if (string.IsNullOrEmpty(group) == false) {
                                string curGroup = GameCardEquipmentHelper.GetAffixGroup(a.Type);
                                if (curGroup == group) {
                                    hasCategoryConflict = true;
                                    break;
                                }
                            }
                        }

                        // Either conflict hides the action button, so the click event cannot be
                        // raised for this selection until another item is set.
                        if (hasSameAffixConflict) {
                            SetActive(btnSingle, false);
                            SetTextAndActive(txtInfuseWarning, XRes.GetString("gemsSameAffix"));
                        }
                        else if (hasCategoryConflict) {
                            SetActive(btnSingle, false);
                            SetTextAndActive(txtInfuseWarning, UIHelper.FormatString(XRes.GetString("gemsSameCategory"), affGroup));
                        }                        
                    }
                }
                else {
                     SetActive(pnlDetails, false);
                    SetActive(pnlNothingSelected, true);

                    if (Mode == GemDetailsModes.Enchant) {
                        SetTextAndActive(txtInfoNoSelection, XRes.GetString("enchantSelect"));
                    }
                    else {
                        SetTextAndActive(txtInfoNoSelection, XRes.GetString("extractSelect"));
                    }
                }
            }
            catch (Exception e) {
                // An exception is only logged, so the panel may stay partly updated.
                LogHelper.LogException(e);
            }
        }

        /// <summary>
        /// Handler for the button; does nothing when no one has subscribed.
        /// </summary>
        public void BtnSingleClicked() {
            if (ButtonSingleClicked != null) {
                ButtonSingleClicked(this.Equipment, this.Affix, this.AffixIdx);
            }
        }

    }
}
