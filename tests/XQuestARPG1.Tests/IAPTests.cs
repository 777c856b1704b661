/*
 * Checks the in-app purchase rules that IAPHelper applies on top of the purchases held in
 * XQContext.PurchasedItems. The act packs open one after another, and the act bundle stands in for
 * both act packs, which in turn unlocks acts through QuestsHelper. A consumable gold pack credits
 * the slot, and that credit is still there after a restart. Each test first resets the shared
 * static state through TestWorld or GameStateTests.NewHero, so its assertions start from a state
 * it set up itself.
 */
using System.Collections.Generic;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class IAPTests
    {
        [Fact]
        public void Act_packs_are_offered_in_order_and_not_once_owned_or_covered_by_the_bundle()
        {
            // With no purchases yet, act 2's pack and the bundle can be bought but act 3's pack
            // cannot, and the gold pack is not treated as a durable product.
            TestWorld.FreshData();
            Assert.Equal(9, IAPHelper.GetAllProducts(false).Count);
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_acts23_bundle"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_gold_arcanes_std1"));
            Assert.False(QuestsHelper.GetActInfo(2).IsEnabled);

            // Owning act 2's pack takes it off the offer, makes act 3's pack purchasable and
            // enables act 2, while act 3 stays locked.
            XQContext.PurchasedItems.AddDurableProduct("aql_act2pack");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.True(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(QuestsHelper.GetActInfo(2).IsEnabled);
            Assert.False(QuestsHelper.GetActInfo(3).IsEnabled);

            // With both single packs owned, the bundle is no longer purchasable.
            XQContext.PurchasedItems.AddDurableProduct("aql_act3pack");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_acts23_bundle"));

            // Starts again from fresh data: owning only the bundle counts as owning both act packs
            // and unlocks act 3.
            TestWorld.FreshData();
            XQContext.PurchasedItems.AddDurableProduct("aql_acts23_bundle");
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act2pack"));
            Assert.False(IAPHelper.IsDurableProductPurchasable("aql_act3pack"));
            Assert.True(QuestsHelper.GetActInfo(3).IsEnabled);
            List<string> offered = IAPHelper.GetAllProducts(false);
            // After purchased products are removed, the offer must match the gold consumables in
            // the same order, so the act packs covered by the bundle are removed as well.
            IAPHelper.RemovePurchasedProducts(offered);
            Assert.Equal(IAPHelper.GetProductsGoldConsumable(false), offered);
        }

        [Fact]
        public void A_gold_pack_adds_its_gold_and_arcanes_to_the_slot_and_saves_it()
        {
            GameStateTests.NewHero(true, false, false);
            // The id is kept so that the slot can be reloaded after Restart; the assertions then
            // read only what was saved.
            string slotId = XQContext.Slot.SlotId;

            IAPHelper.ApplyConsumableProduct("aql_gold_arcanes_std2");
            // An unknown product id must not throw, and the totals below show it adds nothing.
            IAPHelper.ApplyConsumableProduct("unknown_pack");

            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));
            Assert.Equal(50000, XQContext.Slot.PlayerGold);
            Assert.Equal(15, XQContext.Slot.PlayerArcanes);
        }
    }
}
