// Stands in for Unity Ads (UnityEngine.Advertisements): it initialises, but no ad is ever ready or shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Ads: initialised " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady(string placementId) => false;

        // No ad network here: the video ends at once without being watched.
        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ads: no ad to show for " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Failed);
        }
    }
}
