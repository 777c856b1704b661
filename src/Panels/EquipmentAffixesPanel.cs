/*
 * Rebuilds the socket grid each time an item is set. The old socket objects are destroyed, then
 * one prefab instance is created per suffix slot, each with a filled or an empty sprite and a
 * level label. A null item, or one with no slots, hides the grid. Errors are logged and not
 * rethrown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Panels
{
    /// <summary>
    /// The sockets of an equipment piece, one per affix slot: a filled socket shows the level of
    /// its gem, an empty one can still be enchanted.
    /// </summary>
    public class EquipmentAffixesPanel : BaseUI
    {
        public GameObject GridItems;
        public GameObject SocketPrefab;
        public Sprite sprSocketEmpty;
        public Sprite sprSocketFilled;

        public void SetCurrentItem(GameCardEquipment equip)
        {
            try
            {
                UIHelper.DestroyChildren(GridItems.transform);
                int slots = equip != null ? equip.SuffixesSlots : 0;
                SetActive(GridItems, slots > 0);
                for (int i = 0; i < slots; i++)
                {
                    // Slot i is filled when the suffix list has an entry at index i. For example,
                    // 3 slots with 1 suffix give one filled socket and two empty ones.
                    EquipmentAffix affix = (equip.Suffixes != null && i < equip.Suffixes.Count) ? equip.Suffixes[i] : null;
                    GameObject socket = Instantiate(SocketPrefab, GridItems.transform);
                    socket.GetComponent<Image>().sprite = affix != null ? sprSocketFilled : sprSocketEmpty;
                    // GetComponentInChildren(true) also searches inactive children, so a label
                    // that was hidden for an empty socket is still found. An empty socket passes
                    // null.
                    SetTextAndActive(socket.GetComponentInChildren<Text>(true), affix != null ? affix.Level.ToString() : null);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
