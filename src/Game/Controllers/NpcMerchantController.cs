namespace Zenvodor.XQuestARPG1.Game.Controllers
{
    /// <summary>
    /// Service NPC: GameScene opens the merchant window (shop, identify, sockets) when the hero walks up.
    /// </summary>
    public class NpcMerchantController : NpcSimpleController
    {
    }
}
