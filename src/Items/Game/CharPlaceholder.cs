using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    /// <summary>
    /// Marks where a character appears (hero, ally, quest ally). Its Placeholder child is the
    /// editor mesh that stands in for the character until the real one is built.
    /// </summary>
    public class CharPlaceholder : MonoBehaviour
    {
        public Placeholder Placeholder;

        protected void Awake()
        {
            if (Placeholder == null)
            {
                Placeholder = GetComponentInChildren<Placeholder>(true);
            }
        }
    }
}
