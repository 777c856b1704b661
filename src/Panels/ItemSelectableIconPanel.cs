/*
 * Draws one card slot in a grid: the card's icon plus a count, a spell level, or rarity and broken
 * markers depending on the card kind, and overlays for selected, grayed and empty-filler states.
 * SetCurrentItem fills the slot and reapplies all three overlays; the IsSelected, IsGrayed and
 * IsFiller properties update a single overlay when their value changes. A click raises
 * OnItemButtonClicked with the stored card and index, which lists such as ItemListPanel use to
 * move the selection.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class ItemSelectableIconPanel : BaseUI
    {
        [Header("UI Objects")]
        // Category (hidden)
        public Image imgItemCategory = null;
        public Image imgItemCategoryOn = null;

        // Icon
        public Image imgItemIcon = null;

        // Holders
        public Image imgHolderSelected = null;
        public Image imgHolderForeground = null;
        public Image imgGrayed = null; // Used for disabled
        public Image imgHolderEmpty = null;
        public Image imgRarity = null;
        public Image imgBroken = null;

        // Info panel
        public Transform panelInfo = null;
        public Text txtInfo = null;

        /// <summary>
        /// Set by SetCurrentItem and sent back unchanged on click; it may be any card kind.
        /// </summary>
        [HideInInspector]
        public GameCard Item = null;
        [HideInInspector]
        public int ItemIdx = 0;

        /// <summary>
        /// Backing fields read by the Update methods; each property setter calls its Update method
        /// only when the value actually changes.
        /// </summary>
        private bool _isSelected = false;
        private bool _isGrayed = false;
        private bool _isFiller = false;

        #region Events
        /// <summary>
        /// Hides the selected, grayed, empty and rarity overlays before any card is shown.
        /// </summary>
        void Awake()
        {
            InitGUI();
        }

        private void InitGUI()
        {
            try
            {
                SetActive(imgHolderSelected, false);
                SetActive(imgGrayed, false);
                SetActive(imgHolderEmpty, false);
                SetActive(imgRarity, false);

                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }


        private void UpdateSelected()
        {
            SetActive(imgHolderSelected, IsSelected);
        }


        /// <summary>
        /// For spells the level panel is hidden while grayed. Because SetCurrentItem turns that
        /// panel on before calling this, running this afterwards is what keeps a grayed spell's
        /// level hidden.
        /// </summary>
        private void UpdateGrayed()
        {
            SetActive(imgGrayed, IsGrayed);

            // hide info if grayed
            if (Item != null && Item is GameCardSpell)
            {
                SetActive(panelInfo, !IsGrayed);
            }
        }


        private void UpdateFiller()
        {
            SetActive(imgHolderEmpty, IsFiller);
        }
        #endregion

        #region Item... 
        public delegate void OnItemButtonClickedDelegate(GameCard item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        /// <summary>
        /// Resets the info, broken and rarity markers first so nothing from the previous card stays
        /// visible, then checks the card kind with is in the order spell, equipment, consumable and
        /// uses the first that matches. A null card clears and hides the icon.
        /// </summary>
        public void SetCurrentItem(GameCard item, int itemIdx)
        {
            try
            {
                this.Item = item;
                this.ItemIdx = itemIdx;
                // Reset
                SetActive(this.panelInfo, false);
                SetActive(this.imgBroken, false);
                SetActive(this.imgRarity, false);

                if (item != null)
                {
                    if (item is GameCardSpell)
                    {
                        var itemSpell = (item as GameCardSpell);
                        this.txtInfo.text = itemSpell.SpellLevel.ToString();
                        SetActive(this.panelInfo, true);

                        SetActive(this.imgItemCategory, false);
                        SetActive(this.imgItemCategoryOn, false);

                        this.imgItemIcon.sprite = LevelPrefabs.GetSpellIcon(itemSpell);
                    }
                    else if (item is GameCardEquipment) 
                    {
                        var itemEquip = (item as GameCardEquipment);
                        // The broken marker appears only at exactly zero durability.
                        SetActive(this.imgBroken, (itemEquip.Durability == 0));
                        SetActive(this.imgRarity, true);

                        // Any rarity other than B to F keeps the A sprite; for example C_Rare
                        // loads Icons/Rarity/rarity-C from Resources.
                        string imgName = "rarity-A";
                        if (itemEquip.Rarity == XQConsts.EquipRarities.B_Uncommon)
                        {
                            imgName = "rarity-B";
                        }
                        else if (itemEquip.Rarity == XQConsts.EquipRarities.C_Rare)
                        {
                            imgName = "rarity-C";
                        }
                        else if (itemEquip.Rarity == XQConsts.EquipRarities.D_Heroic)
                        {
                            imgName = "rarity-D";
                        }
                        else if (itemEquip.Rarity == XQConsts.EquipRarities.E_Legendary)
                        {
                            imgName = "rarity-E";
                        }
                        else if (itemEquip.Rarity == XQConsts.EquipRarities.F_Unique)
                        {
                            imgName = "rarity-F";
                        }
                        this.imgRarity.sprite = UnityEngine.Resources.Load<Sprite>("Icons/Rarity/" + imgName);
                        this.imgItemIcon.sprite = LevelPrefabs.GetEquipmentIcon(itemEquip);
                    }
                    else if (item is GameCardItem) // Show info icons, etc...
                    {
                        var consumable = (item as GameCardItem);
                        // Shows the count that grouping wrote into ItemsCountUI, so a grouped
                        // entry of three cards shows 3.
                        this.txtInfo.text = consumable.ItemsCountUI.ToString();
                        SetActive(this.panelInfo, true);

                        SetActive(this.imgItemCategory, false);
                        SetActive(this.imgItemCategoryOn, false);

                        this.imgItemIcon.sprite = LevelPrefabs.GetItemIcon(consumable);
                    }
                    this.imgItemIcon.gameObject.SetActive(true);
                }
                else
                {
                    this.imgItemIcon.sprite = null;
                    this.imgItemIcon.gameObject.SetActive(false);
                }
                // Update
                UpdateSelected();
                UpdateGrayed();
                UpdateFiller();
                UIHelper.InitComponentSfx(this.gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }


        /// <summary>
        /// On click
        /// </summary>
        public void OnButtonClick()
        {
            if (OnItemButtonClicked != null)
            {
                OnItemButtonClicked(this.Item, this.ItemIdx);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting the same value again does nothing, so it can be set freely in loops such as
        /// UnselectAll.
        /// </summary>
        [HideInInspector]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    UpdateSelected();
                }
            }
        }

        [HideInInspector]
        public bool IsGrayed
        {
            get
            {
                return _isGrayed;
            }
            set
            {
                if (_isGrayed != value)
                {
                    _isGrayed = value;
                    UpdateGrayed();
                }
            }
        }

        [HideInInspector]
        public bool IsFiller
        {
            get
            {
                return _isFiller;
            }
            set
            {
                if (_isFiller != value)
                {
                    _isFiller = value;
                    UpdateFiller();
                }
            }
        }
        #endregion
    }
}
