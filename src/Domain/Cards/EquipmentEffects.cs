namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// The base values of an equipment card, from the equipment table (affixes come on top).
    /// </summary>
    public class EquipmentEffects
    {
        public int DamageMin;
        public int DamageMax;
        public int DurabilityMax;
        public int ArmorClass;
        public int BlockPct;
        public int MoveSpeedPct;
        public int SplashPct;
        public int MaxAffixes;
        public int IncreaseInventorySize;
    }
}
