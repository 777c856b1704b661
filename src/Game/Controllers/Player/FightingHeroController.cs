namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    /// <summary>
    /// The hero in the duel mini-game.
    /// </summary>
    public class FightingHeroController : FightingBaseController
    {
    }
}
