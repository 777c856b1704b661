/*
 * Start reads the hero and the mode from XQContext, shows one of the two panels, and wires either
 * the hero pages or the ally browser. In hero mode the list and details panels talk through
 * events: selecting a piece shows it in the details panel, and that panel's buttons equip, compare
 * or unequip it. Each change goes through LoadEquipment, which rebuilds both lists and refreshes
 * the stats page and the displayed hero. Selecting a quest in the journal fills the task list. In
 * hire mode the allies are browsed in a cycle and are hired only after a purse check.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.Status;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Panels;

namespace Zenvodor.XQuestARPG1.Scenes
{
    /// <summary>
    /// The hero's screen, opened from a level or from act selection. In mode Hero: stats, spell
    /// book, equipment worn and carried, consumables and the quest journal; in mode HireAllies
    /// (the level's allies NPC): the allies for hire at the slot's location. Back saves the slot.
    /// </summary>
    public class HeroManagementScene : BaseUIScene
    {
        public GameObject pnlHero;
        public GameObject pnlHireAllies;
        public PlayerGoldArcanesPanel goldPanel;

        public HeroDisplayEnv heroDisplay;
        public HeroDetailsStatsPanel statsPage;
        public HeroDetailsSpellsPanel spellsPage;
        public EquipmentListPanel inventoryList;
        public EquipmentListPanel equippedList;
        public EquipmentDetailsPanel equipmentDetails;
        public ItemListPanel consumablesList;
        public QuestListPanel questList;
        public TaskListPanel taskList;

        public AllyDisplayEnv allyDisplay;
        public Text txtAllyName, txtAllyGold, txtAllyArcanes;

        private Hero hero;
        /// <summary>
        /// The piece whose slot is being compared. The single button of the compare view returns to
        /// it.
        /// </summary>
        private GameCardEquipment comparedItem;
        private List<Ally> allies;
        /// <summary>
        /// An index into allies; ShowAlly keeps it within 0 to Count-1.
        /// </summary>
        private int allyIdx;

        protected override string SceneMusic
        {
            get { return "main-menu-1"; }
        }

        public override void Start()
        {
            base.Start();
            hero = XQContext.Hero;
            bool hireAllies = XQContext.HeroManagementMode == XQConsts.ManagementModes.HireAllies;
            SetActive(pnlHero, !hireAllies);
            SetActive(pnlHireAllies, hireAllies);
            // The bool argument is ignored, so either currency opens the same marketplace.
            goldPanel.OpenIAPDialog += isGold => OpenMarketplace();
            goldPanel.UpdateCurrentGold(false, false);
            if (hireAllies)
            {
                // Allies are looked up for the slot's location and the hero's level, and the first
                // one is shown.
                allies = LevelHelper.GetAlliesForHire(XQContext.LocationId, hero.CharLevel);
                ShowAlly(0);
            }
            else
            {
                InitHero();
            }
        }

        private void InitHero()
        {
            // The stats page's event reloads the equipment lists and the displayed hero.
            statsPage.HeroEquipmentUpdated += LoadEquipment;
            statsPage.SetCurrentHero(hero);
            spellsPage.SetParent(this);
            spellsPage.SetCurrentHero(hero);
            // Both lists send their selection to the same details panel. The mode passed in tells
            // the panel whether the piece is carried or worn, and that decides what its buttons do
            // here.
            inventoryList.OnItemSelected += (item, idx) => ShowEquipment(item, EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementInventory);
            equippedList.OnItemSelected += (item, idx) => ShowEquipment(item, EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementEquipped);
            // Double-right equips and double-left compares. The single button either unequips or
            // leaves compare mode, as set out in EquipmentDetails_SingleClicked.
            equipmentDetails.ButtonDoubleRightClicked += EquipmentDetails_EquipClicked;
            equipmentDetails.ButtonDoubleLeftClicked += EquipmentDetails_CompareClicked;
            equipmentDetails.ButtonSingleClicked += EquipmentDetails_SingleClicked;
            LoadEquipment();
            // Consumables are grouped by item type. OrderBy is a stable sort, so items of the same
            // type keep their context order.
            consumablesList.SetItems(XQContext.Items.OrderBy(x => x.ItemType).ToList());
            questList.OnItemSelected += QuestList_OnItemSelected;
            questList.SetItems(GetJournalQuests());
            questList.SelectFirstItem();
        }

        /// <summary>
        /// The slot's pieces the hero does not wear are the inventory. Worn pieces change the
        /// stats and the hero shown.
        /// </summary>
        private void LoadEquipment()
        {
            // The inventory is every owned piece that is not in the worn list, matched with
            // List.Contains.
            List<GameCardEquipment> equipped = hero.EquipmentSlots.GetAsList();
            inventoryList.SetItems(XQContext.Equipments.Where(x => !equipped.Contains(x)).ToList());
            equippedList.SetItems(equipped);
            // When SelectFirstItem on the inventory returns false, the worn list takes the
            // selection instead.
            if (!inventoryList.SelectFirstItem())
            {
                equippedList.SelectFirstItem();
            }
            statsPage.RefreshData();
            heroDisplay.SetHero(hero, XQContext.IsTutorial);
        }

        private void ShowEquipment(GameCardEquipment item, EquipmentDetailsPanel.EquipmentDetailsModes mode)
        {
            equipmentDetails.SetCurrentMode(mode);
            equipmentDetails.SetCurrentItem(item, 0);
        }

        private void EquipmentDetails_EquipClicked(GameCardEquipment item, int itemIdx)
        {
            // A piece that CardsHelper does not allow for this hero is ignored. An equipped piece
            // is selected again in the worn list, where it now sits after the reload.
            if (CardsHelper.IsEquipmentEquippable(item, hero))
            {
                hero.EquipItem(item, true);
                LoadEquipment();
                equippedList.TrySelectItem(item);
            }
        }

        /// <summary>
        /// Shows the piece worn in the slot of the one compared, until Close.
        /// </summary>
        private void EquipmentDetails_CompareClicked(GameCardEquipment item, int itemIdx)
        {
            // Kept so that the single button of the compare view can go back to it.
            comparedItem = item;
            // LevelHelper maps the piece to its slot, and the hero's piece in that slot is shown
            // in CompareEquipped mode.
            ShowEquipment(hero.EquipmentSlots.Get(LevelHelper.GetEquipmentSlot(item)), EquipmentDetailsPanel.EquipmentDetailsModes.CompareEquipped);
        }

        private void EquipmentDetails_SingleClicked(GameCardEquipment item, int itemIdx)
        {
            // In compare mode the single button returns to the compared piece, shown as carried.
            // Otherwise it unequips the shown piece and selects it in the inventory, where it
            // lands after the reload.
            if (equipmentDetails.Mode == EquipmentDetailsPanel.EquipmentDetailsModes.CompareEquipped)
            {
                ShowEquipment(comparedItem, EquipmentDetailsPanel.EquipmentDetailsModes.HeroManagementInventory);
            }
            else
            {
                hero.UnequipItem(item);
                LoadEquipment();
                inventoryList.TrySelectItem(item);
            }
        }

        /// <summary>
        /// The quests being played, then those of the act already completed.
        /// </summary>
        private List<QuestInfo> GetJournalQuests()
        {
            // Completed quest ids are taken once each, and only those of the active act that are
            // not already listed are added. For example, if quest A is being played and A was
            // completed twice and B once, the list is A, then B.
            List<QuestInfo> quests = GetPlayedQuests().Select(x => x.Info).ToList();
            foreach (string questId in XQContext.Slot.CompletedQuests.Select(x => x.QuestId).Distinct())
            {
                QuestInfo quest = QuestsHelper.GetQuestInfo(questId);
                if (quest.ActNumber == XQContext.ActiveAct.ActNumber && !quests.Exists(x => x.Id == questId))
                {
                    quests.Add(quest);
                }
            }
            return quests;
        }

        private IEnumerable<QuestStatus> GetPlayedQuests()
        {
            // ActiveQuest comes before CurrentPrimaryQuest, and nulls are dropped, so there are
            // zero to two entries.
            return new[] { XQContext.ActiveQuest, XQContext.CurrentPrimaryQuest }.Where(x => x != null);
        }

        /// <summary>
        /// The tasks reached so far, those done marked; every task of a completed quest is done.
        /// </summary>
        private void QuestList_OnItemSelected(QuestInfo quest, int itemIdx)
        {
            if (quest != null)
            {
                // A null status means the quest is not being played: every task is marked done,
                // and lastTaskId is int.MaxValue, so every task is listed.
                QuestStatus status = GetPlayedQuests().FirstOrDefault(x => x.Info == quest);
                foreach (QuestTaskInfo task in quest.Tasks)
                {
                    // The flag is written onto the quest's own task objects, and it is written
                    // again each time a quest is selected.
                    task.IsCompleted = status == null || status.CompletedTasks.Exists(x => x.TaskId == task.Id);
                }
                // For a played quest, tasks are listed up to the first incomplete one. For
                // example, with tasks 1 to 5, tasks 1 and 2 done and a first incomplete id of 3,
                // tasks 1 to 3 are listed and 1 and 2 are marked.
                int lastTaskId = status != null ? status.GetFirstIncompleteTaskId() : int.MaxValue;
                taskList.SetItems(quest, quest.Tasks.Where(x => x.Id <= lastTaskId).ToList());
            }
        }

        private void ShowAlly(int idx)
        {
            // Adding Count before the modulo wraps both ways. With 4 allies, -1 becomes (-1+4)%4 =
            // 3, and 4 becomes 8%4 = 0.
            allyIdx = (idx + allies.Count) % allies.Count;
            Ally ally = allies[allyIdx];
            allyDisplay.SetAlly(ally);
            SetText(txtAllyName, ally.Name);
            SetText(txtAllyGold, ally.HireGoldCost.ToString("#,##0"));
            SetText(txtAllyArcanes, ally.HireArcanesCost.ToString("#,##0"));
        }

        public void ButtonPrevAllyClicked()
        {
            ShowAlly(allyIdx - 1);
        }

        public void ButtonNextAllyClicked()
        {
            ShowAlly(allyIdx + 1);
        }

        /// <summary>
        /// HireAllyAndActivate charges without looking at the purse, so it is checked here. A kind
        /// hired once is listed again for free.
        /// </summary>
        public void ButtonHireClicked()
        {
            Ally ally = allies[allyIdx];
            if (CheckPurse(ally.HireGoldCost, ally.HireArcanesCost))
            {
                XQContext.HireAllyAndActivate(ally);
                goldPanel.UpdateCurrentGold(true, true);
                // The list is fetched again and the same index is shown. ShowAlly wraps the index
                // if the list has become shorter.
                allies = LevelHelper.GetAlliesForHire(XQContext.LocationId, hero.CharLevel);
                ShowAlly(allyIdx);
            }
        }

        /// <summary>
        /// Not while the spell book waits for a confirmation.
        /// </summary>
        public override void ButtonBackClicked()
        {
            if (!spellsPage.IsDialogOpen())
            {
                // The slot is saved with its own save type before the scene is left.
                XQContext.SaveCurrentSlot(XQContext.Slot.SaveType);
                base.ButtonBackClicked();
            }
        }
    }
}
