namespace Zenvodor.XQuestARPG1.Engine.Handlers
{
    /// <summary>
    /// Outcome of one hit as the scene's combat handlers resolve it. DamageForSplash is the damage
    /// the main target took, from which the attacker's splash damage is taken.
    /// </summary>
    public class CombatHandlerResult
    {
        public bool IsDamaged;
        public int DamageForSplash;
    }
}
