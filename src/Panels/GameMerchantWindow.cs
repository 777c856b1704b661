/*
 * A menu opened at a merchant that reports the player's choice when its window closes. Show resets
 * Result to None, sets isWindowVisible, activates this object, and shows the wrapped Win. The
 * shop, identify and sockets buttons each store their result and hide Win, while the close button
 * hides it with Result left at None. When WindowTransitionCompleted sees the Hidden state, it
 * raises WindowClosed with the stored Result.
 */
namespace Zenvodor.XQuestARPG1.Panels
{
    using Zenvodor.XQuestARPG1.Common;
    using Zenvodor.XQuestARPG1.Controls;
    using Zenvodor.XQuestARPG1.Domain.Cards;
    using Zenvodor.XQuestARPG1.Game.Scenes;
    using Zenvodor.XQuestARPG1.Items.Base;
    using Zenvodor.XQuestARPG1.Utilities;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class GameMerchantWindow : BaseUI
    {
        /// <summary>
        /// Holds the choice reported on close. Show resets it, so a plain close reports None.
        /// </summary>
        public XQConsts.GameMerchantResults Result;
        public BaseUIWindow Win;
        bool isWindowVisible;

        public GameMerchantWindow()
        {
        }

        public event WindowClosedDelegate WindowClosed;

        public bool IsOpen
        {
            get
            {
                // Reports false when Win has not been assigned, instead of throwing.
                return this.Win != null && this.Win.IsOpen;
            }
        }

        public void Show()
        {
            try
            {
                Result = XQConsts.GameMerchantResults.None;
                isWindowVisible = true;

                gameObject.SetActive(true);
                Win.Show();
            }
            catch (Exception exc)
            {
                // If opening fails, listeners still get WindowClosed with Result None, so the
                // caller's flow continues as though the menu had been dismissed.
                LogHelper.LogDebug("Error opening dialog: " + exc);
                if (WindowClosed != null)
                    WindowClosed(this, this.Result);
            }
        }

        public void Hide()
        {
            Win.Hide();
        }

        public void WindowTransitionCompleted(UIWindow win, UIWindow.VisualState state)
        {
            // The event fires once per Show because the flag is cleared here. The flag is reset
            // only inside this branch, so it stays set when WindowClosed has no subscriber.
            if (this.isWindowVisible && state == UIWindow.VisualState.Hidden && WindowClosed != null)
            {
                WindowClosed(this, this.Result);
                isWindowVisible = false;
            }
        }

        public void ButtonCloseClicked()
        {
            Hide();
        }

        public void ButtonShopClicked()
        {
            Result = XQConsts.GameMerchantResults.Shop;
            Hide();
        }

        public void ButtonIdentifyClick()
        {
            Result = XQConsts.GameMerchantResults.Identify;
            Hide();
        }

        public void ButtonSocketsClicked()
        {
            Result = XQConsts.GameMerchantResults.Sockets;
            Hide();
        }

        public delegate void WindowClosedDelegate(GameMerchantWindow dlg, XQConsts.GameMerchantResults result);
    }
}
