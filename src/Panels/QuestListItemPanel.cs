/*
 * Shows one quest as a row in a list. SetCurrentItem stores the quest and its row index and fills
 * the title, act and primary/side labels. OnButtonClick sends that stored pair through
 * OnItemButtonClicked so the list that owns the row can react. A highlight image follows
 * IsSelected; Awake hides it because the flag starts false.
 */
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels {
	public class QuestListItemPanel : BaseUI {
		public delegate void OnItemButtonClickedDelegate(QuestInfo item, int itemIdx);

		public event OnItemButtonClickedDelegate OnItemButtonClicked;

		public Text txtQuestTitle, txtQuestType, txtAct;
		public Image imgSelected;

		[HideInInspector]
		public QuestInfo Item;
		[HideInInspector]
		public int ItemIdx;

		private void Awake() {
			InitGUI();
		}

		private void InitGUI() {
			try {
				SetActive(this.imgSelected, false);

				UIHelper.InitComponentSfx(gameObject);
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		private void UpdateSelected() {
			SetActive(this.imgSelected, this._isSelected);
		}

		/// <summary>
		/// Any exception is logged and swallowed. A null quest fails at quest.QuestTitle after Item
		/// and ItemIdx are already set, so the labels keep their old text.
		/// </summary>
		public void SetCurrentItem(QuestInfo quest, int itemIdx) {
			try {
				this.Item = quest;
				this.ItemIdx = itemIdx;

				SetText(this.txtQuestTitle, quest.QuestTitle);
				SetText(this.txtAct, XRes.GetString("questACT") + " " + quest.ActNumber);
				SetText(this.txtQuestType, quest.QuestType == XQConsts.QuestTypes.Primary ? 
					XRes.GetString("questPrimary") : XRes.GetString("questSide"));

				// Reapplies the current flag so a row reused for another quest keeps its highlight
				// in step with IsSelected.
				UpdateSelected();

				UIHelper.InitComponentSfx(gameObject);
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		public void OnButtonClick() {
			// With no handler attached, a click does nothing.
			if(OnItemButtonClicked != null)
				OnItemButtonClicked(this.Item, this.ItemIdx);
		}

		private bool _isSelected;
		[HideInInspector]
		public bool IsSelected { 
			get { return _isSelected; }
			set { 
				// Only a real change redraws the highlight; assigning the same value is a no-op.
				if(_isSelected != value) {
					_isSelected = value;
					UpdateSelected();
				}
			}
		}
	}
}
