using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Utilities
{
    /// <summary>
    /// Sight and range queries of the AI and of the attacks. Candidates are the scene's active
    /// colliders and characters whose layer is in the target mask; distances are measured on the
    /// ground plane, and results come closest first.
    /// </summary>
    public static class AIUtils
    {
        /// <summary>
        /// Distance to the target picked by the last GetClosestAttackTarget call (float.MaxValue
        /// when it found none). Attack code reads it right after asking for its auto target.
        /// </summary>
        public static float LastDistance = float.MaxValue;

        public static Vector3 GetObjectCenterPosition(GameObject obj)
        {
            CharBaseController character = obj.GetComponent<CharBaseController>();
            if (character != null)
            {
                return obj.transform.position + new Vector3(0f, character.ColliderHeight * 0.5f, 0f);
            }
            return obj.transform.position;
        }

        public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
        {
            return Quaternion.Euler(angles) * (point - pivot) + pivot;
        }

        /// <summary>
        /// Objects within distance and inside the cone of angle degrees around origin's forward
        /// (360 or more: all around). useTargetRadius measures to the target's body instead of its
        /// centre; checkVisibility drops targets hidden behind a layer that ignoreMask does not
        /// list. Dead characters are never in sight.
        /// </summary>
        public static List<GameObject> GetObjectsInSight(Transform origin, Vector3 sightOffset, float angle, float distance, LayerMask targetMask, Vector3 targetOffset, LayerMask ignoreMask, bool useTargetRadius = true, bool checkVisibility = false)
        {
            Vector3 eye = origin.position + sightOffset;
            int blockingMask = ~(ignoreMask.value | targetMask.value);
            var found = new List<KeyValuePair<float, GameObject>>();
            foreach (GameObject obj in GetCandidates(origin, targetMask))
            {
                CharBaseController character = obj.GetComponent<CharBaseController>();
                if (character != null && !character.IsPlaying)
                {
                    continue;
                }
                float dist = GetReachDistance(origin, obj, character, useTargetRadius);
                if (dist > distance)
                {
                    continue;
                }
                Vector3 dir = obj.transform.position - origin.position;
                dir.y = 0f;
                if (angle < 360f && dir.sqrMagnitude > 0.0001f && Vector3.Angle(origin.forward, dir) > angle * 0.5f)
                {
                    continue;
                }
                RaycastHit hit;
                if (checkVisibility && Physics.Linecast(eye, obj.transform.position + targetOffset, out hit, blockingMask) && hit.transform != obj.transform)
                {
                    continue;
                }
                found.Add(new KeyValuePair<float, GameObject>(dist, obj));
            }
            return found.OrderBy(x => x.Key).Select(x => x.Value).ToList();
        }

        public static List<CharBaseController> GetCharactersInSight(Transform origin, Vector3 sightOffset, float angle, float distance, LayerMask targetMask, Vector3 targetOffset, LayerMask ignoreMask, bool useTargetRadius, bool checkVisibility)
        {
            return GetObjectsInSight(origin, sightOffset, angle, distance, targetMask, targetOffset, ignoreMask, useTargetRadius, checkVisibility)
                .Select(x => x.GetComponent<CharBaseController>()).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Characters whose centre lies within distance of origin + offset, in any direction.
        /// </summary>
        public static List<CharBaseController> GetCharactersInRange(Transform origin, Vector3 offset, float distance, LayerMask mask, bool includeDead)
        {
            Vector3 center = origin.position + offset;
            return GetCandidates(origin, mask).Select(x => x.GetComponent<CharBaseController>())
                .Where(x => x != null && (includeDead || x.IsPlaying) && Vector3.Distance(center, GetObjectCenterPosition(x.gameObject)) <= distance)
                .OrderBy(x => Vector3.Distance(center, x.transform.position)).ToList();
        }

        /// <summary>
        /// The target to attack among the objects in sight: the current target while it is still
        /// there, so the aim does not jump between foes at nearly the same distance, else the
        /// closest character, else the closest object (a breakable). Ranged attacks need a free
        /// line of fire. Sets LastDistance.
        /// </summary>
        public static GameObject GetClosestAttackTarget(Transform origin, Vector3 sightOffset, float angle, float radius, LayerMask targetMask, Vector3 targetOffset, LayerMask ignoreMask, bool useTargetRadius, GameObject currentTarget, bool isRanged)
        {
            List<GameObject> inSight = GetObjectsInSight(origin, sightOffset, angle, radius, targetMask, targetOffset, ignoreMask, useTargetRadius, isRanged);
            GameObject target = null;
            if (currentTarget != null && inSight.Contains(currentTarget))
            {
                target = currentTarget;
            }
            else if (inSight.Count > 0)
            {
                target = inSight.FirstOrDefault(x => x.GetComponent<CharBaseController>() != null) ?? inSight[0];
            }
            LastDistance = (target != null ? GetReachDistance(origin, target, target.GetComponent<CharBaseController>(), useTargetRadius) : float.MaxValue);
            return target;
        }

        private static IEnumerable<GameObject> GetCandidates(Transform origin, LayerMask mask)
        {
            return Object.FindObjectsOfType<Collider>().Where(x => x.enabled).Select(x => x.gameObject)
                .Concat(Object.FindObjectsOfType<CharBaseController>().Select(x => x.gameObject))
                .Distinct()
                .Where(x => (mask.value & (1 << x.layer)) != 0 && !x.transform.IsChildOf(origin));
        }

        private static float GetReachDistance(Transform origin, GameObject obj, CharBaseController character, bool useTargetRadius)
        {
            Vector3 d = obj.transform.position - origin.position;
            d.y = 0f;
            float dist = d.magnitude;
            if (useTargetRadius && character != null)
            {
                dist -= character.ColliderRadius;
            }
            return dist;
        }
    }
}
