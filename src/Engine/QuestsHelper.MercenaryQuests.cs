/*
 * Builds the mercenary quests available in the active act: it filters the act's quest list by the
 * current primary quest's sequence, drops completed quests and those whose prerequisite is
 * unfinished, then attaches quest info to the remaining entries.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Stats;
using System.Collections.Generic;
using System.Linq;
//---------
namespace Zenvodor.XQuestARPG1.Engine
{
    public partial class QuestsHelper
    {
        public static List<MercenaryQuestInfo> GetEnabledMercenaryQuests()
        {
            if ((XQContext.ActiveAct != null) && (XQContext.ActiveQuest != null))
            {
                int actId = XQContext.ActiveAct.ActNumber;
                int currentQuestSeq = XQContext.GetCurrentPrimaryQuest().Info.QuestSequence;
                var allQuests = MercenaryStatsHelper.GetMercenaryQuestsInfo(actId);
                // A MinQuestSeq of 0 means no threshold; with current sequence 3, quests needing 0
                // to 3 pass and 4 fails.
                var validQuests = allQuests.Where(x => x.MinQuestSeq == 0 || currentQuestSeq >= x.MinQuestSeq).ToList();
                //Pasada 2 para mirar dependencias y qitar completadas
                for (var i = validQuests.Count - 1; i >= 0; i--)
                {
                    // Walking backwards lets RemoveAt drop entries without shifting ones not yet
                    // visited.
                    var info = validQuests[i];
                    if (XQContext.IsQuestCompleted(info.QuestId))
                    {
                        validQuests.RemoveAt(i);
                    }
                    else
                    {
                        // An empty or null DependOnQuestId means no prerequisite.
                        if (!string.IsNullOrEmpty(info.DependOnQuestId))
                        {
                            if (!XQContext.IsQuestCompleted(info.DependOnQuestId))
                            {
                                validQuests.RemoveAt(i);
                            }
                        }
                    }
                }
                //Populate
                foreach (var info in validQuests)
                {
                    // Info is filled only for quests that survived both filters.
                    info.Info = GetQuestInfo(info.QuestId);
                }
                return validQuests;
            }
            else
            {
                // Callers get null rather than an empty list when there is no active act or quest.
                return null;
            }
        }
    }
}
