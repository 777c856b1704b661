/*
 * Writes one tab-separated record per call to the Unity console and appends the same text to a
 * file under Application.persistentDataPath. LogHeroStats builds its record through Log, so both
 * outputs always match.
 */
using System;
using System.IO;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Chars;

namespace Zenvodor.XQuestARPG1.Common
{
    /// <summary>
    /// Log of the auto-play bot (XQContext.AutoLog): one line per action, written to the console and
    /// appended to automode.log in the data folder.
    /// </summary>
    public class AutoLogEngine
    {
        private string filePath
        {
            get { return Path.Combine(Application.persistentDataPath, "automode.log"); }
        }

        public void Log(string action, string item, object[] values)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + action + "\t" + item;

            if (values != null)
            {
                foreach (object value in values)
                {
                    // Each value goes after a tab by concatenation, so a null element leaves an
                    // empty field, and an empty array gives the same line as null.
                    line += "\t" + value;
                }
            }

            Debug.Log("AUTO " + line);
            // AppendAllText creates the file when it is missing. Any exception it throws comes
            // after the console line is already logged.
            File.AppendAllText(filePath, line + Environment.NewLine);
        }

        public void LogHeroStats(Hero hero)
        {
            Log("HERO", hero.Name, new object[] {
                "LVL " + hero.CharLevel,
                "STR " + hero.Stats.UserStr, "DEX " + hero.Stats.UserDex, "INT " + hero.Stats.UserInt, "CON " + hero.Stats.UserCon,
                "HP " + hero.GetMaxHealthPoints(), "MP " + hero.GetMaxMagicPoints(),
                "DPS " + hero.GetCurrentDamagePerSecond(false).ToString("0.0") });
        }
    }
}
