using ControlFreak2;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    /// <summary>
    /// The hero in the duel mini-game: the rig's buttons Attack1 to Attack3 strike low, medium
    /// and high, one strike a frame.
    /// </summary>
    public class FightingHeroController : FightingBaseController
    {
        protected override void FightInReach()
        {
            for (int i = 1; i <= 3; i++)
            {
                if (CF2Input.GetButtonDown("Attack" + i))
                {
                    Strike((StrikeTiers)(i - 1));
                    break;
                }
            }
        }
    }
}
