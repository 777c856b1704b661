/*
 * Shows the player's consumable items as a list with a details panel, and passes use and drop
 * actions to the game scene. Awake wires the list's selection event to fill the details panel, a
 * double left click in the details panel to use the item, and a double right click to drop it.
 * LoadItems rebuilds the list from XQContext.Items and selects the first row, and both actions
 * reload or close the window afterwards. Each time WindowTransitionCompleted reports the Hidden
 * state, GameInventoryWindowClosed fires.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using Zenvodor.XQuestARPG1.Common;
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Domain.Cards;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using Zenvodor.XQuestARPG1.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class GameInventoryWindow : BaseUIWindow
    {
        List<GameCardItem> items;
        public ItemListPanel listPanel;
        public ItemDetailsPanel detailsPanel;

        public GameInventoryWindow()
        {
        }

        public event GameInventoryWindowClosedDelegate GameInventoryWindowClosed;

        protected override void Awake()
        {
            base.Awake();

            // Handlers are only attached in play mode, so running Awake in the editor does not
            // subscribe to the panels.
            if (Application.isPlaying)
            {
                InitGUI();
            }
        }

        private void InitGUI()
        {
            listPanel.OnItemSelected += new ItemListPanel.OnItemSelectedDelegate(ListPanel_OnItemSelected);
            detailsPanel.ButtonDoubleLeftClicked += new ItemDetailsPanel.ButtonDoubleLeftClickedDelegate(DetailsPanel_ButtonUseClicked);
            detailsPanel.ButtonDoubleRightClicked += new ItemDetailsPanel.ButtonDoubleRightClickedDelegate(DetailsPanel_ButtonDropClicked);

            detailsPanel.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.GameConsumables);
            // Starts with an empty details panel (null item, index 0) until the list selects a
            // row.
            detailsPanel.SetCurrentItem(null, 0);
        }

        public void LoadItems()
        {
            try
            {
                // sort by item type
                items = XQContext.Items.OrderBy(x => x.ItemType).ToList();
                // The list is put into the same GameConsumables mode as the details panel before
                // it receives the items.
                listPanel.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.GameConsumables);
                listPanel.SetItems(items);
                listPanel.SelectFirstItem();
            }
            catch (Exception exc)
            {
                // A failure is logged and not rethrown, so the window stays open with whatever the
                // list panel last received.
                LogHelper.LogException(exc);
            }
        }

		public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
		{
			// There is no visibility flag here, so every Hidden notification raises the event.
			if ((state == UIWindow.VisualState.Hidden) && (GameInventoryWindowClosed != null))
                GameInventoryWindowClosed(this);
		}

        private void ListPanel_OnItemSelected(GameCardItem item, int itemIdx)
        {
            try {
                detailsPanel.SetCurrentMode(ItemDetailsPanel.ItemDetailsModes.GameConsumables);
                detailsPanel.SetCurrentItem(item, itemIdx);
            }
            catch (Exception exc) {
                LogHelper.LogException(exc);
            }
        }

        private void DetailsPanel_ButtonUseClicked(GameCardItem item, int itemIdx)
        {
            try
            {
                // The boolean from UseInventoryItem decides the outcome: true hides the window,
                // false keeps it open and rebuilds the list from XQContext.Items.
                if (GameScene.Instance.UseInventoryItem(item))
					Hide();
				else
                    LoadItems();
            }
            catch (Exception exc)
            {
                // Errors from use and drop go to the scene's exception handler rather than just
                // the log.
                GameScene.Instance.HandleException(exc);
            }
        }

        private void DetailsPanel_ButtonDropClicked(GameCardItem item, int itemIdx)
        {
            try
            {
                GameScene.Instance.DropInventoryItem(item);
                // Rebuilding moves the selection to the first row, so the details panel no longer
                // shows the dropped item.
                LoadItems();
            }
            catch (Exception exc)
            {
                GameScene.Instance.HandleException(exc);
            }
        }

        public delegate void GameInventoryWindowClosedDelegate(GameInventoryWindow dlg);
    }

}
