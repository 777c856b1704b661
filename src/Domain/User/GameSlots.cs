/*
 * Keeps the index of save slots in its own JSON file, where each entry names the file holding that
 * slot's data. Deleting a slot removes its data file and its entry, then rewrites the index.
 */
using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Domain.Status;

namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// The list of saved slots. Each slot's own data is in the file its entry names.
    /// </summary>
    public class GameSlots
    {
        private const string FileName = "xvss_slots.xqs";

        public List<SaveSlotInfo> SavedSlotsInfos = new List<SaveSlotInfo>();

        public static GameSlots Load()
        {
            return UserDataFile.Load<GameSlots>(FileName) ?? new GameSlots();
        }

        public void Save()
        {
            UserDataFile.Save(FileName, this);
        }

        public SaveSlotInfo GetSlotById(string slotId)
        {
            // Null when no entry has that id; with duplicate ids the first entry is returned.
            return SavedSlotsInfos.Find(x => x.SlotId == slotId);
        }

        public void DeleteSlotById(string slotId)
        {
            SaveSlotInfo slotInfo = GetSlotById(slotId);

            if (slotInfo != null)
            {
                // The data file goes first, so if the delete throws, the entry stays and the index
                // is not rewritten.
                UserDataFile.Delete(slotInfo.FileName);
                SavedSlotsInfos.Remove(slotInfo);
                Save();
            }
        }

        public void DeleteAll()
        {
            foreach (SaveSlotInfo slotInfo in SavedSlotsInfos)
            {
                UserDataFile.Delete(slotInfo.FileName);
            }

            // Cleared after the loop, because removing entries inside the foreach would break the
            // enumeration.
            SavedSlotsInfos.Clear();
            Save();
        }
    }
}
