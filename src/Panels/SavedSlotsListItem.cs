/*
 * One row in the saved-slot list, showing a slot's hero name, level and save time. It tracks
 * whether it is selected and forwards clicks. The list creates the row, calls SetCurrentItem with
 * the slot and its index, and listens to OnItemButtonClicked. IsSelected is then set from outside
 * and drives the highlight image.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class SavedSlotsListItem : BaseUI
    {
        public Text txtHeroName;
        public Text txtHeroLevel;
        public Text txtSaveTime;
        public Text txtDifficulty;

        public Image imgHolderSelected;

        [HideInInspector]
        public SaveSlotInfo Item;
        [HideInInspector]
        public int ItemIdx;

        public delegate void OnItemButtonClickedDelegate(SaveSlotInfo item, int itemIdx);

        public event OnItemButtonClickedDelegate OnItemButtonClicked;

        private bool _isSelected;

        [HideInInspector]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // Setting the same value again does nothing, so the highlight is only updated when
                // the value actually changes.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    UpdateSelected();
                }
            }
        }

        private void Awake()
        {
			InitGUI();
		}

        private void InitGUI()
        {
            try
            {
                // A new row starts with its highlight hidden, which matches the false default of
                // _isSelected.
                SetActive(imgHolderSelected, false);
                UIHelper.InitComponentSfx(gameObject);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void UpdateSelected()
        {
            SetActive(imgHolderSelected, _isSelected);
        }

        public void SetCurrentItem(SaveSlotInfo item, int itemIdx)
        {
            try
            {
                Item = item;
                ItemIdx = itemIdx;

                // A null slot, or a slot without a hero, leaves the texts unchanged, but the slot
                // and index are still stored.
                if (item != null && item.Hero != null)
                {
                    txtHeroName.text = item.Hero.Name;
                    // The level text joins the localized label and the number with a space between
                    // them.
                    txtHeroLevel.text = XRes.GetString("charLevel") + " " + item.Hero.CharLevel;
                    txtSaveTime.text = GetSaveTimeString(item.SaveTime);
                    SetActive(txtDifficulty, false);
                }

                // This runs even when nothing changed, because the IsSelected setter skips equal
                // values.
                UpdateSelected();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }   
        }

        private string GetSaveTimeString(DateTime saveTime)
        {
            return XQHelper.DateToShortDateString(saveTime) + " " + XQHelper.DateToShortTimeString(saveTime);
        }

        public void OnButtonClick()
        {
            if (OnItemButtonClicked != null)
                OnItemButtonClicked(Item, ItemIdx);
        }
    }
}
