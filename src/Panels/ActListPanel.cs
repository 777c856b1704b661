/*
 * Fills a grid with one row per act, in list order, by instantiating a prefab and passing each row
 * its index and act. Purchase clicks from the rows are forwarded as this panel's own event, which
 * carries only the act. After the rows are built, the grid is moved so the current act is in view.
 * The grid's starting position is saved on the first load, so later loads offset from the same
 * origin and the scroll does not add up across calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class ActListPanel : BaseUI
    {
        public delegate void OnPurchaseItemClickedDelegate(GameActInfo act);
        public event OnPurchaseItemClickedDelegate OnPurchaseItemClicked;

        public GridLayoutGroup GridItems;
        public GameObject ItemIconPrefab;

        /// <summary>
        /// Rebuilt on every LoadItems call, with the rows in the same order as the acts.
        /// </summary>
        private List<ActListItemPanel> itemsButtons;

        private Vector3? gridStartPosition;

        public void LoadItems(List<GameActInfo> acts)
        {
            try
            {
                // Old rows are removed first so that a reload does not stack new rows under the
                // previous ones.
                UIHelper.DestroyChildren(this.GridItems.transform);
                if (!this.gridStartPosition.HasValue)
                    this.gridStartPosition = this.GridItems.transform.localPosition;
                // Stays 0 when no act is current; when several acts are current, the last one
                // wins.
                int currActIndex = 0;

                itemsButtons = new List<ActListItemPanel>();
                for (int i = 0; i < acts.Count; i++)
                {
                    var act = acts[i];
                    var itemScript = UnityEngine.Object.Instantiate(ItemIconPrefab).GetComponent<ActListItemPanel>();
                    itemScript.SetCurrentItem(i, act);
                    // SetParent keeps world space by default, so the local scale is reset to 1
                    // afterwards to match the grid.
                    itemScript.transform.SetParent(this.GridItems.transform);
                    itemScript.transform.localScale = new Vector3(1f, 1f, 1f);
                    itemScript.OnPurchaseButtonClicked += Btn_OnPurchaseButtonClicked;
                    if (act.IsCurrent)
                    {
                        currActIndex = i;
                    }

                    this.itemsButtons.Add(itemScript);
                }

                if (currActIndex > 0)
                {
                    //scroll list
                    var pt = this.gridStartPosition.Value;
                    // The grid moves up by one cell height plus spacing for each row above the
                    // current act; with a cell height of 100, spacing of 10 and index 2, the
                    // offset is 220.
                    pt.y = pt.y + currActIndex * (this.GridItems.cellSize.y + this.GridItems.spacing.y); //scroll to select current act
                    this.GridItems.transform.localPosition = pt;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// The row index is dropped here, and subscribers receive only the act. Exceptions thrown
        /// by subscribers are caught and written to the log.
        /// </summary>
        private void Btn_OnPurchaseButtonClicked(int itemIdx, GameActInfo act)
        {
            try
            {
                if (this.OnPurchaseItemClicked != null)
                    this.OnPurchaseItemClicked(act);
            }
            catch (Exception ex)
            {
                Debug.Log("Error: " + ex);
            }
        }
    }
}
