/*
 * Shows a hero's spells grouped by category and lets the player learn a spell, or reset learned
 * ones, through confirmation dialogs. SetCurrentHero builds one toggle per category, selects the
 * first one, then fills the tree and details panels for that category through LoadSpellTree.
 * Picking a tree item refreshes the details panel. The details panel's learn button opens a
 * confirm dialog, and confirming equips the spell, spends a point and reloads the tree. SetParent
 * must be called before any dialog opens, since dialogs and purse checks go through the parent
 * scene.
 */
using System;
using System.Collections.Generic;

using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels {
 public partial class HeroDetailsSpellsPanel : BaseUI
 {
     #region Class Variables
     /// <summary>
     /// Set by SetCurrentHero. LoadSpellTree and the learn handler read it, so it must be set
     /// before any category click or dialog close.
     /// </summary>
     private Hero currentHero = null;
     
     /// <summary>
     /// Holds the spells of the selected category. Each LoadSpellTree replaces it and hands the
     /// same list to both the details panel and the tree.
     /// </summary>
     private List<GameCardSpell> spells = null; 
     
     private List<XQConsts.SpellCategories> categories = null;
     
     /// <summary>
     /// Defaults to the first category that LoadSpellCategories finds, and changes on every
     /// category toggle click.
     /// </summary>
     private XQConsts.SpellCategories selectedCategory;

     private List<SpellCategoryToggle> categoriesPanels;
     
     public GameObject categoriesGrid;
     
     public GameObject categoryPrefab;
     
     public SpellsTreePanel treePanel;
     
     public SpellDetailsPanel detailsPanel;

     /// <summary>
     /// Held while a confirm dialog is open so that IsDialogOpen can report it. Both close handlers
     /// reset it to null.
     /// </summary>
     private ConfirmDialog confirmDlg = null;

     /// <summary>
     /// The spell waiting for confirmation between the learn click and the dialog close. It is
     /// cleared in the close handler's finally block.
     /// </summary>
     private GameCardSpell confirmingSpell = null;

     private BaseUIScene parentScene = null;

     #endregion

     #region MonoBehaviour
     private void Awake()
     {
         IniUI ();
     }

     private void IniUI() {
         try {
             // Subscribed once in Awake, so the handlers are not attached twice. An exception
             // here, such as an unassigned panel reference, is only logged.
             this.detailsPanel.ButtonLearnClicked += DetailsPanel_ButtonLearnClicked;
             this.treePanel.OnItemSelected += TreePanel_OnItemSelected;
         }
         catch (Exception e) {
             LogHelper.LogDebug("Error: " + e);
         }
     }
     #endregion

     
     #region Exposed Methods
     
     public bool IsDialogOpen() {
         return (confirmDlg != null && confirmDlg.IsOpen);
     }

     public void SetParent(BaseUIScene scene) {
         this.parentScene = scene;
     }

     public void SetCurrentHero(Hero hero) {
         try {
             this.currentHero = hero;
             
             // Categories must load first, because they set selectedCategory, which LoadSpellTree
             // reads.
             LoadSpellCategories();

             LoadSpellTree();
         }
         catch (Exception ex) {
             LogHelper.LogException (ex);
         }
     }

     #endregion

     #region Private Methods
     private void LoadSpellCategories() {
         this.categories = CardsHelper.GetSpellCategories ();

         // Old toggles are removed first, so repeated calls for another hero don't stack duplicate
         // toggles.
         UIHelper.DestroyChildren (this.categoriesGrid.transform);

         this.categoriesPanels = new List<SpellCategoryToggle> ();

         bool firstItem = false;
         foreach (XQConsts.SpellCategories item in this.categories) {
             GameObject newItem = UnityEngine.Object.Instantiate (this.categoryPrefab);

             SpellCategoryToggle scpanel = newItem.GetComponent<SpellCategoryToggle> ();

             scpanel.SetCurrentCategory (item);


             // set the prefabs parent, AFTER it is instantiated. Otherwise the prefab parent is set, when it is created from the prefab. Its
             // not the instantiated instance
             scpanel.transform.SetParent (categoriesGrid.transform);

             // PROBLEM: INSTANTIANTED ICON PREFAB DOES NOT KEEP ORIGINAL SIZE (IMG WIDTH AND HEIGHT) > IT SHRINKS TO SMALLEST SIZE!
             // WORKAROUND: set the size after instantiating
             scpanel.transform.localScale = new Vector3 (1f, 1f, 1f);


             scpanel.OnItemButtonClicked += CategoryToggle_OnItemButtonClicked;

             this.categoriesPanels.Add (scpanel);

             // The flag records whether a category has been selected yet. Only the first category
             // in the list is marked selected; the rest keep their default state.
             if (!firstItem) {
                 this.selectedCategory = item;
                 scpanel.IsSelected = true;
                 firstItem = true;
             }
         } // EoF foreach

     }


     void CategoryToggle_OnItemButtonClicked (SpellCategoryToggle toggle, XQConsts.SpellCategories category) {
      try {
       // All toggles are cleared before the clicked one is marked, which keeps exactly one toggle
       // selected.
       foreach (SpellCategoryToggle categoryToggle in this.categoriesPanels) {
        categoryToggle.IsSelected = false;
       }
       this.selectedCategory = category;
       toggle.IsSelected = true;
       LoadSpellTree ();
      
      } catch (Exception ex) {
       Debug.LogError ("Error: " + ex);
      }
     } // EoF CategoryToggle_OnItemButtonClicked

     void LoadSpellTree() {
         this.spells = CardsHelper.GetHeroSpellTree(this.currentHero, this.selectedCategory);


         // The details panel starts with no current item. SelectFirstItem on the tree then picks
         // the first spell of the new list.
         this.detailsPanel.SetCurrentHero (this.currentHero);
         this.detailsPanel.SetCurrentItem (this.spells, null);

         this.treePanel.SetItems (this.selectedCategory, this.spells);
         this.treePanel.SelectFirstItem ();
         // Reads the points after any decrement made by the learn handler, so the tree shows the
         // updated count.
         this.treePanel.SetAvailableSkillPoints (this.currentHero.AvailableSpellPoints);
     } // EoF LoadSpellTree
     #endregion

     #region Events
     private void TreePanel_OnItemSelected(GameCardSpell item) {
         this.detailsPanel.SetCurrentItem (this.spells, item);
     }

     private void DetailsPanel_ButtonLearnClicked(GameCardSpell spell) {

     try {
         this.confirmingSpell = spell;
         this.confirmDlg = parentScene.CreateConfirmDialog(XRes.GetString("stdDialogTitle"), GetConfirmLearnMessage(spell), BaseUIScene.ConfirmDialogSizes.Medium);
          this.confirmDlg.ConfirmDialogClosed += DlgLearn_ConfirmDialogClosed;
      this.confirmDlg.Show();
       
     } catch (Exception ex) {
      LogHelper.LogException(ex);
     } // EoF Catch

    } // EoF DetailsPanel_ButtonLearnClicked

    /// <summary>
    /// For example, with a spell level of 2 the message is the confirm text and a colon, a line
    /// break, the spell name, a comma and a space, the level label, a space and "2?".
    /// </summary>
    private string GetConfirmLearnMessage(GameCardSpell spell) {
      string msg = XRes.GetString("heroesConfirmSpell") + ":";
      msg += Environment.NewLine;
      msg += spell.Name + ", ";
      msg += XRes.GetString("spellLevel") + " " + spell.SpellLevel + "?";

      return msg;
    } // EoF GetConfirmLearnMessage


    private void DlgLearn_ConfirmDialogClosed(ConfirmDialog dlg, bool result) {
      try {
      
       if (result && this.confirmingSpell != null) {
        // The spell is equipped and the point spent before LoadSpellTree runs, so the reloaded
        // tree and point counter already reflect the learned spell.
        this.currentHero.EquipSpell(this.confirmingSpell);
        this.currentHero.AvailableSpellPoints--;

       
        PlaySfxFromParent("General/LearnSpell");

        // update tree and details panels
        LoadSpellTree();
        // Re-selects the learned spell, overriding the first-item selection that LoadSpellTree
        // just made. confirmingSpell is still set at this point because the finally block runs
        // afterwards.
        this.treePanel.SelectItem(this.confirmingSpell);
         
       }
       

      } catch (Exception ex) {
       LogHelper.LogException (ex);

      } finally {
       // Runs on confirm, cancel or error, so the panel never keeps an old spell or dialog
       // reference and the dialog is always destroyed.
       this.confirmingSpell = null;
       this.confirmDlg = null;
       parentScene.DestroyDialog(dlg);
      }

    } // EoF DlgLearn_ConfirmDialogClosed

    /// <summary>
    /// Every learned spell goes back to spell points, for the act's respec price in arcanes.
    /// </summary>
    public void ButtonRespecSkillsClicked() {
      try {
       int statsCost, skillsCost, bothCost;
       // Only skillsCost is used here; the stats and combined costs are read but ignored.
       LevelHelper.GetRespecCosts(out statsCost, out skillsCost, out bothCost);
       // The dialog is shown only when CheckPurse returns true for a first argument of 0 and the
       // skills cost.
       if (parentScene.CheckPurse(0, skillsCost)) {
        this.confirmDlg = parentScene.CreateConfirmDialog(XRes.GetString("stdDialogTitle"), XRes.GetString("heroesConfirmRespecSkills"), BaseUIScene.ConfirmDialogSizes.Medium);
        this.confirmDlg.ConfirmDialogClosed += DlgRespec_ConfirmDialogClosed;
        this.confirmDlg.Show();
       }
      } catch (Exception ex) {
       LogHelper.LogException(ex);
      }
    }

    private void DlgRespec_ConfirmDialogClosed(ConfirmDialog dlg, bool result) {
      try {
       if (result) {
        // The respec goes through XQContext rather than currentHero. LoadSpellTree then redraws
        // with currentHero and the selected category.
        XQContext.RespecHero(XQConsts.GameRespecResults.Skills);
        LoadSpellTree();
       }
      } catch (Exception ex) {
       LogHelper.LogException(ex);
      } finally {
       // As with the learn dialog, the reference is cleared and the dialog destroyed whether or
       // not the player confirmed.
       this.confirmDlg = null;
       parentScene.DestroyDialog(dlg);
      }
    }

    #endregion
 } // EoF class
} // EoN namespace
