/*
 * Keeps an enemy walking toward a moving target, with a gap that prevents stop-start jitter. Once
 * it is within ArrivedThreshold it stops steering and waits until the target is beyond
 * SmoothResumeThreshold, one unit further, before moving again. HasArrived also refreshes
 * LastDistanceFromTarget, which Update reads for this check.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AIFollow : AIBaseMovement {
		public float ArrivedThreshold;
		public float SmoothResumeThreshold;
		public bool HasReachedTarget;
		public CharBaseController target;
		private float LastDistanceFromTarget;
		private bool waitForThreshold;
		public virtual void Init(EnemyController enemyController, AIStats stats, CharBaseController target) {
			base.Init(enemyController, stats);
			this.target = target;
			CharBaseController targetController = target.GetComponent<CharBaseController>();
			float targetCollider = targetController == null ? 1 : targetController.ColliderRadius;
			// The threshold sums both collider radii plus 1.03, and a target without a
			// CharBaseController counts as radius 1. For example, radii 0.5 and 0.5 give 2.03 to
			// stop and 3.03 to resume.
			ArrivedThreshold = stats.ColliderRadius + targetCollider + 0.03f + 1f;
			SmoothResumeThreshold = ArrivedThreshold + 1;
			HasReachedTarget = HasArrived();
		}
		public override void Update() {
			HasReachedTarget = HasArrived();
			if (!HasReachedTarget) {
				if (waitForThreshold) {
					if (LastDistanceFromTarget > SmoothResumeThreshold) {
						waitForThreshold = false;
					} else {
						return;
					}
				}
				SetDestination(Target());
			} else {
				waitForThreshold = true;
			}
		}
		public virtual bool HasArrived() {
			LastDistanceFromTarget = Vector3.Distance(owner.transform.position, Target());
			return LastDistanceFromTarget < ArrivedThreshold;
		}
		/// <summary>
		/// When the target is gone this returns the owner's own position, which always counts as
		/// arrived, and the origin when the owner is gone too.
		/// </summary>
		protected Vector3 Target() {
			if (this.target != null &&
				this.target.gameObject != null &&
				this.target.gameObject != null) {
				return target.transform.position;
			} else if (this.owner != null &&
				this.owner.gameObject != null &&
				this.owner.gameObject != null) {
				return owner.transform.position;
			} else {
				return Vector3.zero;
			}
		}
	}
}
