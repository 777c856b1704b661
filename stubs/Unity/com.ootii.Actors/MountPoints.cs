// Stands in for ootii Mount Points (namespace com.ootii.Actors): named anchors on a character that items are parented to.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Actors
{
    [Serializable]
    public class MountPoint
    {
        public string Name;
        public Transform Anchor;
    }

    // Sits on a mountable item; its point is the item's own anchor.
    public class Mount : MonoBehaviour
    {
        public MountPoint Point = new MountPoint();
        private void Awake() { if (Point.Anchor == null) Point.Anchor = transform; }
    }

    public class MountPoints : MonoBehaviour
    {
        public List<MountPoint> Points = new List<MountPoint>();

        // A point missing from the list is made on the bone of that name (or a new child of that name).
        public MountPoint GetMountPoint(string name)
        {
            var point = Points.Find(p => p.Name == name);
            if (point != null) return point;
            var anchor = Array.Find(GetComponentsInChildren<Transform>(true), t => t.name == name);
            if (anchor == null)
            {
                anchor = new GameObject(name).transform;
                anchor.SetParent(transform, false);
            }
            point = new MountPoint { Name = name, Anchor = anchor };
            Points.Add(point);
            return point;
        }

        // Parents the mounted item (the child point's anchor) to the named point, placed on it.
        public bool ConnectMountPoints(string parentPointName, MountPoint childPoint)
        {
            if (childPoint == null || childPoint.Anchor == null || string.IsNullOrEmpty(parentPointName)) return false;
            childPoint.Anchor.SetParent(GetMountPoint(parentPointName).Anchor, false);
            childPoint.Anchor.localPosition = Vector3.zero;
            childPoint.Anchor.localRotation = Quaternion.identity;
            return true;
        }
    }
}
