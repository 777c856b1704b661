// Stand-in for UnityEngine.Application and the player settings around it (SystemLanguage, Screen, QualitySettings, RenderSettings).
using System;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage { Arabic, Chinese, Dutch, English, French, German, Greek, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, Turkish, Unknown }

    public static class Application
    {
        // XQ_DATA_DIR, else XQData under the working directory; created on demand.
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("XQ_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "XQData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        /// <summary>
        /// This is fixed to English whatever the machine's language, unlike Unity, which reports
        /// the device's language.
        /// </summary>
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static string identifier => "com.DefaultCompany.XQuestARPG1";
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1920 by 1080; Unity reports the real screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static int antiAliasing { get; set; }
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }
}
