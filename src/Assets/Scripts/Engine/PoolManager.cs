using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;

namespace Assets.Scripts.Engine
{
    /// <summary>
    /// Pool of the short-lived combat effects (blood) of a level. Pooled objects are children of
    /// the pool; an effect that is done deactivates itself (CoroutineBehavior.DestroyFromPool) and
    /// is free for the next Spawn, so a fight does not keep creating and destroying objects.
    /// </summary>
    public class PoolManager : MonoBehaviour
    {
        // The hit's blood (a BloodEffect or BloodEffectParticle prefab) and its splat on the ground.
        public const string BLOOD_EFFECT = "Particles/Blood/BloodEffect";
        public const string BLOOD_SPLAT = "Particles/Blood/BloodSplat";

        private const int PRELOAD_COUNT = 5;

        private readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

        /// <summary>
        /// Readies a few of each blood effect before the fight. A scene without actions has no
        /// fights, and with blood off in the settings none is shown, so nothing is readied then.
        /// </summary>
        public void InitalizePool(bool isActionsDisabled)
        {
            if (isActionsDisabled || (XQContext.Settings != null && XQContext.Settings.IsBloodDisabled))
            {
                return;
            }
            foreach (string path in new string[] { BLOOD_EFFECT, BLOOD_SPLAT })
            {
                for (int i = 0; i < PRELOAD_COUNT; i++)
                {
                    CreateInstance(path).SetActive(false);
                }
            }
        }

        /// <summary>
        /// A free pooled copy of the prefab (a new one when all are in use), placed and active.
        /// </summary>
        public GameObject Spawn(string prefabPath, Vector3 position, Quaternion rotation)
        {
            GameObject go = null;
            foreach (GameObject pooled in GetPool(prefabPath))
            {
                if (pooled != null && !pooled.activeSelf)
                {
                    go = pooled;
                    break;
                }
            }
            if (go == null)
            {
                go = CreateInstance(prefabPath);
            }
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.SetActive(true);
            return go;
        }

        private List<GameObject> GetPool(string prefabPath)
        {
            List<GameObject> pool;
            if (!pools.TryGetValue(prefabPath, out pool))
            {
                pool = new List<GameObject>();
                pools[prefabPath] = pool;
            }
            return pool;
        }

        private GameObject CreateInstance(string prefabPath)
        {
            int slash = prefabPath.LastIndexOf('/');
            Transform t = LevelPrefabs.CreateInstance<Transform>(prefabPath.Substring(0, slash), prefabPath.Substring(slash + 1), transform);
            GetPool(prefabPath).Add(t.gameObject);
            return t.gameObject;
        }
    }
}
