namespace Zenvodor.XQuestARPG1.Domain.Status
{
    /// <summary>
    /// Where the hero left from when teleported back to base, to return through the base teleport.
    /// </summary>
    public class TeleportStatus
    {
        public string LocationId;
        // Manual teleport: return to the saved position instead of the task start.
        public bool UseCustomPosition;
        public string QuestId;
        public int TaskId;
        public float PosX;
        public float PosY;
        public float PosZ;
    }
}
