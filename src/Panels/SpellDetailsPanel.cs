/*
 * Shows one spell's details for the current hero and lets the player learn it, or its next level,
 * and change its button binding. SetCurrentHero must come before SetCurrentItem with a non-null
 * spell, because the learn check reads the hero's level, spell points and spells; a null spell
 * hides the panel. After filling the text, IsLearnEnabled decides whether the learn button shows
 * and which requirement message appears. Picking a binding number swaps it with the active hero
 * spell that held it and mirrors both numbers into the tree panel's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	public class SpellDetailsPanel : BaseUI {
		private Hero currentHero;

		public delegate void ButtonLearnClickedDelegate(GameCardSpell item);
		public event ButtonLearnClickedDelegate ButtonLearnClicked;

		/// <summary>
		/// The tree panel's spell list. Binding changes are copied here so that list shows the same
		/// numbers as the hero's spells.
		/// </summary>
		private List<GameCardSpell> treePanelSpells;
		public GameCardSpell Item;

		public Text txtHeaderTitle, txtItemName, txtLevel;
		public Image imgItemIcon;

		public Text txtManaCost, txtCooldown, txtPassiveLabel, txtToggleLabel; 

		public GameObject SpellLabelDescNext;
		public Text txtSpellDescCurr, txtSpellDescNext;
		public Transform spellRequirementsPanel;
		public Text txtSpellRequirements, txtSpellMaxLevel, txtSpellRequirePrevSpell;

		public Text txtButtonLearn;
		public Button btnLearn, btnBinding;

		public GameObject GridBindings; 
		public GameObject ButtonBindingsPrefab;

		public void SetCurrentHero(Hero hero) {
			this.currentHero = hero;
		}

		public void SetCurrentItem(List<GameCardSpell> treePanelSpells, GameCardSpell spell) {
			try {
				this.treePanelSpells = treePanelSpells;
				this.Item = spell;

				if(spell != null) {
					// This is null when the spell has no higher level; an equipped spell in that
					// case counts as maxed.
					GameCardSpell spellNextLevel = CardsHelper.GetSpellNextLevel(spell);

					transform.gameObject.SetActive(true);

					SetText(this.txtHeaderTitle, XRes.GetString("spellDetailsTitle"));
					SetText(this.txtItemName, spell.Name);
					SetText(this.txtLevel, XRes.GetString("spellLevel") + " " + spell.SpellLevel);

					// All stat labels are hidden first. A passive spell then shows only its label,
					// a toggle shows mana cost plus its label, and any other spell shows mana cost
					// and cooldown.
					SetActive(this.txtManaCost, false);
					SetActive(this.txtPassiveLabel, false);
					SetActive(this.txtToggleLabel, false);
					SetActive(this.txtCooldown, false);

					if(spell.IsPassive) {
						SetActive(this.txtPassiveLabel, true);
					} else if(spell.IsToggle) {
						SetTextAndActive(this.txtManaCost, CardsHelper.GetStatsText(XRes.GetString("spellMagicCost") + ":", spell.MagicCost.ToString(), true));
						SetActive(this.txtToggleLabel, true);
					} else {
						SetTextAndActive(this.txtManaCost, CardsHelper.GetStatsText(XRes.GetString("spellMagicCost") + ":", spell.MagicCost.ToString(), true));
						SetTextAndActive(this.txtCooldown, CardsHelper.GetStatsText(XRes.GetString("spellCooldown") + ":", spell.CooldownTime.ToString() + "s", true));
					}

					if(imgItemIcon != null)
						imgItemIcon.sprite = LevelPrefabs.GetSpellIcon(spell);

					SetText(this.txtSpellDescCurr, spell.Description);

					if(spell.IsEquipped && spellNextLevel != null) {
						SetActive(SpellLabelDescNext, true);
						SetActive(this.txtSpellDescNext, true);
						SetText(this.txtSpellDescNext, spellNextLevel.NextLevelDescription);
					} else { 
						SetActive(SpellLabelDescNext, false);
						SetActive(this.txtSpellDescNext, false);
					}

					// An equipped spell describes its next level: at level 2 with a level 3
					// needing hero level 10, the texts read required level 10 and learn level 3.
					// At max level neither text is rewritten, and the max-level message shows
					// instead.
					if(spell.IsEquipped) {
						if(spellNextLevel != null) {
							SetText(this.txtSpellRequirements, XRes.GetString("spellRequiredLevel") + " " + spellNextLevel.MinHeroLevel);
							SetText(this.txtButtonLearn, XRes.GetString("spellLearnLevel") + " " + spellNextLevel.SpellLevel);
						}
					} else {
						SetText(this.txtSpellRequirements, XRes.GetString("spellRequiredLevel") + " " + spell.MinHeroLevel);
						SetText(this.txtButtonLearn, XRes.GetString("spellLearnLevel") + " " + spell.SpellLevel);
					}

					SetActive(this.GridBindings, false);

					if(spell.IsEquipped && !spell.IsPassive) {
						SetActive(this.btnBinding, true);
						this.UpdateBinding();
					
					} else {
						SetActive(this.btnBinding, false);
					}

					bool isRequirementOk, isMaxReached, isPrevSpellRequired;
					bool isBtnLearnEnabled = IsLearnEnabled(out isRequirementOk, out isMaxReached, out isPrevSpellRequired);

					SetActive(this.btnLearn, isBtnLearnEnabled);

					// Only one message shows, checked in order: max level, missing previous spell,
					// then hero level too low. When only spell points are lacking, the panel hides
					// and the learn button stays hidden.
					if(isMaxReached) {
						SetActive(this.spellRequirementsPanel, true);
						SetActive(this.txtSpellRequirements, false);
						SetActive(this.txtSpellMaxLevel, true);
						SetActive(this.txtSpellRequirePrevSpell, false);
					} else if(isPrevSpellRequired) {
						SetActive(this.spellRequirementsPanel, true);
						SetActive(this.txtSpellRequirements, false);
						SetActive(this.txtSpellMaxLevel, false);
						SetActive(this.txtSpellRequirePrevSpell, true);
					} else if(!isRequirementOk) {
						SetActive(this.spellRequirementsPanel, true);
						SetActive(this.txtSpellRequirements, true);
						SetActive(this.txtSpellMaxLevel, false);
						SetActive(this.txtSpellRequirePrevSpell, false);
					} else {
						SetActive(this.spellRequirementsPanel, false);
					}
				} else {
					transform.gameObject.SetActive(false);
				}
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}

		private void UpdateBinding() { 
			if(Item.ButtonBinding > 0) {
				this.btnBinding.GetComponentInChildren<Text>().text = this.Item.ButtonBinding.ToString();
			} else {
				this.btnBinding.GetComponentInChildren<Text>().text = "--";
			}
			
			SetActive(this.GridBindings, false);
		}

		private void OpenBindings() { 
			UIHelper.DestroyChildren(GridBindings.transform);

			// Offers one number per active hero spell, so three active spells give buttons 1, 2
			// and 3.
			List<GameCardSpell> spellsInUse = currentHero.Spells.Where(x => !x.IsPassive).ToList();
 
			for(int i = 0;i < spellsInUse.Count;i++) {
				Button btn = GameObject.Instantiate(ButtonBindingsPrefab).GetComponent<Button>();

				// number is declared inside the loop, so each listener captures its own value and
				// not the final i.
				int number = i + 1;

				btn.GetComponentInChildren<Text>().text = number.ToString();
				btn.transform.SetParent(this.GridBindings.transform);
				btn.transform.localScale = new Vector3(1, 1, 1);
				btn.onClick.RemoveAllListeners();
				btn.onClick.AddListener(() => OnSpellBindingClicked(number));
				
			}

			SetActive(this.GridBindings, spellsInUse.Count > 0);
		}

		private void OnSpellBindingClicked(int bindingNumber) { 
			// Swap: if this spell holds 2 and the player picks 1, held by another spell, that
			// spell gets 2 and this one gets 1. If no spell holds the picked number, only this
			// spell changes.
			int bindingOrig = this.Item.ButtonBinding;
			GameCardSpell spellToChange = currentHero.Spells.Where(x => !x.IsPassive && x.ButtonBinding == bindingNumber).FirstOrDefault();

			// Swap the spells
			if(spellToChange != null) {
				spellToChange.ButtonBinding = bindingOrig;

				if(this.treePanelSpells != null) {
					GameCardSpell spellUI = this.treePanelSpells.Where(x => x.SpellType == spellToChange.SpellType).FirstOrDefault();

					if(spellUI != null) {
						spellUI.ButtonBinding = spellToChange.ButtonBinding;
					}
				}
			}

			Item.ButtonBinding = bindingNumber;

			// The number is written to Item, and also to the hero spell and the tree-list entry
			// found by the same SpellType, so every list that shows this spell agrees.
			GameCardSpell heroSpell = currentHero.Spells.Where(x => x.SpellType == Item.SpellType).FirstOrDefault();

			if(heroSpell != null) {
				heroSpell.ButtonBinding = bindingNumber;

				if(this.treePanelSpells != null) {
					GameCardSpell spellUI = this.treePanelSpells.Where(x => x.SpellType == heroSpell.SpellType).FirstOrDefault();

					if(spellUI != null) {
						spellUI.ButtonBinding = heroSpell.ButtonBinding;
					}
				}
			}

			UpdateBinding();
		}

		/// <summary>
		/// Returns true only when the hero's level meets the spell's requirement (the next level's,
		/// if equipped), the required previous spell is owned, and at least one spell point is
		/// free. The out flags tell the caller which rule failed.
		/// </summary>
		private bool IsLearnEnabled(out bool isRequirementOk, out bool isMaxReached, out bool isPrevSpellRequired) {
			isRequirementOk = false;
			isMaxReached = false;
			isPrevSpellRequired = false;

			// Without a next level, the spell is maxed and the method returns before the
			// dependency check.
			if(Item.IsEquipped) {
				GameCardSpell guiSpellNextLevel = CardsHelper.GetSpellNextLevel(Item);

				if(guiSpellNextLevel != null) {
					if(currentHero.CharLevel >= guiSpellNextLevel.MinHeroLevel) {
						isRequirementOk = true;
					}
				} else {
					isMaxReached = true;
					return false;
				}
			} else { 
				if(currentHero.CharLevel >= Item.MinHeroLevel) {
					isRequirementOk = true;
				}
			}

			// A spell below row 1 needs the hero to own the spell of the same category and column
			// one row up, unless IgnoreDependency is set; row 3 column 1 needs row 2 column 1.
			if(!Item.IgnoreDependency && Item.TreeRow > 1) {
				if(
				currentHero.Spells.Where(x => x.SpellCategory == Item.SpellCategory && 
					x.TreeCol == Item.TreeCol && 
					x.TreeRow == (Item.TreeRow - 1)).Count() <= 0) {
				
					List<GameCardSpell> treeSpells = CardsHelper.GetHeroSpellTree(currentHero, Item.SpellCategory);
					GameCardSpell prevSpell = treeSpells.Where(x => x.TreeCol == Item.TreeCol && x.TreeRow == (Item.TreeRow - 1)).FirstOrDefault();

					// Names the missing spell from the full tree, or shows "???" when no tree
					// entry sits in that slot.
					this.txtSpellRequirePrevSpell.text = XRes.GetString("spellRequirePrevSpell") + " " + (prevSpell != null ? prevSpell.Name : "???");

					isPrevSpellRequired = true;
					return false;
				}
			}

			return (currentHero.AvailableSpellPoints >= 1 ? isRequirementOk : false);
		}

		public void BtnLearnClicked() {
			if(ButtonLearnClicked != null) {
				GameCardSpell spell = null;
				
				// Learning an equipped spell requests its next level. At max level nothing is
				// raised.
				if(this.Item.IsEquipped) {
					spell = CardsHelper.GetSpellNextLevel(this.Item);
				} else {
					spell = Item;
				}

				if(spell != null) {
					ButtonLearnClicked(spell);
				}
			}
		}

		public void BtnBindingClicked() {
			try {
				OpenBindings();
			} catch(Exception exc) {
				LogHelper.LogException(exc);
			}
		}
	}
}
