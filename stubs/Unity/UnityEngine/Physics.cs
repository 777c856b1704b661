// Stand-in for UnityEngine physics (colliders, CharacterController, Physics queries). There is no physics world:
// linecasts hit nothing, and a CharacterController moves freely over flat ground at the height where it first moved.

namespace UnityEngine
{
    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
    }

    public class SphereCollider : Collider { }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
    }

    public class CharacterController : Collider
    {
        float? ground;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public float stepOffset { get; set; } = 0.3f;
        public float slopeLimit { get; set; } = 45;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        /// <summary>
        /// Returns nothing, where Unity's Move returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var p = transform.position;
            ground ??= p.y;
            var to = p + motion;
            isGrounded = to.y <= ground.Value;
            if (isGrounded) to.y = ground.Value;
            velocity = Time.deltaTime > 0 ? (to - p) / Time.deltaTime : Vector3.zero;
            transform.position = to;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
    }
}
