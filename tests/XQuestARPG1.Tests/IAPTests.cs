using System;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class IAPTests
    {
        /// <summary>Records what the store tells the shop screen.</summary>
        private class ShopRecorder : IIAPHandler
        {
            public List<string> Calls = new List<string>();
            public void OnInitialized() { Calls.Add("initialized"); }
            public void OnInitializeFailed(InitializationFailureReason error) { Calls.Add("init failed"); }
            public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) { Calls.Add("paid " + e.purchasedProduct.definition.id); return PurchaseProcessingResult.Complete; }
            public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) { Calls.Add("failed " + product.definition.id + " " + reason); }
            public void IAPGenericError(Exception ex) { Calls.Add("error"); }
        }

        [Fact]
        public void Act_packs_are_offered_in_order_and_not_once_owned_or_covered_by_the_bundle()
        {
            TestWorld.FreshData();
            Assert.Equal(9, IAPHelper.GetAllProducts(false).Count);
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_acts23_bundle"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_gold_arcanes_std1"));
            Assert.False(QuestsHelper.GetActInfo(2).IsEnabled);

            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(QuestsHelper.GetActInfo(2).IsEnabled);
            Assert.False(QuestsHelper.GetActInfo(3).IsEnabled);

            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_acts23_bundle"));

            TestWorld.FreshData();
            XQContext.PurchasedItems.AddDurableProduct("aql_acts23_bundle");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(QuestsHelper.GetActInfo(3).IsEnabled);
            List<string> offered = IAPHelper.GetAllProducts(false);
            IAPHelper.RemovePurchasedProducts(offered);
            Assert.Equal(IAPHelper.GetProductsGoldConsumable(false), offered);
        }

        [Fact]
        public void A_gold_pack_adds_its_gold_and_arcanes_to_the_slot_and_saves_it()
        {
            GameStateTests.NewHero(true, false, false);
            string slotId = XQContext.Slot.SlotId;

            IAPHelper.ApplyConsumableProduct("aql_gold_arcanes_std2");
            IAPHelper.ApplyConsumableProduct("unknown_pack");

            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));
            Assert.Equal(50000, XQContext.Slot.PlayerGold);
            Assert.Equal(15, XQContext.Slot.PlayerArcanes);
        }

        [Fact]
        public void Owning_any_act_pack_turns_the_ads_off()
        {
            TestWorld.FreshData();
            Assert.True(XQContext.IsAdsEnabled);
            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            XQContext.IAPPurchased("aql_act3pack");
            Assert.False(XQContext.IsAdsEnabled);
        }

        [Fact]
        public void The_store_starts_through_IAPEngine_and_answers_a_purchase_unpaid()
        {
            TestWorld.FreshData();
            ShopRecorder shop = new ShopRecorder();
            IAPEngine.Instance.IAPHandler = shop;
            try
            {
                IAPEngine.Instance.InitIAP();
                Assert.True(IAPEngine.Instance.IsInitialized);
                Assert.Equal(9, IAPEngine.Instance.StoreController.products.all.Length);
                IAPEngine.Instance.InitIAP();

                IAPEngine.Instance.StoreController.InitiatePurchase("aql_act2pack");

                Assert.Equal(new[] { "initialized", "initialized", "failed aql_act2pack PaymentDeclined" }, shop.Calls);
                Assert.False(XQContext.IsProductPurchased("aql_act2pack"));
            }
            finally
            {
                IAPEngine.Instance.IAPHandler = null;
            }
            Assert.Equal(PurchaseProcessingResult.Pending, IAPEngine.Instance.ProcessPurchase(null));
        }
    }
}
