namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    /// <summary>
    /// Levels of a location (see QuestsHelper.GetLocationById). Rewards are one level below the
    /// monsters, as in the mercenary quests.
    /// </summary>
    public class LocationInfo
    {
        public string Id;
        public int MonsterMinAreaLevel;
        public int MonsterMaxAreaLevel;
        public int RewardMinAreaLevel;
        public int RewardMaxAreaLevel;
        public int AllyLevel;

        public LocationInfo(string id, int monsterMinLevel, int monsterMaxLevel, int allyLevel)
        {
            Id = id;
            MonsterMinAreaLevel = monsterMinLevel;
            MonsterMaxAreaLevel = monsterMaxLevel;
            RewardMinAreaLevel = (monsterMinLevel > 1 ? monsterMinLevel - 1 : 1);
            RewardMaxAreaLevel = (monsterMaxLevel > 1 ? monsterMaxLevel - 1 : 1);
            AllyLevel = allyLevel;
        }
    }
}
