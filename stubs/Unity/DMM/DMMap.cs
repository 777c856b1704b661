// Stands in for the DMM minimap package (namespace DMM): map icons as values and a top-down camera that follows its focus object.
using System;
using UnityEngine;

namespace DMM
{
    public class DMMapIcon : MonoBehaviour
    {
        public Sprite icon;
        public Sprite directionIcon;
        public Color32 tint = new Color32(255, 255, 255, 255);
        public bool rotate, rotateWithMap, useDirectionIndicator;
        public GameObject linkedGameObject, linkedGameObjectInverse;
    }

    [Serializable]
    public class DMMapConfig
    {
        public Transform objectToFocusOn;
    }

    public class DMMap : MonoBehaviour
    {
        public Camera DMMapCamera;
        public DMMapConfig[] configs = { new DMMapConfig() };

        // Creates the map camera when the scene has none; it sees only the minimap layer.
        public void Initialize()
        {
            if (DMMapCamera == null)
            {
                var go = new GameObject("DMMapCamera");
                go.transform.SetParent(transform, false);
                DMMapCamera = go.AddComponent<Camera>();
            }
            DMMapCamera.cullingMask = 1 << LayerMask.NameToLayer("DMMap");
        }

        private void LateUpdate()
        {
            var focus = configs.Length > 0 ? configs[0].objectToFocusOn : null;
            if (DMMapCamera == null || focus == null) return;
            var p = focus.position;
            p.y = transform.position.y;
            DMMapCamera.transform.position = p;
        }
    }
}
