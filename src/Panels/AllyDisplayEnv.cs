/*
 * Shows a 3D model of an ally inside a menu scene. Start moves the container to the tablet or
 * phone holder, depending on IsScreen43, and sets the background's x scale to 2.1 when
 * IsScreenHighRatio is set. SetAlly then replaces whatever model sits under the container with a
 * fresh copy of the ally's prefab, or hides the container when there is no ally.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class AllyDisplayEnv : MonoBehaviour
    {
        public Transform allyContainer;

        [HideInInspector]
        public GameObject AllyVisual;

        public Transform phoneHolder;
        public Transform tabletHolder;

        public GameObject bgImage;

        /// <summary>
        /// Multiplies the prefab's own scale, so a prefab at scale 1 is shown at 0.9.
        /// </summary>
        private const float SCALE_FACTOR = 0.9f;

        public void Start()
        {
            if (XQContext.IsScreen43)
            {
                allyContainer.transform.position = tabletHolder.transform.position;
            }
            else
            {
                allyContainer.transform.position = phoneHolder.transform.position;
            }

            if (XQContext.IsScreenHighRatio && bgImage != null)
                bgImage.transform.localScale = new Vector3(2.1f, 1f, 1f);
        }

        public void SetAlly(Ally ally)
        {
            allyContainer.gameObject.SetActive(ally != null);

            // Each call drops the previous model first, so AllyVisual refers to at most one model
            // made by this component.
            if (AllyVisual != null)
                Destroy(AllyVisual);

            if (ally != null)
            {
                var allyPrefab = LevelPrefabs.GetAllyNpcPrefab(ally);
                if (allyPrefab != null)
                {
                    AllyVisual = Instantiate(allyPrefab, allyContainer);
                    AllyVisual.transform.localPosition = Vector3.zero;
                    AllyVisual.transform.localRotation = Quaternion.identity;
                    AllyVisual.transform.localScale *= SCALE_FACTOR;
                    // Lights that come with the prefab are switched off, so the model is lit only
                    // by the menu scene's own lights.
                    var lights = AllyVisual.GetComponentsInChildren<Light>();
                    foreach (var light in lights)
                    {
                        light.enabled = false;
                    }
                    // Moves the whole display onto the menu environment layer, new model included;
                    // this only happens when a prefab was found.
                    UnityExtensions.SetLayerRecursively(gameObject, XQContext.Layers.EnvMenu);
                }
                else
                {
                    Debug.LogError("CANNOT CREATE ALLY NPC PREFAB FOR: " + ally.AllyType);
                }
            }
        }
    }
}
