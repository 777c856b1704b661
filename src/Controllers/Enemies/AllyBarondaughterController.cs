using UnityEngine;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// The baron's daughter, escorted in a quest: she only follows the hero, her weapons hidden,
    /// until the quest hands them to her (EnableWeapons); from then on she fights. Her weapons are
    /// the model's children whose names start with "Weapon".
    /// </summary>
    public class AllyBarondaughterController : AllyController
    {
        private void Awake()
        {
            isArmed = false;
        }

        protected override void Initialize()
        {
            if (!isInitialized)
            {
                base.Initialize();
                ShowWeapons(isArmed);
            }
        }

        public void EnableWeapons()
        {
            isArmed = true;
            ShowWeapons(true);
        }

        private void ShowWeapons(bool visible)
        {
            foreach (Transform child in gameObject.GetComponentsInChildren<Transform>(true))
            {
                if (child != transform && child.name.StartsWith("Weapon"))
                {
                    child.gameObject.SetActive(visible);
                }
            }
        }
    }
}
