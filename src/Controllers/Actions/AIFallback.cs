/*
 * Makes an enemy back away from its target for a while and then decide whether to strike again.
 * Init rolls whether a fallback happens at all and, for melee enemies, picks a retreat point away
 * from the target. Update then runs three timed phases: it retreats until FallbackMinTime, then
 * reports ShouldAttack until FallbackMaxTime, and finally sets IsCompleted.
 */
using System.Linq;
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using System;

namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AIFallback : AIBaseMovement {
		public float CollisionThreshold;
		public CharBaseController target;
		public Vector3 targetPosition;
		public bool IsCompleted;
		public bool ShouldAttack;
		private float ArrivedThreshold = 0.2f;
		private float FallbackMinTime;
		private float FallbackMaxTime;
		private float fallbackTime;

		/// <summary>
		/// Returns false when no fallback should run: static enemy, chance roll failed, or chances
		/// setting out of range (chancePct stays -1, which never passes RndPct).
		/// </summary>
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
				chancePct = 30;
			} else if (ai_fchances == 2) {
				chancePct = 60;
			} else if (ai_fchances == 3) {
				chancePct = 85;
			} else {
				LogHelper.LogDebug("INVALID AI FALLBACK CHANCES VALUE: " + ai_fchances);
			}
			if (!XQGameContext.RndPct(chancePct)) {
				return false;
			}
			// Both bounds start at the stats cooldown, and the aggressiveness setting only
			// stretches the upper bound, capped at 2.5, 2.2 or 1.8 seconds. For example, cooldown
			// 2 with setting 1 gives min(3.2, 2.5) = 2.5, and any other setting leaves max equal
			// to min.
			FallbackMinTime = stats.CooldownTime;
			FallbackMaxTime = stats.CooldownTime;
			int aiAgr = enemyController.Enemy.AiFallbackAggressive;
			if (aiAgr == 1) {
				FallbackMaxTime = Math.Min(FallbackMinTime * 1.6f, 2.5f);
			} else if (aiAgr == 2) {
				FallbackMaxTime = Math.Min(FallbackMinTime * 1.4f, 2.2f);
			} else if (aiAgr == 3) {
				FallbackMaxTime = Math.Min(FallbackMinTime * 1.1f, 1.8f);
			} else {
				LogHelper.LogDebug("INVALID AI FALLBACK AGGRESSIVE VALUE: " + aiAgr);
			}
			// A cap below the cooldown is raised to it, which leaves no attack-decision phase. For
			// example, cooldown 3 with setting 3 gives min(3.3, 1.8) = 1.8, raised to 3.
			if (FallbackMaxTime < FallbackMinTime) {
				FallbackMaxTime = FallbackMinTime;
			}
			// Ranged enemies get no precomputed point; Update moves them away while the target is
			// in range.
			if (!stats.IsAttackRanged) {
				// Retreat length is random, in tenths from Next(n): 0.7 to 2.8 units by default,
				// 0.5 to 2.2 for setting 2, and 0.4 to 1.8 for setting 3.
				float fdist = 0.7f + (float)XQGameContext.Rnd.Next(22) / 10f;
				if (aiAgr == 2) {
					fdist = 0.5f + (float)XQGameContext.Rnd.Next(18) / 10f;
				} else if (aiAgr == 3) {
					fdist = 0.4f + (float)XQGameContext.Rnd.Next(15) / 10f;
				}
				Vector3 fdir = owner.transform.position - target.transform.position;
				fdir = fdir.normalized * fdist;
				// X and Z are each stretched independently by 1.0 to 2.9, so the point drifts off
				// the straight line away from the target.
				fdir.x *= 1f + (float)XQGameContext.Rnd.Next(20) / 10f;
				fdir.z *= 1f + (float)XQGameContext.Rnd.Next(20) / 10f;
				targetPosition = owner.transform.position + fdir;
			}

			return true;
		}

		public override void Update() {
			// The timer stops growing once it reaches FallbackMaxTime, so the last branch holds
			// from then on.
			if (fallbackTime < FallbackMaxTime) {
				fallbackTime += Time.deltaTime;
			}
			if (fallbackTime < FallbackMinTime) {
				if (!stats.IsAttackRanged) {
					bool arrived = HasArrived(false);
					if (!arrived) {
						if (!SetDestination(targetPosition)) {
							LogHelper.LogDebug("FAILED TO SET DESTINATION: " + owner.name);
						}
					}
				} else {
					// While the target is within 90% of ranged distance, the enemy moves straight
					// away by the gap to full range. For example, range 10 at distance 6 moves it
					// 4 units back, to the edge of its range.
					if (IsTargetAtAttackRange(true, target, CollisionThreshold, 0.9f)) {
						float dDist = stats.RangedAttackDistance - (owner.transform.position - target.transform.position).magnitude;
						Vector3 dir = (owner.transform.position - target.transform.position).normalized;
						dir = dir * dDist;

						targetPosition = owner.transform.position + dir;
						if (!SetDestination(targetPosition)) {
							LogHelper.LogDebug("FAILED TO SET DESTINATION (RANGED): " + owner.name);
						}
					}
				}
			} else if (fallbackTime < FallbackMaxTime) {
				// Between the two bounds the enemy stops steering and only reports whether the
				// target is in attack reach.
				ShouldAttack = IsTargetAtAttackRange(true, target, CollisionThreshold);
			} else {
				IsCompleted = true;
			}
		}

		protected override void UpdateSpeed() {
			agent.speed = stats.FallbackSpeed * stats.SpeedFactor;
			agent.angularSpeed = stats.AngularSpeed;
			agent.acceleration = stats.FallbackSpeed * 2f;
		}

		public virtual bool HasArrived(bool isCheckForAttack) {
			return Vector3.Distance(owner.transform.position, targetPosition) < ArrivedThreshold;
		}
	}
}
