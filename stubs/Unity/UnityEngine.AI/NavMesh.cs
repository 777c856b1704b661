// Stand-in for UnityEngine.AI: the whole world is walkable and paths are straight lines; a NavMeshAgent walks toward its destination at its speed each frame.
using UnityEngine;

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { HighQualityObstacleAvoidance }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public float distance { get; set; }
        public bool hit { get; set; }
    }

    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// Always true with the source point itself, unlike Unity, which returns false when no
        /// NavMesh lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, distance = 0, hit = true };
            return true;
        }

        /// <summary>
        /// Always a straight two-corner path here, unlike Unity, which routes the path over the
        /// baked NavMesh.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }

    public class NavMeshObstacle : Behaviour { }

    public class NavMeshAgent : Behaviour
    {
        [System.NonSerialized] Vector3? sim;
        [System.NonSerialized] Vector3 target;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120;
        public float acceleration { get; set; } = 8;
        public float stoppingDistance { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public bool updatePosition { get; set; } = true;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        [field: System.NonSerialized] public bool hasPath { get; private set; }
        public Vector3 velocity { get; set; }
        public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;

        Vector3 Position => updatePosition || sim == null ? transform.position : sim.Value;
        public Vector3 destination { get => hasPath ? target : Position; set => SetDestination(value); }
        public float remainingDistance => hasPath ? Vector3.Distance(Position, target) : 0;
        public NavMeshPath path
        {
            get
            {
                var p = new NavMeshPath();
                if (hasPath) NavMesh.CalculatePath(Position, target, NavMesh.AllAreas, p);
                return p;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }
        public void ResetPath() { hasPath = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; sim = newPosition; ResetPath(); return true; }

        void Update()
        {
            var from = Position;
            if (!hasPath || isStopped || Time.deltaTime <= 0) { velocity = Vector3.zero; return; }
            // Full speed from the first frame and, below, an instant turn: acceleration and
            // angularSpeed are ignored, unlike Unity's agent.
            var to = Vector3.Distance(from, target) <= stoppingDistance ? from : Vector3.MoveTowards(from, target, speed * Time.deltaTime);
            velocity = (to - from) / Time.deltaTime;
            sim = to;
            if (updatePosition) transform.position = to;
            var dir = new Vector3(velocity.x, 0, velocity.z);
            if (updateRotation && dir.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
