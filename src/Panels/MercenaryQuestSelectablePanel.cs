/*
 * One selectable row in the mercenary quest list, showing the quest title and a highlight when
 * selected. SetCurrentItem stores the quest and its index, a click sends both back through
 * OnItemButtonClicked, and IsSelected toggles the highlight.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Stats;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class MercenaryQuestSelectablePanel : BaseUI
    {
        [Header("UI Objects")]
        // Holder selected
        public Image imgHolderSelected = null;

        public Text txtQuestTitle = null;

        [HideInInspector]
        public MercenaryQuestInfo Item = null;
        [HideInInspector]
        public int ItemIdx = 0;

        private bool _isSelected = false;

        #region Events
        /// <summary>
        /// The highlight starts hidden until IsSelected is set.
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
        #endregion

        #region Item... 
        public delegate void OnItemButtonClickedDelegate(MercenaryQuestInfo item, int itemIdx);
        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        /// <summary>
        /// Expects a quest with Info set; an exception while reading the title is logged.
        /// UpdateSelected reapplies the current highlight state to a reused row.
        /// </summary>
        public void SetCurrentItem(MercenaryQuestInfo item, int itemIdx)
        {
            try
            {
                this.Item = item;
                this.ItemIdx = itemIdx;
                SetText(txtQuestTitle, item.Info.QuestTitle);
                // Update
                UpdateSelected();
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
        /// Only a changed value updates the highlight.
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
        #endregion
    }
}
