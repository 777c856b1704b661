/*
 * Turns an enemy to face a target on the horizontal plane, once at Init and again on each Update.
 * Traps never rotate, and nothing happens after the target is gone.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Controllers.Actions {
	public class AILookAt {
		private EnemyController enemyController;
		private Transform owner;
		private Transform target;
		public void Init(EnemyController enemyController, GameObject target) {
			this.enemyController = enemyController;
			owner = enemyController.gameObject.transform;
			this.target = target.transform;
			DoLookAt();
		}
		public void Update() {
			DoLookAt();
		}
		private void DoLookAt() {
			if (target != null) {
				if (!enemyController.IsStaticTrap) {
					Vector3 tg = new Vector3(target.position.x, owner.position.y, target.position.z);
					owner.LookAt(tg);
				}
			}
		}
	}
}
