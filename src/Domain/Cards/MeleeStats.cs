namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// Melee reach of a weapon beyond the standard distance.
    /// </summary>
    public class MeleeStats
    {
        public float ExtraRange;
    }
}
