using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class MenuTests
    {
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
            XQContext.IsInitialized = false;

            SceneManager.LoadScene("MainMenuScene");
            FrameLoop.Run(2);

            Assert.True(XQContext.IsInitialized);
            Assert.True(Shows(heroName));
        }

        [Fact]
        public void The_store_refuses_a_purchase_and_unlocks_nothing()
        {
            TestWorld.FreshData();
            SceneManager.LoadScene("MarketplaceScene");
            FrameLoop.Run(2);

            IAPProductDetailsPanel details = Object.FindObjectOfType<IAPProductDetailsPanel>();
            string productId = details.Item.definition.id;
            details.OnPurchaseButtonClick();
            FrameLoop.Run(2);

            Assert.False(XQContext.IsProductPurchased(productId));
            Assert.True(XQContext.IsAdsEnabled);
            Assert.Contains(Object.FindObjectsOfType<Text>(), t => t.text.StartsWith("The store could not complete the request"));
        }
    }
}
