/*
 * Pairs a spell card type with a percent chance to cast it; it is plain data with no logic.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Utilities;
namespace Zenvodor.XQuestARPG1.Common {
	public class AutoModeHeroSpell {
		public XQConsts.SpellCardTypes SpellType;
		public int PctToCast;
	}
}
