using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Entities.Spawn;

namespace Zenvodor.XQuestARPG1.Common {
	public class XQGameContext {
		public static System.Random Rnd = new System.Random();

		public static bool RndBool() {
			return Rnd.Next(2) == 1;
		}
		public static bool RndPct(int pct) {
			// Next(101) gives 0..100, so 0 passes 1 time in 101, 100 always passes, and negative
			// values never pass.
			return Rnd.Next(101) <= pct;
		}
	}
}
