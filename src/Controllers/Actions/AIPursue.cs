/*
 * Chases a target until it is in attack reach, steering toward the target's current position on
 * each Update. Arrival uses the base attack-range check, so ranged enemies stop inside their
 * firing cone and melee enemies within their shortened reach.
 */
using System.Linq;
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AIPursue : AIBaseMovement {
		public float CollisionThreshold;
		public CharBaseController target;
		public bool HasReachedTarget;
		public float targetDistPrediction = 20f;
		public float targetDistPredictionMult = 20f;
		public virtual void Init(EnemyController enemyController, AIStats stats, CharBaseController target) {
			base.Init(enemyController, stats);
			this.target = target;
			// Ranged enemies keep 2 as the minimum reach, while melee ones use 90% of both
			// collider radii combined; for example, 0.5 and 1 give 1.35.
			CollisionThreshold = 2f;
			if (!stats.IsAttackRanged) {
				CharBaseController targetController = target.GetComponent<CharBaseController>();
				float targetCollider = targetController == null ? 1 : targetController.ColliderRadius;
				CollisionThreshold = (stats.ColliderRadius + targetCollider) * 0.9f;
			}
		}
		public override void Update() {
			HasReachedTarget = HasArrived(false);
			if (!HasReachedTarget) {
				if (!SetDestination(Target())) {
					LogHelper.LogDebug("FAILED TO SET DESTINATIN: " + owner.name);
				}
			}
		}
		/// <summary>
		/// Draws the agent's current path as red debug lines, and any error while reading it is
		/// swallowed.
		/// </summary>
		public void DrawGizmos() {
			try {
				for (int i = 0; i < agent.path.corners.Length - 1; i++) {
					Debug.DrawLine(agent.path.corners[i], agent.path.corners[i + 1], Color.red);
				}
			} catch {
			}
		}
		/// <summary>
		/// Slows down near the goal. If less than 2.5 units of path remain beyond attack reach,
		/// speed is scaled by distRem / 3.75, with a floor of 0.3, so 1.5 left gives 0.4 and 0.5
		/// left gives 0.3. Only speed is set, so angular speed and acceleration stay as Init left
		/// them.
		/// </summary>
		protected override void UpdateSpeed() {
			float attackDist = stats.RangedAttackDistance;
			if (!stats.IsAttackRanged) {
				attackDist = stats.MeleeAttackDistance * 0.6f;
				if (attackDist < CollisionThreshold) {
					attackDist = CollisionThreshold;
				}
			}
			float distRem = agent.remainingDistance - attackDist;
			if (distRem<0) {
				distRem = 0;
			}
			float spdDist = 1;
			float spdDistMax = 2.5f;
			float spdDistMin = 1.5f;
			if (distRem< spdDistMax) {
				spdDist = System.Math.Max(distRem / spdDistMax / spdDistMin, 0.3f);
			}
			agent.speed = spdDist * stats.MovementSpeed * stats.SpeedFactor;
		}
		public virtual bool HasArrived(bool isCheckForAttack) {
			return IsTargetAtAttackRange(isCheckForAttack, target, CollisionThreshold);
		}
		protected Vector3 Target() {
			return target.transform.position;
		}
	}
}
