using UnityEngine;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// Trigger region: raises TriggerEnterered when a collider on one of the mask's layers enters.
    /// A handler that returns true ends the region, so it fires only once.
    /// </summary>
    public class RegionTriggerController : MonoBehaviour
    {
        public delegate bool TriggerEntereredDelegate(GameObject me, Collider other);
        public event TriggerEntereredDelegate TriggerEnterered;

        private LayerMask mask;

        public RegionTriggerController SetMask(LayerMask mask)
        {
            this.mask = mask;
            return this;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (other == null || TriggerEnterered == null || (mask.value & (1 << other.gameObject.layer)) == 0)
            {
                return;
            }

            // Unity still sends trigger messages to a disabled component, so a finished region
            // removes itself.
            if (TriggerEnterered(gameObject, other))
            {
                Destroy(this);
            }
        }
    }
}
