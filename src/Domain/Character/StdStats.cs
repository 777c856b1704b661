namespace Zenvodor.XQuestARPG1.Domain.Character
{
    /// <summary>
    /// A plain set of the four attributes: current totals, requirements or pending edits. The
    /// Is*Increased flags mark totals raised by equipment.
    /// </summary>
    public class StdStats
    {
        public int Str;
        public int Dex;
        public int Int;
        public int Con;

        public bool IsStrIncreased;
        public bool IsDexIncreased;
        public bool IsIntIncreased;
        public bool IsConIncreased;
    }
}
