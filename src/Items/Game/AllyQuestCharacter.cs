using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    /// <summary>
    /// Placeholder of an ally that fights beside the hero during a quest; GameScene.InitQuestAllies
    /// builds an ally of AllyType on it.
    /// </summary>
    public class AllyQuestCharacter : CharPlaceholder
    {
        public XQConsts.AllyTypes AllyType;
    }
}
