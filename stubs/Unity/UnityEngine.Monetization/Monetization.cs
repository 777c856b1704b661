// Stands in for Unity Ads' Monetization API (UnityEngine.Monetization): it initialises, but no ad is ever ready or shown.
namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }
    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class PlacementContent
    {
        public string placementId { get; }
        public PlacementContent(string placementId) { this.placementId = placementId; }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public ShowAdPlacementContent(string placementId) : base(placementId) { }

        // No ad network here: the video ends at once without being watched.
        public void Show(ShowAdFinishCallback finishCallback)
        {
            Debug.Log("Ads: no ad to show for " + placementId);
            finishCallback?.Invoke(ShowResult.Failed);
        }
    }

    public static class Monetization
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Ads: initialised " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady(string placementId) => false;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent(placementId);
    }
}
