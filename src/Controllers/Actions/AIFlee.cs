/*
 * Makes a wounded enemy run away from its target to a NavMesh point behind it. Init decides
 * whether to flee and picks the destination, returning false when the enemy is static, the roll
 * fails, or no NavMesh point is found. Update then walks toward that point at FleeSpeed until it
 * is within 0.2 units.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AIFlee : AIBaseMovement {
		public float CollisionThreshold;
		public CharBaseController target;
		public Vector3 targetPosition;
		public bool HasReachedTarget;
		private float ArrivedThreshold = 0.2f;
		public virtual bool Init(EnemyController enemyController, AIStats stats, CharBaseController target) {
            base.Init(enemyController, stats);
			this.target = target;
            if (enemyController.IsStaticEnemy) {
				return false;
			}

			int ai_fchances = enemyController.Enemy.AiFallbackChances;
			int chancePct = -1;
			if (ai_fchances == 0) {
				chancePct = -1;
			} else if (ai_fchances == 1) {
				chancePct = 20;
			} else if (ai_fchances == 2) {
				chancePct = 50;
			} else if (ai_fchances == 3) {
				chancePct = 75;
			} else {
				LogHelper.LogDebug("INVALID AI FALLBACK CHANCES VALUE: " + ai_fchances);
			}

			// Health above 60 cancels the flee. Above 40, 30 and 20, the base chance loses 40, 25
			// and 10 points, and at 20 or below it is kept. For example, setting 2 (50) at health
			// 35 gives 25, while any chance at or below 0 never passes.
			float hpPct = enemyController.Enemy.GetCurrentHealthPct();
			if (hpPct > 60) {
				chancePct = -1;
			} else if (hpPct > 40) {
				chancePct -= 40;
			} else if (hpPct > 30) {
				chancePct -= 25;
			} else if (hpPct > 20) {
				chancePct -= 10;
			}
			if (!XQGameContext.RndPct(chancePct)) {
				return false;
			}


			// The base distance is 4.0 to 4.3 units away from the target. X and Z are then each
			// stretched by 1.0 to 2.9, and the result is snapped to the NavMesh within a 1-unit
			// circle.
			float fdist = 4f + (float)XQGameContext.Rnd.Next(4) / 10f;
			Vector3 fdir = owner.transform.position - target.transform.position;
			fdir = fdir.normalized * fdist;
			fdir.x *= 1f + (float)XQGameContext.Rnd.Next(20) / 10f;
			fdir.z *= 1f + (float)XQGameContext.Rnd.Next(20) / 10f;
			Vector3 fpos = owner.transform.position + fdir;
			if (XQHelper.RandomPointInCircle(fpos, 1, out targetPosition)) {
				return true;
			}
			return false;
		}
		public override void Update() {
			HasReachedTarget = HasArrived(false);
			if (!HasReachedTarget) {
				if (!SetDestination(targetPosition)) {
					LogHelper.LogDebug("FAILED TO SET DESTINATIN: " + owner.name);
				}
			}
		}
		protected override void UpdateSpeed() {
			agent.speed = stats.FleeSpeed * stats.SpeedFactor;
			agent.angularSpeed = stats.AngularSpeed;
			agent.acceleration = stats.FleeSpeed * 2f;
		}
		public virtual bool HasArrived(bool isCheckForAttack) {
			return Vector3.Distance(owner.transform.position, targetPosition) < ArrivedThreshold;
		}
	}
}
