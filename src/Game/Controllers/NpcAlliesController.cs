namespace Zenvodor.XQuestARPG1.Game.Controllers
{
    /// <summary>
    /// Service NPC: GameScene sends the hero to hire allies when the hero walks up.
    /// </summary>
    public class NpcAlliesController : NpcSimpleController
    {
    }
}
