/*
 * One button for a spell category. SetCurrentCategory stores the category and writes its display
 * name into both the normal and the selected label. IsSelected switches which of two button
 * objects is visible. A click raises OnItemButtonClicked with this toggle and its category, so the
 * owner decides which toggle to mark selected.
 */
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
	public class SpellCategoryToggle : BaseUI {
		public delegate void OnItemButtonClickedDelegate(SpellCategoryToggle toggle, XQConsts.SpellCategories category);
		public event OnItemButtonClickedDelegate OnItemButtonClicked;

		public GameObject btn, btnSelected;
		public Text txt, txtSelected;

		[HideInInspector]
		public XQConsts.SpellCategories Category;

		private void Awake() {
			InitGUI();
		}

		private void InitGUI() {
			try {
				// Since _isSelected starts false, Awake shows btn and hides btnSelected.
				UpdateSelected();

				UIHelper.InitComponentSfx(gameObject);
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		private void UpdateSelected() {
			// Exactly one of btn and btnSelected is active, so the look swaps whole objects
			// instead of restyling one.
			SetActive(this.btn, !this._isSelected);
			SetActive(this.btnSelected, this._isSelected);
		}

		public void SetCurrentCategory(XQConsts.SpellCategories category) {
			try {
				this.Category = category;

				string categoryName = CardsHelper.GetSpellCategoryName(category);

				SetText(this.txt, categoryName);
				// Both labels get the same name, so switching state never changes the visible
				// text.
				SetText(this.txtSelected, categoryName);
				
				UpdateSelected();

				UIHelper.InitComponentSfx(gameObject);
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		public void OnButtonClick() {
			if(OnItemButtonClicked != null)
				OnItemButtonClicked(this, this.Category);
		}

		private bool _isSelected;
		[HideInInspector]
		public bool IsSelected { 
			get { return _isSelected; }
			set { 
				// Assigning the current value skips the redraw.
				if(_isSelected != value) {
					_isSelected = value;
					UpdateSelected();
				}
			}
		}

	}
}
