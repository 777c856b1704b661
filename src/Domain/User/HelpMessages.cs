using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// The help messages the player has already seen, so each is shown once on this device.
    /// </summary>
    public class HelpMessages
    {
        private const string FileName = "xqhelp.xqs";

        public List<string> ShownHelpCodes = new List<string>();

        public static HelpMessages Load()
        {
            return UserDataFile.Load<HelpMessages>(FileName) ?? new HelpMessages();
        }

        public bool IsShown(string helpCode)
        {
            return ShownHelpCodes.Contains(helpCode);
        }

        public void SetShown(string[] helpCodes)
        {
            foreach (string helpCode in helpCodes)
            {
                if (!ShownHelpCodes.Contains(helpCode))
                {
                    ShownHelpCodes.Add(helpCode);
                }
            }

            UserDataFile.Save(FileName, this);
        }
    }
}
