/*
 * Shows one consumable card's name, icon, category and description, and sets up the action buttons
 * for the chosen mode: use and drop during play, purchase or sell in the market. A caller sets
 * Mode with SetCurrentMode, then passes the card and its index to SetCurrentItem, which fills the
 * view and decides which buttons appear. The three button handlers only hand the stored card and
 * index back to listeners through events, so the panel itself never uses, drops, buys or sells
 * anything. A null card hides the panel.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class ItemDetailsPanel : BaseUI
    {
        /// <summary>
        /// Picks which cost and which buttons SetCurrentItem shows: GameConsumables uses the
        /// two-button pair, and the market modes use the single button.
        /// </summary>
        public enum ItemDetailsModes
        {
            GameConsumables,
            MarketPurchase,
            MarketSell,
        }

        private const float SHOW_TIME_SEC = 2.5f;

        /// <summary>
        /// Read only inside SetCurrentItem, so a change takes effect on the next SetCurrentItem
        /// call and not on the card already shown.
        /// </summary>
        public ItemDetailsModes Mode = ItemDetailsModes.GameConsumables;

        [HideInInspector]
        public GameCardItem Item = null;
        [HideInInspector]
        public int ItemIdx = 0;

        [Header("UI Objects")]
        public Text txtHeaderTitle = null;
        public Text txtItemName = null;
        public Text txtItemDesc = null;
        public Text txtItemCategory = null;
        public Text txtGoldCost = null;
        public Image imgItemIcon = null;
        public Image imgItemIconHolder = null;
        public Image imgGoldIcon = null;
        public Transform pnlItemRequirements = null;
        public Text txtItemRequirements = null;
        public Text txtItemDisabled = null;
        public Button btnSingle = null;
        public Button btnDoubleLeft = null;
        public Button btnDoubleRight = null;

        #region Events
        public void SetCurrentMode(ItemDetailsModes mode)
        {
            this.Mode = mode;
        }

        /// <summary>
        /// Stores the card and index first, so the click handlers report them even if a later step
        /// throws; any exception is logged and the panel may be left partly filled. The icon and
        /// its holder are hidden together when no sprite is found for the card.
        /// </summary>
        public void SetCurrentItem(GameCardItem item, int itemIdx)
        {
            try
            {
                this.Item = item;
                this.ItemIdx = itemIdx;
                if (item != null)
                {
                    gameObject.SetActive(true);
                    SetText(txtItemName, item.Name);
                    if (imgItemIcon != null)
                    {
                        Sprite icon = LevelPrefabs.GetItemIcon(item);
                        if (icon != null)
                        {
                            SetActive(imgItemIcon, true);
                            SetActive(imgItemIconHolder, true);
                            imgItemIcon.sprite = icon;
                        }
                        else
                        {
                            SetActive(imgItemIcon, false);
                            SetActive(imgItemIconHolder, false);
                        }
                    }
                    // Both notice areas start hidden on every call so a message from a previous
                    // card does not linger; only the branches below turn them back on.
                    SetActive(pnlItemRequirements, false);
                    SetActive(txtItemDisabled, false);

                    SetText(txtHeaderTitle, XRes.GetString("itemDetailsTitle"));
                    SetText(txtItemCategory, XRes.GetString("itemCategoryConsumable"));
                    SetText(txtItemDesc, item.Description);
                    if (Mode == ItemDetailsModes.GameConsumables)
                    {
                        SetActive(imgGoldIcon, false);
                        SetActive(txtGoldCost, false);

                        // Check reasons condition do not match
                        bool useEnabled = true;
                        // Only cards flagged to return to base are checked. The three conditions
                        // are tested in order and the first match sets the message, so a hero in a
                        // side quest who is also near enemies sees the side quest reason.
                        if (Item.ReturnToBase) // Teleport return
                        {
                            if (XQContext.IsPlayingSideQuest()) // If playing a mission
                            {
                                useEnabled = false;
                                SetText(txtItemDisabled, XRes.GetString("itemTeleportDisabled"));
                            }
                            else if (Game.Scenes.GameScene.Instance.AreEnemiesActiveInRange()) // If near enemies
                            {
                                useEnabled = false;
                                SetText(txtItemDisabled, XRes.GetString("itemTeleportCombat"));
                            }
                            else if (XQContext.IsTeleportDisabled()) // if in a place where we cannot use teleport
                            {
                                useEnabled = false;
                                SetText(txtItemDisabled, XRes.GetString("itemTeleportCannot"));
                            }
                        }
                        // A blocked card loses only its use button; drop stays available, and the
                        // reason text is shown instead.
                        SetActive(btnDoubleLeft, useEnabled);
                        SetActive(btnDoubleRight, true);
                        SetActive(btnSingle, false);
                        SetActive(txtItemDisabled, !useEnabled);

                        UIHelper.SetButtonText(btnDoubleLeft, XRes.GetString("itemUse"));
                        UIHelper.SetButtonText(btnDoubleRight, XRes.GetString("itemDrop"));
                    }
                    else if (Mode == ItemDetailsModes.MarketPurchase)
                    {
                        SetActive(imgGoldIcon, true);
                        SetActive(txtGoldCost, true);
                        // Formatted with group separators, so a cost of 12345 reads 12,345 in a
                        // culture that groups with commas.
                        SetText(txtGoldCost, item.GoldCost.ToString("#,##0"));

                        // Check: reasons condition do not match
                        bool canPurchase = XQContext.Hero.HasInventorySpace();
                        // With a full inventory the requirements panel shows the reason and the
                        // purchase button is hidden rather than disabled.
                        if (!canPurchase)
                        {
                            SetActive(pnlItemRequirements, true);
                            SetTextAndActive(txtItemRequirements, XRes.GetString("itemInventoryFull"));
                        }
                        else
                        {
                            canPurchase = true;
                        }
                        SetActive(btnDoubleLeft, false);
                        SetActive(btnDoubleRight, false);
                        SetActive(btnSingle, canPurchase);

                        UIHelper.SetButtonText(btnSingle, XRes.GetString("itemPurchase"));
                    }
                    else if (Mode == ItemDetailsModes.MarketSell)
                    {
                        SetActive(imgGoldIcon, true);
                        SetActive(txtGoldCost, true);
                        // Selling shows SellCost instead of GoldCost and always offers the sell
                        // button, with no inventory check.
                        SetText(txtGoldCost, item.SellCost.ToString("#,##0"));

                        SetActive(btnDoubleLeft, false);
                        SetActive(btnDoubleRight, false);
                        SetActive(btnSingle, true);

                        UIHelper.SetButtonText(btnSingle, XRes.GetString("itemSell"));
                    }
                    else
                    {
                        SetActive(btnDoubleLeft, false);
                        SetActive(btnDoubleRight, false);
                        SetActive(btnSingle, false);
                    }
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }


        /// <summary>
        /// On button double left
        /// </summary>
        public void BtnDoubleLeftClicked()
        {
            // Raised with the card and index stored by the last SetCurrentItem call; with no
            // listener the click does nothing. In GameConsumables mode this button is labelled
            // use.
            if (ButtonDoubleLeftClicked != null)
            {
                ButtonDoubleLeftClicked(this.Item, this.ItemIdx);
            }
        }


        /// <summary>
        /// On button double right
        /// </summary>
        public void BtnDoubleRightClicked()
        {
            // Labelled drop in GameConsumables mode; raised with the same stored card and index.
            if (ButtonDoubleRightClicked != null)
            {
                ButtonDoubleRightClicked(this.Item, this.ItemIdx);
            }
        }


        /// <summary>
        /// On button single
        /// </summary>
        public void BtnSingleClicked()
        {
            // Labelled purchase or sell depending on Mode; raised with the stored card and index.
            if (ButtonSingleClicked != null)
            {
                ButtonSingleClicked(this.Item, this.ItemIdx);
            }
        }
        #endregion

        #region Delegates
        public delegate void ButtonDoubleLeftClickedDelegate(GameCardItem item, int itemIdx);
        public event ButtonDoubleLeftClickedDelegate ButtonDoubleLeftClicked;

        public delegate void ButtonDoubleRightClickedDelegate(GameCardItem item, int itemIdx);
        public event ButtonDoubleRightClickedDelegate ButtonDoubleRightClicked;

        public delegate void ButtonSingleClickedDelegate(GameCardItem item, int itemIdx);
        public event ButtonSingleClickedDelegate ButtonSingleClicked;
        #endregion
    }
}
