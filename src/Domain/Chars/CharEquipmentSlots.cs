using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Domain.Chars
{
    /// <summary>
    /// The equipment a character wears, one card per slot. Saved with the character; an equipped
    /// card that is also in the slot's inventory is the same object.
    /// </summary>
    public class CharEquipmentSlots
    {
        [JsonProperty("sls")]
        public Dictionary<XQConsts.EquipSlots, GameCardEquipment> Slots;

        public CharEquipmentSlots()
        {
            Slots = new Dictionary<XQConsts.EquipSlots, GameCardEquipment>();
        }

        /// <summary>
        /// After loading: drops empty entries and rebuilds each card's definition.
        /// </summary>
        public void Init()
        {
            if (Slots == null)
            {
                Slots = new Dictionary<XQConsts.EquipSlots, GameCardEquipment>();
            }

            foreach (XQConsts.EquipSlots slot in Slots.Keys.ToList())
            {
                if (Slots[slot] == null)
                {
                    Slots.Remove(slot);
                }
                else
                {
                    Slots[slot].Init();
                }
            }
        }

        /// <summary>
        /// The worn cards in slot order, so the primary weapon comes first.
        /// </summary>
        public List<GameCardEquipment> GetAsList()
        {
            return Slots.OrderBy(x => x.Key).Select(x => x.Value).Where(x => x != null).ToList();
        }

        public GameCardEquipment Get(XQConsts.EquipSlots slot)
        {
            GameCardEquipment equip;
            return Slots.TryGetValue(slot, out equip) ? equip : null;
        }

        /// <summary>
        /// A null card empties the slot.
        /// </summary>
        public void Set(XQConsts.EquipSlots slot, GameCardEquipment equip)
        {
            if (equip == null)
            {
                Slots.Remove(slot);
            }
            else
            {
                Slots[slot] = equip;
            }
        }
    }
}
