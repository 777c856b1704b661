using UnityEngine;
using System.Collections;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// Barrel, crate or vase that the hero smashes. An optional "Broken" child replaces the
    /// "Intact" one when the object breaks; the object is removed a few seconds later. Loot and the
    /// saved state are handled by GameScene.HandleBreakableAttacked.
    /// </summary>
    public class BreakableObject : MonoBehaviour
    {
        private const float WAIT_BEFORE_DESTROY = 3.0f;

        public bool HasBeenOpened;
        public int ObjectId;

        private GameObject intact;
        private GameObject broken;

        public virtual bool IsOpenableItem
        {
            get {
                return false;
            }
        }

        protected virtual void Awake ()
        {
            intact = gameObject.FindByName("Intact");
            broken = gameObject.FindByName("Broken");
            if (broken != null) {
                broken.SetActive(false);
            }
        }

        public virtual void BreakObject ()
        {
            try {
                if (!HasBeenOpened) {
                    HasBeenOpened = true;

                    // Hits and the hero stop colliding with it at once.
                    gameObject.SetLayerRecursively(XQContext.Layers.BreakablesOpened);
                    foreach (Collider c in gameObject.GetComponentsInChildren<Collider>()) {
                        c.enabled = false;
                    }
                    if (intact != null) {
                        intact.SetActive(false);
                    }
                    if (broken != null) {
                        broken.SetActive(true);
                    }
                    StartCoroutine(DestroySelf());
                }
            } catch (System.Exception ex) {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        private IEnumerator DestroySelf ()
        {
            yield return new WaitForSeconds(WAIT_BEFORE_DESTROY);
            Destroy(gameObject);
        }
    }
}
