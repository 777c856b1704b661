namespace Zenvodor.XQuestARPG1.Domain.Quests
{
    public class QuestDialogueLine
    {
        // Speaker: "CHS0" the hero, "CHS1" the hero's ally, "NONE" no speaker, else an NPC "CHnn".
        public string CharId;
        public string LineText;
        // Filled from QuestsHelper.GetCharsNames(); shown through QuestsHelper.GetCharName(line).
        public string CharName;
    }
}
