/*
 * Keeps one ring object for the hero's target. SetTarget stores the target and loads the ring
 * prefab the first time a target is given. UpdateMarker then runs at once and after each frame's
 * updates: it drops a target that is inactive or no longer playing, and either places the ring at
 * the target's feet or hides it.
 */
using UnityEngine;

namespace Assets.Scripts.Game.Controllers
{
    /// <summary>
    /// Marks the hero's current target with a ring on the ground under it. The ring hides when
    /// there is no target or the target is gone or dead.
    /// </summary>
    public class TargetController : MonoBehaviour
    {
        private GameObject marker;
        private GameObject target;

        public void SetTarget(GameObject newTarget)
        {
            target = newTarget;
            if (marker == null && target != null)
            {
                // Loaded only once. If the resource is missing, marker stays null and no ring is
                // shown, but targets are still tracked.
                GameObject prefab = Resources.Load<GameObject>("GameScene/Characters/TargetMarker");
                if (prefab != null)
                {
                    marker = Instantiate(prefab);
                    marker.name = "TargetMarker";
                }
            }
            UpdateMarker();
        }

        private void LateUpdate()
        {
            UpdateMarker();
        }

        private void UpdateMarker()
        {
            if (target != null)
            {
                CharBaseController character = target.GetComponent<CharBaseController>();
                if (!target.activeInHierarchy || (character != null && !character.IsPlaying))
                {
                    // The target is cleared for good, so the ring does not come back on its own if
                    // the character plays again; a new SetTarget is needed.
                    target = null;
                }
            }
            if (marker != null)
            {
                marker.SetActive(target != null);
                if (target != null)
                {
                    marker.transform.position = target.transform.position + new Vector3(0f, 0.05f, 0f);
                }
            }
        }

        private void OnDestroy()
        {
            if (marker != null)
            {
                // The ring was instantiated without a parent, so it is not destroyed along with
                // this object and has to be removed here.
                Destroy(marker);
            }
        }
    }
}
