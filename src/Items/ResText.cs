/*
 * Fills the Text component on the same GameObject with the localized string for ResourceCode. It
 * runs on Awake and again each time LoadLanguageResource is called, for example after the language
 * changes. Keys that start with "help" are looked up in the help resources and all other keys in
 * the UI resources. Problems are logged instead of thrown.
 */
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Utilities;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Items
{
    /// <summary>
    /// This attaches to a resource text
    /// </summary>
    public class ResText : MonoBehaviour
    {
        public string OriginalText = null;

        /// <summary>
        /// Lookup key; when it is null or empty, the text is left unchanged.
        /// </summary>
        public string ResourceCode;

        private void Awake()
        {
            LoadLanguageResource();
        }

        /// <summary>
        /// Force update the language resources
        /// </summary>
        public void LoadLanguageResource()
        {
            try
            {
                if (!string.IsNullOrEmpty(ResourceCode))
                {
                    string value = null;
                    if (ResourceCode.StartsWith("help"))
                    {
                        value = XHelpRes.GetString(ResourceCode);
                    }
                    else
                    {
                        value = XUIRes.GetString(ResourceCode);
                    }
                    if (!string.IsNullOrEmpty(value))
                    {
                        // A lookup that returns the key itself is logged as not found, but the key
                        // is still written into the Text.
                        if (value == ResourceCode)
                        {
                            LogHelper.LogDebug("RESOURCE NOT FOUND: " + ResourceCode + " ON OBJECT:" + (gameObject != null ? gameObject.name : "NULL"));
                        }
                        Text txt = this.gameObject.GetComponent<Text>();
                        if (txt != null)
                        {
                            txt.text = value;
                        }
                        else
                        {
                            LogHelper.LogDebug("RESOURCE TEXT IS NOT ATTACHED TO TEXT OBJECT: " + ResourceCode + " ON OBJECT:" + (gameObject != null ? gameObject.name : "NULL"));
                        }
                    }
                    else
                    {
                        LogHelper.LogDebug("RESOURCE STRING IS EMPTY: " + ResourceCode + " ON OBJECT:" + (gameObject != null ? gameObject.name : "NULL"));
                    }
                }
            }
            catch (Exception)
            {
                LogHelper.LogDebug("Error loading resource: " + ResourceCode + " ON OBJECT:" + (gameObject != null ? gameObject.name : "NULL"));
            }
        }
    }
}
