// Stand-in for UnityEngine physics (colliders, CharacterController, Rigidbody, Physics queries). There is no physics world:
// casts hit nothing, OverlapSphere returns the enabled colliders whose object lies within the radius, and a
// CharacterController moves freely over flat ground at the height where it first moved.
using System;
using System.Linq;

namespace UnityEngine
{
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Collider : Behaviour
    {
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
    }

    public class CharacterController : Collider
    {
        float? ground;
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float stepOffset { get; set; } = 0.3f;
        public float slopeLimit { get; set; } = 45;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        public CollisionFlags Move(Vector3 motion)
        {
            var p = transform.position;
            ground ??= p.y;
            var to = p + motion;
            isGrounded = to.y <= ground.Value;
            if (isGrounded) to.y = ground.Value;
            velocity = Time.deltaTime > 0 ? (to - p) / Time.deltaTime : Vector3.zero;
            transform.position = to;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime + Vector3.down * 0.001f);
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) => false;
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }
}
