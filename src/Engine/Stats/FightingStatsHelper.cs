/*
 * Applies fixed combat stats to a hero or enemy controller, chosen by a quest id string. Each
 * method matches five quest ids. An unmatched id leaves the controller's existing values
 * untouched, so these calls only override defaults set elsewhere.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Controllers.Enemies;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
	/// <summary>
	/// A fighting stats helper.
	/// </summary>
	public class FightingStatsHelper
	{
		public FightingStatsHelper() {}

		/// <summary>
		/// Hero HP rises by 10 with each listed quest, from 100 to 140; damage steps up once, to
		/// 5/9/13, from Q2_05F on. Move speed is 3.0 in every case.
		/// </summary>
		public static void InitHero (string questId, FightingHeroController controller) {
			switch (questId) {
			case "Q1_06F":
				controller.HPMax = 100;
				controller.DamageLow = 4;
				controller.DamageMed = 8;
				controller.DamageHigh = 12;
				controller.MoveSpeed = 3.0f;
				break;
			case "Q2_04F":
				controller.HPMax = 110;
				controller.DamageLow = 4;
				controller.DamageMed = 8;
				controller.DamageHigh = 12;
				controller.MoveSpeed = 3.0f;
				break;
			case "Q2_05F":
				controller.HPMax = 120;
				controller.DamageLow = 5;
				controller.DamageMed = 9;
				controller.DamageHigh = 13;
				controller.MoveSpeed = 3.0f;
				break;
			case "Q2_06F":
				controller.HPMax = 130;
				controller.DamageLow = 5;
				controller.DamageMed = 9;
				controller.DamageHigh = 13;
				controller.MoveSpeed = 3.0f;
				break;
			case "Q3_04F":
				controller.HPMax = 140;
				controller.DamageLow = 5;
				controller.DamageMed = 9;
				controller.DamageHigh = 13;
				controller.MoveSpeed = 3.0f;
				break;
			}
		}

		/// <summary>
		/// Sets the same fields as InitHero plus block chances for three attack heights. For
		/// example, Q2_05F gives the enemy 120 HP and 6/10/14 damage, against the hero's 120 HP and
		/// 5/9/13. Its block chances are 50/60/60 percent.
		/// </summary>
		public static void InitEnemy (string questId, FightingEnemyController controller) {
			switch (questId) {
			case "Q1_06F":
				controller.HPMax = 100;
				controller.DamageLow = 4;
				controller.DamageHigh = 12;
				controller.DamageMed = 8;
				controller.MoveSpeed = 3.0f;
				controller.BlockLowPct = 40;
				controller.BlockMedPct = 50;
				controller.BlockHighPct = 60;
				break;
			case "Q2_04F":
				controller.HPMax = 110;
				controller.DamageLow = 5;
				controller.DamageHigh = 13;
				controller.DamageMed = 9;
				controller.MoveSpeed = 3.0f;
				controller.BlockLowPct = 45;
				controller.BlockMedPct = 55;
				controller.BlockHighPct = 65;
				break;
			case "Q2_05F":
				controller.HPMax = 120;
				controller.DamageLow = 6;
				controller.DamageHigh = 14;
				controller.DamageMed = 10;
				controller.MoveSpeed = 3.0f;
				controller.BlockLowPct = 50;
				controller.BlockMedPct = 60;
				controller.BlockHighPct = 60;
				break;
			case "Q2_06F":
				controller.HPMax = 130;
				controller.DamageLow = 7;
				controller.DamageHigh = 15;
				controller.DamageMed = 11;
				controller.MoveSpeed = 3.0f;
				controller.BlockLowPct = 55;
				controller.BlockMedPct = 65;
				controller.BlockHighPct = 70;
				break;
			// Q3_04F is the strongest listed setup: 140 HP, 8/12/18 damage and 60/70/75 percent
			// block.
			case "Q3_04F":
				controller.HPMax = 140;
				controller.DamageLow = 8;
				controller.DamageHigh = 18;
				controller.DamageMed = 12;
				controller.MoveSpeed = 3.0f;
				controller.BlockLowPct = 60;
				controller.BlockMedPct = 70;
				controller.BlockHighPct = 75;
				break;
			}
		}
	}
}
