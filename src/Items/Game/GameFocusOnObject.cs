/*
 * Creates a one-shot focus trigger. Awake attaches a RegionTriggerController to the first child
 * collider it finds, masked to the hero layer. When that controller fires, this object raises
 * OnActivated with itself, so the listener can read FocusObjectId, FocusObject and AllowRespawn.
 * It then destroys itself.
 */
using UnityEngine;

using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    public class GameFocusOnObject : MonoBehaviour
    {
        public string FocusObjectId;
        public bool AllowRespawn;
        public GameObject FocusObject;

        public delegate void OnActivatedDelegate (GameFocusOnObject focusObj);
        public event OnActivatedDelegate OnActivated;

        private void Awake ()
        {
            try {
                Collider triggerCollider = GetComponentInChildren<Collider>();
                if (triggerCollider != null) {
                    // Without a child collider, no trigger is wired and the object never
                    // activates; only a debug message is logged.
                    triggerCollider.gameObject.AddComponent<RegionTriggerController>().SetMask(XQContext.Layers.HeroMask).TriggerEnterered += TriggerRegion_TriggerEnterered;
                } else {
                    LogHelper.LogDebug("ATTENTION! GameFocusOnObject without collider!");
                }
            } catch (System.Exception exc) {
                LogHelper.LogDebug("Error: " + exc);
            }
        }

        /// <summary>
        /// The object is destroyed even when nobody is subscribed, so the trigger can fire at most
        /// once.
        /// </summary>
        private bool TriggerRegion_TriggerEnterered(GameObject me, Collider other)
        {
            try {
                if (OnActivated != null) {
                    OnActivated(this);
                }
                Destroy(gameObject);
            } catch (System.Exception exc) {
                LogHelper.LogDebug("Error: " + exc);
            }
            return true;
        }


    }
}
