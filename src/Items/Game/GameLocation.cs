/*
 * Describes a location in a level, identified by its GameObject name. Awake attaches hero-masked
 * RegionTriggerControllers to the optional Exit and Exiting objects. Each one reports through
 * OnActivated with the location id and the action that fired. Awake also hides the hero and ally
 * placeholders, which serve only as markers that other code reads positions from.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    public class GameLocation : MonoBehaviour
    {
        public enum GameLocationActions
        {
            Exit,
            Exiting
        }

        public CharPlaceholder HeroPlaceholder;
        public CharPlaceholder AllyPlaceholder;

        public GameObject Exit;
        public GameObject Exiting;

        public bool IsExitOnly;

        public delegate void OnActivatedDelegate(string locationId, GameLocationActions action);
        public event OnActivatedDelegate OnActivated;

        /// <summary>
        /// Renaming the GameObject changes the location id.
        /// </summary>
        public string LocationId
        {
            get {
                return gameObject.name;
            }
        }
        
        private void Awake ()
        {
            if (Exit != null) {
                Exit.AddComponent<RegionTriggerController>().SetMask(XQContext.Layers.HeroMask).TriggerEnterered += Exit_TriggerEnterered;
            }
            if (Exiting != null) {
                Exiting.AddComponent<RegionTriggerController>().SetMask(XQContext.Layers.HeroMask).TriggerEnterered += Exiting_TriggerEnterered;
            }
            if (HeroPlaceholder != null) {
                HeroPlaceholder.gameObject.SetActive(false);
            }
            if (AllyPlaceholder != null) {
                AllyPlaceholder.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The two handlers are identical except for the action they report.
        /// </summary>
        private bool Exiting_TriggerEnterered(GameObject me, Collider other)
        {
            if (OnActivated != null) {
                OnActivated(LocationId, GameLocationActions.Exiting);
            }

            return false;
        }

        private bool Exit_TriggerEnterered(GameObject me, Collider other)
        {
            if (OnActivated != null) {
                OnActivated(LocationId, GameLocationActions.Exit);
            }

            return false;
        }

    }
}
