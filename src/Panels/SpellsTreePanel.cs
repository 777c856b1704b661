/*
 * Lays out a category's spells as a tree on two grids that share a column count: one grid for
 * spell icons and one, a row shorter, for the connector lines between rows. SetItems rebuilds both
 * grids cell by cell and fills gaps with empty placeholders, so each cell lines up with its
 * column. A click on an icon, SelectFirstItem and SelectItem all pass through one handler, which
 * highlights only that icon and raises OnItemSelected with its spell.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class SpellsTreePanel : BaseUI
    {
        private List<GameCardSpell> items;
        public Text txtSkillPoints;
        public GameObject GridItems;
        public GameObject GridLines;
        public GameObject ItemPrefab;
        public GameObject LinePrefab;
        public GameObject WarningRangerPanel;

        public delegate void OnItemSelectedDelegate(GameCardSpell item);

        public event OnItemSelectedDelegate OnItemSelected;

        private List<ItemSelectableIconPanel> allIcons;

        public void SetAvailableSkillPoints(int availableSpellPoints)
        {
            SetTextAndActive(txtSkillPoints, availableSpellPoints.ToString());
        }

        public void SelectFirstItem()
        {
            if (items != null && items.Count > 0)
            {
                ItemIcon_OnItemButtonClicked(items[0], 0);
            }
        }

        public void SelectItem(GameCardSpell spell)
        {
            if (items != null && items.Count > 0)
            {
                for (var i = 0; i < items.Count; i++)
                {
                    // Matching is by SpellType, not by object. If several entries share a type,
                    // each is selected in turn and the event fires for each, leaving the last one
                    // highlighted.
                    if (items[i].SpellType == spell.SpellType)
                    {
                        ItemIcon_OnItemButtonClicked(items[i], i);
                    }
                }
            }
        }

        private ItemSelectableIconPanel GetIconByItem(GameCardSpell item)
        {
            // Returns the first icon whose Item equals the given spell, or null if none does.
            return allIcons.Where(x => x.Item == item).FirstOrDefault();
        }

        public void SetItems(XQConsts.SpellCategories spellsCategory, List<GameCardSpell> items)
        {
            try
            {
                this.items = items;
                UIHelper.DestroyChildren(GridItems.transform);
                UIHelper.DestroyChildren(GridLines.transform);
                // The warning panel is shown only for the ranger category.
                SetActive(WarningRangerPanel, spellsCategory == XQConsts.SpellCategories.ranger);

                allIcons = new List<ItemSelectableIconPanel>();

                // An empty list leaves both grids empty and their layout settings unchanged, and
                // it also keeps Max from running on an empty sequence.
                if (items.Count > 0)
                {
                    // Columns are listed in the order Distinct returns them, without sorting, and
                    // each becomes one grid column. Rows run from 1 to the highest TreeRow, so an
                    // entry with TreeRow below 1 gets no cell.
                    var cols = items.Select(x => x.TreeCol).Distinct().ToList();
                    int maxRow = items.Select(x => x.TreeRow).Max();
                    for (int currRow = 1; currRow <= maxRow; currRow++)
                    {
                        foreach (int currCol in cols)
                        {
                            // If two entries share a row and column, only the first is shown.
                            // Example: entries at (row 1, col A), (row 2, col A) and (row 2, col
                            // B) give columns [A, B] and two rows. The icon grid gets the A1 icon,
                            // a placeholder for B1, then A2 and B2, while the line grid gets cells
                            // only for A2 and B2.
                            var item = items.Where(x => x.TreeRow == currRow && x.TreeCol == currCol).FirstOrDefault();
                            if (item != null)
                            {
                                var itemIcon = Instantiate(ItemPrefab).GetComponent<ItemSelectableIconPanel>();
                                // Every icon gets index 0, because the click handler finds the
                                // icon by its spell rather than by this index.
                                itemIcon.SetCurrentItem(item, 0);
                                itemIcon.transform.SetParent(GridItems.transform);
                                itemIcon.transform.localScale = new Vector3(1, 1, 1);
                                itemIcon.OnItemButtonClicked += ItemIcon_OnItemButtonClicked;
                                // Spells that are not equipped are drawn grayed.
                                itemIcon.IsGrayed = !item.IsEquipped;
                                allIcons.Add(itemIcon);

                                // Row 1 gets no line, so the lines grid holds one row fewer than
                                // the icon grid.
                                if (item.TreeRow > 1)
                                {
                                    // An entry that ignores its dependency still takes a cell in
                                    // the line grid, but an empty one, so the line grid keeps its
                                    // columns aligned.
                                    if (!item.IgnoreDependency)
                                    {
                                        var lineOb = Instantiate(LinePrefab).GetComponent<Transform>();
                                        lineOb.SetParent(GridLines.transform);
                                        lineOb.localScale = new Vector3(1, 1, 1);
                                    }
                                    else
                                    {
                                        var lineOb = new GameObject();
                                        lineOb.name = "placeholder";
                                        lineOb.AddComponent<RectTransform>();
                                        lineOb.transform.SetParent(GridLines.transform);
                                    }
                                }
                            }
                            else
                            {
                                // An empty cell needs a placeholder in both grids (the lines grid
                                // only below row 1) so that later cells stay aligned with their column.
                                var itemOb = new GameObject();
                                itemOb.name = "placeholder";
                                itemOb.AddComponent<RectTransform>();
                                itemOb.transform.SetParent(GridItems.transform);

                                if (currRow > 1)
                                {
                                    itemOb = new GameObject();
                                    itemOb.name = "placeholder";
                                    itemOb.AddComponent<RectTransform>();
                                    itemOb.transform.SetParent(GridLines.transform);
                                }
                            }
                        }
                    }

                    var grid = GridItems.GetComponent<GridLayoutGroup>();
                    grid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                    // Both grids wrap after cols.Count cells, which makes the row-by-row fill
                    // above land in the right columns.
                    grid.constraintCount = cols.Count;
                    var grid2 = GridLines.GetComponent<GridLayoutGroup>();
                    grid2.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                    grid2.constraintCount = cols.Count;

                    // When IsScreen43 is set, both grids get a spacing of 30 by 20; otherwise the
                    // spacing stays as already configured.
                    if (XQContext.IsScreen43)
                    {
                        grid.spacing = new Vector2(30, 20);
                        grid2.spacing = new Vector2(30, 20);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogHelper.LogException(ex);
            }
        }

        private void ItemIcon_OnItemButtonClicked(GameCard item, int itemIdx)
        {
            try
            {
                // The cast expects every clicked item to be a GameCardSpell.
                GameCardSpell spell = (GameCardSpell)item;
                foreach (ItemSelectableIconPanel icon in allIcons)
                {
                    icon.IsSelected = false;
                }
                ItemSelectableIconPanel selectedIcon = GetIconByItem(spell);
                // If no icon matches, an exception is thrown here after all icons were cleared.
                // The catch logs it, and OnItemSelected is not raised.
                selectedIcon.IsSelected = true;
                if (OnItemSelected != null)
                {
                    OnItemSelected(spell);
                }
            }
            catch (Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
    }
}
