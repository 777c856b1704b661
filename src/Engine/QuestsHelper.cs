/*
 * Declares part of a partial class holding a static string-to-int map.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Engine
{
    public partial class QuestsHelper
    {
        /// <summary>
        /// Static, so every instance shares one map; it stays null until assigned.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, int> keyIndexMap;

        public QuestsHelper()
        {

        }
    }
}
