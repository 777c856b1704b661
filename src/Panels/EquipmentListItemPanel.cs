/*
 * Shows one equipment entry in a list grid, with its name, price, primary attributes, rarity
 * frame, icon and unidentified marker. A selection overlay and a grayed overlay are driven by two
 * properties whose setters only refresh the overlay when the value changes. SetCurrentItem fills
 * the entry for a given list type and resyncs both overlays. A click is forwarded through
 * OnItemButtonClicked with the stored item and index.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;

namespace Zenvodor.XQuestARPG1.Panels {
    // ========================================================================
    public class EquipmentListItemPanel : BaseUI {
        public Image imgRarity;
        public Image imgItemIcon;
        public Image imgItemIconHolder;
        public Image imgSelected;
        public Text txtItemName;
        public Text txtGoldCost;
        public Image imgGoldIcon;
        public Image imgGrayed;
        public Image imgUnidentified;

        public Text txtPrimaryAttributes;

        /// <summary>
        /// Item, ItemIdx and ListType are filled by SetCurrentItem; ItemIdx is the position the
        /// owning list gave this entry and is passed back on click.
        /// </summary>
        [HideInInspector]
        public GameCardEquipment Item;
        [HideInInspector]
        public int ItemIdx;
        [HideInInspector]
        public EquipmentListPanel.ItemsListTypes ListType;

        /// <summary>
        /// Assigning the same value again does nothing. Only an actual change toggles imgSelected.
        /// </summary>
        private bool _isSelected;
        [HideInInspector]
        public bool IsSelected {
            get { return _isSelected; }
            set {
                if (_isSelected != value) {
                    _isSelected = value;
                    UpdateSelected();
                }
            }
        }
        /// <summary>
        /// Same change-only rule as IsSelected, but it toggles the imgGrayed overlay.
        /// </summary>
        private bool _isGrayed;
        [HideInInspector]
        public bool IsGrayed {
            get { return _isGrayed; }
            set {
                if (_isGrayed != value) {
                    _isGrayed = value;
                    UpdateGrayed();
                }
            }
        }

        public delegate void OnItemButtonClickedDelegate(GameCardEquipment item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        // ========================================================================
        void Awake() {
            // Runs when the object first wakes, hiding both overlays before any item is assigned.
            InitGUI();
        }

        // ========================================================================
        private void InitGUI() {
            try {
                // Both overlays start hidden, which matches the default false values of the two
                // backing flags.
                SetActive(imgSelected, false);
                SetActive(imgGrayed, false);

                UIHelper.InitComponentSfx(gameObject);
            }
            catch (Exception e) {
                LogHelper.LogException(e);
            }
        }

        // ========================================================================
        private void UpdateSelected() {
            SetActive(imgSelected, _isSelected);
        }

        // ========================================================================
        private void UpdateGrayed() {
            SetActive(imgGrayed, _isGrayed);
        }

        // ========================================================================
        public void SetCurrentItem(GameCardEquipment equip, int itemIdx, EquipmentListPanel.ItemsListTypes listType) {
            // Unlike the details panel, this does not accept a null item: equip is dereferenced
            // right away, and any exception is logged and swallowed.
            try { 
                this.Item = equip;
                this.ItemIdx = itemIdx;
                this.ListType = listType;
                
                SetText(txtItemName, equip.Name);
                SetActive(txtGoldCost, true);
                SetActive(imgGoldIcon, true);
                // Sell and buy-back lists show SellCost and repair lists show RepairCost, even for
                // unidentified items. In other lists an unidentified item hides its price instead
                // of showing a value.
                if (listType == EquipmentListPanel.ItemsListTypes.MarketSell || listType == EquipmentListPanel.ItemsListTypes.MarketBuyBack) {
                    SetText(txtGoldCost, equip.SellCost.ToString("#,##0"));
                }
                else if (listType == EquipmentListPanel.ItemsListTypes.MarketRepair) {
                    SetText(txtGoldCost, equip.RepairCost.ToString("#,##0"));
                }
                else if (equip.IsUnidentified) {
                    SetActive(txtGoldCost, false);
                    SetActive(imgGoldIcon, false);
                }
                else {
                    SetText(txtGoldCost, equip.GoldCost.ToString("#,##0"));
                }

                string primAttrs = CardsHelper.GetEquipPrimaryAttributeDesc(equip);
                SetText(txtPrimaryAttributes, primAttrs);

                // Any rarity not matched below falls back to the "rarity-A" frame sprite.
                string rarityColorName = "rarity-A";
                if (equip.Rarity == XQConsts.EquipRarities.B_Uncommon) {
                    rarityColorName = "rarity-B";
                } else if (equip.Rarity == XQConsts.EquipRarities.C_Rare) {
                    rarityColorName = "rarity-C";
                } else if (equip.Rarity == XQConsts.EquipRarities.D_Heroic) {
                    rarityColorName = "rarity-D";
                } else if (equip.Rarity == XQConsts.EquipRarities.E_Legendary) {
                    rarityColorName = "rarity-E";
                } else if (equip.Rarity == XQConsts.EquipRarities.F_Unique) {
                    rarityColorName = "rarity-F";
                }
                imgRarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + rarityColorName);

                imgItemIcon.sprite = LevelPrefabs.GetEquipmentIcon(equip);

                SetActive(imgUnidentified, equip.IsUnidentified);

                // These are called directly because the property setters skip unchanged values, so
                // the overlays are brought in line with the current flags here.
                UpdateSelected();
                UpdateGrayed();
                // Also called once from InitGUI in Awake, so it can run twice for the same object.
                UIHelper.InitComponentSfx(gameObject);
            }
            catch (Exception e) {
                LogHelper.LogException(e);
            }
        }

        // ========================================================================
        public void OnButtonClick() {
            // Raised with the stored Item and ItemIdx. The owning list subscribes to it to update
            // the selection.
            if (OnItemButtonClicked != null) {
                OnItemButtonClicked(Item, ItemIdx);
            }
        }

    }

}
