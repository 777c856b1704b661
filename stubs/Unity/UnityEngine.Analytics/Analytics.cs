// Stands in for Unity Analytics (UnityEngine.Analytics): each custom event is written to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, InvalidData }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (string.IsNullOrEmpty(customEventName)) return AnalyticsResult.InvalidData;
            var data = eventData == null ? "" : " {" + string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value)) + "}";
            Debug.Log("Analytics: " + customEventName + data);
            return AnalyticsResult.Ok;
        }
    }
}
