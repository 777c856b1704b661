namespace Zenvodor.XQuestARPG1.Game.Controllers
{
    /// <summary>
    /// Service NPC: GameScene opens the respec window (stats and skills for arcanes) when the hero walks up.
    /// </summary>
    public class NpcRespecController : NpcSimpleController
    {
    }
}
