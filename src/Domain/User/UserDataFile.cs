using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Domain.User
{
    /// <summary>
    /// The game's JSON files in Application.persistentDataPath. An object referenced twice in one
    /// file (an equipped item that is also in the inventory) is read back as one object.
    /// </summary>
    public static class UserDataFile
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
            NullValueHandling = NullValueHandling.Ignore
        };

        private static string GetPath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName);
        }

        /// <summary>
        /// Null when the file is missing or unreadable.
        /// </summary>
        public static T Load<T>(string fileName) where T : class
        {
            try
            {
                string path = GetPath(fileName);

                if (File.Exists(path))
                {
                    return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), settings);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }

            return null;
        }

        public static void Save(string fileName, object data)
        {
            File.WriteAllText(GetPath(fileName), JsonConvert.SerializeObject(data, Formatting.Indented, settings));
        }

        public static void Delete(string fileName)
        {
            File.Delete(GetPath(fileName));
        }
    }
}
