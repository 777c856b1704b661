using System;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Common {
	public class XQGameContext {
		public static System.Random Rnd = new System.Random();

		public static bool RndBool() {
			return Rnd.Next(2) == 1;
		}
		public static bool RndPct(int pct) {
			// Next(100) gives 0..99, so 0 never passes, 100 always passes, and pct passes pct times in 100.
			return Rnd.Next(100) < pct;
		}
	}
}
