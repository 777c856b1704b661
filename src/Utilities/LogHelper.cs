using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Utilities
{
    public static class LogHelper
    {
        public static void LogDebug(string message)
        {
            Debug.Log(message);
        }

        // A failure the caller recovers from is logged as a warning (logAsError false).
        public static void LogException(this Exception ex, bool logAsError = true)
        {
            if (logAsError)
                Debug.LogError(ex.ToString());
            else
                Debug.LogWarning(ex.ToString());
        }
    }
}
