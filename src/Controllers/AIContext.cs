/*
 * Holds a static once-only flag: Initialize sets IsInitialized the first time and returns at once
 * on every later call.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Chars;
namespace Zenvodor.XQuestARPG1.Controllers {
	public class AIContext {
		public static bool IsInitialized;
		public static void Initialize() {
			if (IsInitialized) {
				return;
			}
			IsInitialized = true;
		}
	}
}
