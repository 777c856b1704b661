/*
 * Lets an enemy roam around its start position at WanderSpeed. When the agent's remaining path
 * falls below 80% of its collider radius, the enemy waits a random 1.00 to 7.99 seconds and then
 * heads to a new point. Init re-enables the agent and sends it to the first point.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine.AI;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AIWander : AIBaseMovement {
		public float ArrivedThreshold;
		public float WaitTime;
		public float CurrentWaitTime;
		public override void Init(EnemyController enemyController, AIStats stats) {
			base.Init(enemyController, stats);

			ArrivedThreshold = stats.ColliderRadius * 0.8f;
			//Disable than enable to ensure it re-calculate all properties
			agent.enabled = false;
			agent.enabled = true;
			agent.isStopped = false;
			agent.updatePosition = true;
			agent.updateRotation = true;
			SetDestination(GetNextPosition());
		}
		protected override void UpdateSpeed() {
			agent.speed = stats.WanderSpeed * stats.SpeedFactor;
			agent.angularSpeed = stats.AngularSpeed;
			agent.acceleration = stats.WanderSpeed * 2f;
		}
		public override void UpdateSpeedFactor() {
			agent.speed = stats.WanderSpeed * stats.SpeedFactor;
		}
		public override void Update() {
			if (HasArrived()) {
				CurrentWaitTime += Time.deltaTime;
				if (CurrentWaitTime > WaitTime) {
					CurrentWaitTime = 0;
					SetDestination(GetNextPosition());
				}
			}
		}
		public bool HasArrived() {
			return agent.remainingDistance < ArrivedThreshold;
		}
		private Vector3 GetNextPosition() {
			WaitTime = XQGameContext.Rnd.Next(100, 800) / 100f;
			// Samples a point around startPosition. If that point is closer to the enemy than
			// WanderDistance, it is pushed out along the same direction to exactly that distance;
			// for example, a point 1 unit away with WanderDistance 5 ends up 5 units away.
			Vector3 randomPosition = this.startPosition + Random.insideUnitSphere * Random.Range(1, agent.radius);
			Vector3 offset = randomPosition - agent.transform.position;
			float distance = offset.magnitude;
			if (distance < stats.WanderDistance) { // Get further position
				randomPosition = agent.transform.position + offset / distance * stats.WanderDistance;
			}
			return randomPosition;
		}
	}
}
