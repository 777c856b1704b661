using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Common.Statistics
{
    /// <summary>
    /// Ads watched and purchases made while playing a slot, for analytics.
    /// </summary>
    public class SaveSlotStats
    {
        public int WatchedActCompletedAds;
        public int WatchedQuestCompletedAds;
        public List<string> PurchasedIaps = new List<string>();

        public void AddPurchasedIap(string productId)
        {
            PurchasedIaps.Add(productId);
        }
    }
}
