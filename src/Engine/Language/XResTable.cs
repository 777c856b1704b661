/*
 * Looks up localized strings from a named JSON resource, loading the current-language and English
 * tables lazily on the first GetString call. Reset drops both tables, so the next lookup reloads
 * them in whatever language is then current, which is what a language change needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Engine.Language
{
    // One string table per language, shipped as the embedded JSON file "<name>.<language>.json".
    // A key is looked up in the current language, then in English; the key itself is the last fallback.
    public class XResTable
    {
        private readonly string name;
        private Dictionary<string, string> current;
        private Dictionary<string, string> english;

        public XResTable(string name)
        {
            this.name = name;
        }

        public string GetString(string key)
        {
            if (key == null)
                return null;

            // Both tables load together, so testing current alone is enough; for English, one
            // dictionary serves as both.
            if (current == null)
            {
                string language = XQHelper.GetCurrentLanguage();
                current = Load(language);
                english = (language == "en" ? current : Load("en"));
            }

            string value;
            if (current.TryGetValue(key, out value) || english.TryGetValue(key, out value))
                return value;
            return key;
        }

        public void Reset()
        {
            current = null;
            english = null;
        }

        private Dictionary<string, string> Load(string language)
        {
            Assembly assembly = typeof(XResTable).Assembly;
            using (Stream stream = assembly.GetManifestResourceStream(name + "." + language + ".json"))
            {
                // A missing resource gives an empty table, so lookups fall through to English or
                // the key instead of throwing.
                if (stream == null)
                    return new Dictionary<string, string>();
                using (var reader = new StreamReader(stream))
                    return JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd());
            }
        }
    }
}
