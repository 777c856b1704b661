/*
 * Builds a scrollable set of quest rows and keeps one highlighted. SetItems replaces every child
 * of GridItems with one ItemPrefab instance per quest, in list order, and subscribes to each row's
 * click. Row clicks, SelectItemAtIndex and SelectFirstItem all go through
 * ItemIcon_OnItemButtonClicked. That method clears every highlight, marks the chosen row and
 * raises OnItemSelected. An index means the same position in items and itemsPanels.
 */
using System;
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Panels {
	public class QuestListPanel : BaseUI {
		public GameObject GridItems;
		public GameObject ItemPrefab;

		private List<QuestInfo> items;
		private List<QuestListItemPanel> itemsPanels;

		public delegate void OnItemSelectedDelegate(QuestInfo item, int itemIdx);

		public event OnItemSelectedDelegate OnItemSelected;

		public bool SelectItemAtIndex(int selectedItemIdx) { 
			// Only the upper bound is checked. With 3 items, index 2 selects the third row and
			// index 3 returns false.
			if(items != null && items.Count > selectedItemIdx) {
				this.ItemIcon_OnItemButtonClicked(items[selectedItemIdx], selectedItemIdx);
				return true;
			} else {
				return false;
			}
		}

		public bool SelectFirstItem() { 
			if(items != null && items.Count > 0) {
				this.ItemIcon_OnItemButtonClicked(items[0], 0);
				return true;
			} else {
				// An empty or unset list still notifies listeners, as (null, -1), that nothing is
				// selected.
				if(OnItemSelected != null)
					OnItemSelected(null, -1);
				
				return false;
			}
		}

		public void SetItems(List<QuestInfo> origItems) {
			try {
				items = origItems;

				UIHelper.DestroyChildren(GridItems.transform);
				this.itemsPanels = new List<QuestListItemPanel>();

				// idx matches the row's position in itemsPanels, which lets the click handler
				// index itemsPanels directly with the value a row reports.
				int idx = 0;

				foreach(var item in items) {
					QuestListItemPanel itemPanel = GameObject.Instantiate(ItemPrefab).GetComponent<QuestListItemPanel>();
					itemPanel.SetCurrentItem(item, idx);
					itemPanel.transform.SetParent(this.GridItems.transform);
					// Resets the scale after reparenting so the row keeps its prefab size under
					// the grid.
					itemPanel.transform.localScale = new Vector3(1, 1, 1);

					itemPanel.OnItemButtonClicked += this.ItemIcon_OnItemButtonClicked;

					this.itemsPanels.Add(itemPanel);

					idx++;
				}
				
				
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		public void UnselectAll() {
			for(int i=0;i<this.itemsPanels.Count;i++) {
				this.itemsPanels[i].IsSelected = false;
			}
		}

		public int GetSelectedIndex() {
			if(this.itemsPanels != null) {
				for(int i=0;i<this.itemsPanels.Count;i++) {
					if(this.itemsPanels[i].IsSelected)
						return i;
				}
			}
			
			// -1 means no rows have been built yet or none is highlighted.
			return -1;
		}

		private void ItemIcon_OnItemButtonClicked(QuestInfo item, int itemIdx) {
			try {
				// Clearing all rows first means at most one row is highlighted after any selection
				// made here.
				UnselectAll();

				this.itemsPanels[itemIdx].IsSelected = true;

				if(OnItemSelected != null)
					OnItemSelected(item, itemIdx);
			} catch(Exception exc) {
				Debug.Log("Error: " + exc);
			}
		}

	}
}
