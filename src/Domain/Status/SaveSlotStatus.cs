using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Common.Statistics;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Domain.User;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    /// <summary>
    /// Everything a save slot keeps: hero, ally, inventory, money, quest progress and location. It
    /// is saved as one JSON file (SaveSlotInfo.FileName); an item that is both owned and equipped
    /// stays one object after loading.
    /// </summary>
    public class SaveSlotStatus
    {
        public string SlotId;
        [JsonIgnore]
        public bool IsNewSlot;
        public bool IsTutorialSkipped;
        // Start of the play time not yet added to the totals.
        [JsonIgnore]
        public DateTime LoadTime;
        public XQConsts.SlotSaveTypes SaveType;
        public int GameDifficulty;

        public Hero Hero;
        public Ally Ally;
        public List<HiredAllyStatus> HiredAllies;

        public int PlayerGold;
        public int PlayerArcanes;
        public List<GameCardEquipment> Equipments;
        public List<GameCardItem> Items;
        // Affixes extracted from equipment, waiting to be set in another.
        public List<EquipmentAffix> Affixes;

        public ActStatus ActiveAct;
        public QuestStatus ActiveQuest;
        public QuestTaskStatus ActiveTask;
        // The primary quest parked while a side or mercenary quest is played.
        public QuestStatus CurrentPrimaryQuest;
        public string ReturnFromSideQuestId;
        public List<CompletedActStatus> CompletedActs;
        public List<CompletedQuestStatus> CompletedQuests;

        public string LocationId;
        public int SaveCheckpointId;
        public TeleportStatus Teleport;

        // Quests whose in-game video reward was already given.
        public List<string> VideoRewardQuestIds;
        public SaveSlotStats Stats;

        public SaveSlotStatus()
        {
            Equipments = new List<GameCardEquipment>();
            Items = new List<GameCardItem>();
            Affixes = new List<EquipmentAffix>();
            CompletedActs = new List<CompletedActStatus>();
            CompletedQuests = new List<CompletedQuestStatus>();
            VideoRewardQuestIds = new List<string>();
            Stats = new SaveSlotStats();
        }

        public static SaveSlotStatus Load(SaveSlotInfo slotInfo)
        {
            return UserDataFile.Load<SaveSlotStatus>(slotInfo.FileName);
        }

        public void Save(SaveSlotInfo slotInfo)
        {
            if (Hero != null) { Hero.PrepareForSave(); }
            if (Ally != null) { Ally.PrepareForSave(); }

            UserDataFile.Save(slotInfo.FileName, this);
        }

        /// <summary>
        /// Rebuilds what the file does not keep: card and character definitions, and the quest
        /// and task infos from the quest table.
        /// </summary>
        public void InitAfterLoad()
        {
            if (Hero != null) { Hero.Init(); }
            if (Ally != null) { Ally.Init(); }

            Equipments.ForEach(x => x.Init());
            Items.ForEach(x => x.Init());
            Affixes.ForEach(x => x.Init());

            if (ActiveQuest != null)
            {
                ActiveQuest.Info = QuestsHelper.GetQuestInfo(ActiveQuest.QuestId);

                if (ActiveTask != null)
                {
                    ActiveTask.Info = ActiveQuest.Info.Tasks.Find(x => x.Id == ActiveTask.TaskId);
                }
            }

            if (CurrentPrimaryQuest != null)
            {
                CurrentPrimaryQuest.Info = QuestsHelper.GetQuestInfo(CurrentPrimaryQuest.QuestId);
            }
        }

        public int GetPotionsCount(bool isHp)
        {
            XQConsts.ItemCardTypes first = (isHp ? XQConsts.ItemCardTypes.PotionHP01 : XQConsts.ItemCardTypes.PotionMP01);
            XQConsts.ItemCardTypes last = (isHp ? XQConsts.ItemCardTypes.PotionHP05 : XQConsts.ItemCardTypes.PotionMP05);

            return Items.FindAll(x => x.ItemType >= first && x.ItemType <= last).Count;
        }

        public bool HasVideoReward(string questId)
        {
            return VideoRewardQuestIds.Contains(questId);
        }

        public int GetStatsWatchedRewardedVideos()
        {
            return Stats.WatchedActCompletedAds + Stats.WatchedQuestCompletedAds + VideoRewardQuestIds.Count;
        }

        public int GetStatsPurchasedIAPs()
        {
            return Stats.PurchasedIaps.Count;
        }
    }
}
