namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// A chest (IsOpenable) or a breakable opened in a location, by its index in the scene. Equal
    /// when all three values are equal, so a list finds it with Contains.
    /// </summary>
    public class QuestOpenable
    {
        public string LocationId;
        public int ObjectId;
        public bool IsOpenable;

        public QuestOpenable()
        {
        }

        public QuestOpenable(string locationId, int objectId, bool isOpenable)
        {
            LocationId = locationId;
            ObjectId = objectId;
            IsOpenable = isOpenable;
        }

        public override bool Equals(object obj)
        {
            QuestOpenable other = obj as QuestOpenable;
            return (other != null && other.LocationId == LocationId && other.ObjectId == ObjectId && other.IsOpenable == IsOpenable);
        }

        public override int GetHashCode()
        {
            return ((LocationId ?? string.Empty).GetHashCode() * 31 + ObjectId) * 2 + (IsOpenable ? 1 : 0);
        }
    }
}
