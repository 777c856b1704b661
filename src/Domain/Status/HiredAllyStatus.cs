/*
 * An ally's hire record: its kind and level, what it cost, and where and during which quest.
 */
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Status
{
    public class HiredAllyStatus
    {
        public XQConsts.AllyTypes AllyType;
        public int HireCharLevel;
        public int HireGoldCost;
        public int HireArcanesCost;
        public string HireLocationId;
        public string HireQuestId;
    }
}
