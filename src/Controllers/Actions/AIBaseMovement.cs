/*
 * Base for enemy movement behaviours that steer a NavMeshAgent on the enemy's GameObject. Init
 * must run first: it caches the controller, owner, stats and agent, records the start position,
 * and applies speeds from the stats. Subclasses supply Update and may override UpdateSpeed.
 * SetDestination calls UpdateSpeed before each move, so every behaviour's speed profile is
 * reapplied whenever it steers. Static enemies never path and at most turn toward their target.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using UnityEngine.AI;
namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public abstract class AIBaseMovement {
		protected EnemyController enemyController;
		protected GameObject owner;
		protected Vector3 startPosition;
		protected NavMeshAgent agent;
		protected AIStats stats;
		public virtual void Init(EnemyController enemyController, AIStats stats) {
			this.enemyController = enemyController;
			owner = enemyController.gameObject;
			this.stats = stats;
			startPosition = owner.transform.position;
			agent = owner.GetComponent<NavMeshAgent>();
			if (agent == null) {
				Debug.LogError("Enemy Controller: NavMeshAgent is missing.");
			}
			// Speed is the base movement speed scaled by SpeedFactor, while acceleration is twice
			// the base speed and ignores the factor.
			agent.speed = stats.MovementSpeed * stats.SpeedFactor;
			agent.angularSpeed = stats.AngularSpeed;
			agent.acceleration = stats.MovementSpeed * 2f;
		}
		protected virtual void UpdateSpeed() {
			agent.speed = stats.MovementSpeed * stats.SpeedFactor;
			agent.angularSpeed = stats.AngularSpeed;
			agent.acceleration = stats.MovementSpeed * 2f;
		}
		/// <summary>
		/// Changes only speed, leaving angular speed and acceleration as they were.
		/// </summary>
		public virtual void UpdateSpeedFactor() {
			agent.speed = stats.MovementSpeed * stats.SpeedFactor;
		}
		public abstract void Update();
		protected virtual bool SetDestination(Vector3 target) {
			// Static enemies report success without pathing. Non-trap ones turn about the vertical
			// axis only, since the target's y is replaced by their own height.
			if (enemyController.IsStaticEnemy) {
				if (!enemyController.IsStaticTrap) {
					Vector3 tg = new Vector3(target.x, owner.transform.position.y, target.z);
					owner.transform.LookAt(tg);
				}
				return true;
			}
			UpdateSpeed();
			// An unchanged destination is not sent to the agent again, so steering toward a fixed
			// point each frame does not request a new path.
			if (agent.destination == target) {
				return true;
			}
			if (agent.SetDestination(target)) {
				return true;
			}
			return false;
		}
		protected virtual Vector3 Velocity() {
			return agent.velocity;
		}
		public virtual void Reset(Vector3 startPosition) {
			this.startPosition = startPosition;
		}
		public virtual void Stop() {
			agent.isStopped = true;
		}
		/// <summary>
		/// For ranged enemies, this is true when the target is among the characters in the ranged
		/// cone, with distance scaled by rangedDistanceFactor (0 counts as 1). For melee, reach is
		/// 90% of melee distance when checking for an attack and 60% otherwise; static enemies use
		/// the full distance and traps use 20%, and reach never drops below CollisionThreshold. For
		/// example, melee 3 and threshold 2 without an attack check gives 1.8, which is raised to
		/// 2.
		/// </summary>
		protected bool IsTargetAtAttackRange(bool isCheckForAttack, CharBaseController target, float CollisionThreshold, float rangedDistanceFactor = 1) {
			if (stats.IsAttackRanged) {
				if (rangedDistanceFactor == 0) {
					rangedDistanceFactor = 1;
				}
				var charactersNear = AIUtils.GetCharactersInSight(owner.transform, stats.AttackPivotOffset, stats.RangedAttackAngle, stats.RangedAttackDistance * rangedDistanceFactor, stats.AttackTargetMask, XQConsts.CharParams.TargetOffset, stats.AttackIgnoreMask, false, true);
				return charactersNear.Contains(target);
			} else {
				float meleeAttackDistanceFactor = isCheckForAttack ? 0.9f : 0.6f;
				float meleeAttackDistance = stats.MeleeAttackDistance * meleeAttackDistanceFactor;
				bool isStaticTrap = false;
				if (enemyController.IsStaticEnemy) {
					meleeAttackDistance = stats.MeleeAttackDistance;
				}
				if (enemyController.IsStaticTrap) {
					meleeAttackDistance = stats.MeleeAttackDistance * 0.2f;
					isStaticTrap = true;
				}
				if (meleeAttackDistance < CollisionThreshold) {
					meleeAttackDistance = CollisionThreshold;
				}
				var charactersNear = AIUtils.GetCharactersInSight(owner.transform, stats.AttackPivotOffset, 200, meleeAttackDistance, stats.AttackTargetMask, XQConsts.CharParams.TargetOffset, stats.AttackIgnoreMask, true, isStaticTrap);
				return charactersNear.Contains(target);
			}
		}
	}
}
