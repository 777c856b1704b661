/*
 * Records a finished quest: its id taken from a QuestStatus and the local time at construction.
 * Equals and GetHashCode both use only QuestId, so the two agree in hashed collections.
 */
using System;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    /// <summary>
    /// Equal by QuestId, so a quest completed twice counts once with Distinct.
    /// </summary>
    public class CompletedQuestStatus
    {
        public string QuestId;
        public DateTime CompletedTime;

        private CompletedQuestStatus()
        {
        }

        public CompletedQuestStatus(QuestStatus quest)
        {
            QuestId = quest.QuestId;
            CompletedTime = DateTime.Now;
        }

        public override bool Equals(object obj)
        {
            CompletedQuestStatus other = obj as CompletedQuestStatus;
            return (other != null && other.QuestId == QuestId);
        }

        public override int GetHashCode()
        {
            // A null QuestId hashes like an empty string, and two null ids are equal.
            return (QuestId ?? string.Empty).GetHashCode();
        }
    }
}
