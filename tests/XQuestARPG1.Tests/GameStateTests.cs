using System.Linq;
using Xunit;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Tests
{
    public class GameStateTests
    {
        [Fact]
        public void A_saved_slot_loads_back_after_a_restart_with_the_same_hero()
        {
            TestWorld.FreshData();
            XQContext.CreateNewGameSlot(false);
            Hero hero = XQContext.CreateNewHero();
            XQContext.InitNewHeroClass(hero, false, false, true);
            XQContext.TutorialCompleted(hero, 0);
            string slotId = XQContext.Slot.SlotId;

            TestWorld.Restart();
            XQContext.LoadSavedSlot(XQContext.Slots.GetSlotById(slotId));

            Hero loaded = XQContext.Slot.Hero;
            Assert.Equal(hero.Name, loaded.Name);
            Assert.Equal(6, loaded.Stats.UserInt);
            Assert.Equal(XQConsts.EquipCardTypes.Staff01, loaded.EquipmentSlots.Get(XQConsts.EquipSlots.WeaponPrimary).EquipmentType);
            Assert.Equal(XQConsts.SpellCardTypes.Fireball, loaded.Spells.Single().SpellType);
            Assert.Equal("A1BASE", XQContext.Slot.LocationId);
            Assert.Equal(5, XQContext.Slot.Items.Count);
        }
    }
}
