/*
 * Charges an enemy at a fixed position at speed 15 and acceleration 30, ignoring its stats. Update
 * sets HasReachedTarget once the enemy is within its collider radius plus one unit, so a radius of
 * 0.5 stops it at 1.5. It also sets the flag when the agent rejects the destination, so a failed
 * path counts as finished.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Domain.Chars;
namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AICharge : AIBaseMovement {
		public float ArrivedThreshold;
		public Vector3 targetPosition;
		public bool HasReachedTarget;
		public virtual void Init(EnemyController enemyController, AIStats stats, Vector3 targetPosition) {
			base.Init(enemyController, stats);
			this.targetPosition = targetPosition;
			ArrivedThreshold = enemyController.ColliderRadius + 1f;
		}
		public override void Update() {
			HasReachedTarget = HasArrived(false);
			if (!HasReachedTarget) {
				if (!SetDestination(targetPosition)) {
					LogHelper.LogDebug("FAILED TO SET DESTINATIN: " + owner.name);
					HasReachedTarget = true;
				}
			}
		}
		protected override void UpdateSpeed() {
			agent.speed = 15;
			agent.acceleration = 30;
		}
		public virtual bool HasArrived(bool isCheckForAttack) {
			float dist = Vector3.Distance(owner.transform.position, targetPosition);
			return dist < ArrivedThreshold;
		}
	}
}
