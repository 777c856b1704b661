/*
 * Loads the menu and store scenes with MenuScenesTests.Load, advances frames with FrameLoop, then
 * checks XQContext state and the live Text components. Every test starts from TestWorld.FreshData.
 * The refused purchase runs with no prepared store answer, while the paid one arms
 * UnityPurchasing.TestSucceedNextPurchase before the click and then checks that ownership survives
 * TestWorld.Restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Panels;
using Zenvodor.XQuestARPG1.Scenes;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Needs an exact match against every live Text, so a label that only contains the text
        /// does not count.
        /// </summary>
        private static bool Shows(string text)
        {
            return Object.FindObjectsOfType<Text>().Any(t => t.text == text);
        }

        [Fact]
        public void The_first_scene_starts_the_game_state_and_lists_the_saved_slots()
        {
            TestWorld.FreshData();
            XQContext.CreateNewGameSlot(true);
            string heroName = XQContext.Slot.Hero.Name;
            // Clearing the flag means the assertion below can only pass if loading the scene
            // initialises the game state again.
            XQContext.IsInitialized = false;

            MenuScenesTests.Load<MainMenuScene>("MainMenuScene");

            Assert.True(XQContext.IsInitialized);
            Assert.True(Shows(heroName));
        }

        [Fact]
        public void The_store_refuses_a_purchase_unlocks_nothing_and_once_closed_leaves_a_late_answer_pending()
        {
            TestWorld.FreshData();
            IAPProductDetailsPanel details = MenuScenesTests.Load<IAPProductDetailsPanel>("MarketplaceScene");
            string productId = details.Item.definition.id;
            details.OnPurchaseButtonClick();
            FrameLoop.Run(2);

            Assert.False(XQContext.IsProductPurchased(productId));
            Assert.True(XQContext.IsAdsEnabled);
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text.StartsWith("The store could not complete the request"));

            // With the store screen closed, a late answer of the store is left pending.
            FrameLoop.Reset();
            // A null purchase event is enough here, since the answer is expected to be Pending.
            Assert.Equal(PurchaseProcessingResult.Pending, IAPEngine.Instance.ProcessPurchase(null));
        }

        [Fact]
        public void A_paid_act_pack_is_owned_after_a_restart_turns_ads_off_and_leaves_the_store()
        {
            TestWorld.FreshData();
            UnityPurchasing.TestSucceedNextPurchase("aql_act2pack");
            IAPProductDetailsPanel details = MenuScenesTests.Load<IAPProductDetailsPanel>("MarketplaceScene");
            Assert.Equal("aql_act2pack", details.Item.definition.id);
            details.OnPurchaseButtonClick();
            FrameLoop.Run(2);

            Assert.False(XQContext.IsAdsEnabled);
            // Once the pack is bought, the details panel no longer shows it.
            Assert.NotEqual("aql_act2pack", details.Item.definition.id);
            TestWorld.Restart();
            Assert.True(XQContext.IsProductPurchased("aql_act2pack"));
        }
    }
}
