namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// The player's options, shared by every slot.
    /// </summary>
    public class GameSettings
    {
        private const string FileName = "xqsettings.xqs";

        // "en", "it", "fr", "de", "es" or "ru"; empty until the language is first chosen.
        public string AppLanguage;
        public bool IsSoundOn = true;
        public bool IsMusicOn = true;
        public bool IsTutorialPlayed;
        public bool IsFPSLimitEnabled;
        public bool IsBloodDisabled;
        // 0 low, 1 medium, 2 high; below 0 until chosen.
        public int QualityLevel = -1;
        // 0 default, 1 far, 2 near.
        public int CameraDistance;

        public static GameSettings Load()
        {
            return UserDataFile.Load<GameSettings>(FileName) ?? new GameSettings();
        }

        public void Save()
        {
            UserDataFile.Save(FileName, this);
        }
    }
}
