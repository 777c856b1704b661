/*
 * Static helpers shared across the game. Language lookup prefers XQContext.CurrentCulture and
 * otherwise maps the device language to a two-letter code, with "en" as the default. The other
 * helpers format numbers and strings without throwing, round values up to a multiple, release
 * cached assets, and pick random NavMesh points around a centre.
 */
using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
namespace Zenvodor.XQuestARPG1.Common {
	public class XQHelper {
		public static string GetApplicationLanguage() {
			try {
				if (Application.systemLanguage == SystemLanguage.Italian) {
					return "it";
				} else if (Application.systemLanguage == SystemLanguage.French) {
					return "fr";
				} else if (Application.systemLanguage == SystemLanguage.German) {
					return "de";
				} else if (Application.systemLanguage == SystemLanguage.Spanish) {
					return "es";
				} else if (Application.systemLanguage == SystemLanguage.Russian) {
					return "ru";
				}
			} catch {
			}
			// Any other system language, or an exception while reading it, falls through to
			// English.
			return "en";
		}
		public static string GetCurrentLanguage() {
			if (!String.IsNullOrEmpty(XQContext.CurrentCulture)) {
				return XQContext.CurrentCulture;
			} else {
				return GetApplicationLanguage();
			}
		}
		public static string FormatValue(int value) {
			// Grouping follows the current culture: 1234567 gives "1,234,567" in an English
			// culture, and 0 gives "0".
			return value.ToString("#,##0");
		}
		public static string FormatCost(int value) {
			return FormatCost(value, true);
		}
		public static string FormatCost(int value, bool addSymbol) {
			return value.ToString("#,##0");
		}
		public static float RoundValueUp(float value, float round) {
			return (value + (round - 1)) - (((value + (round - 1)) % round));
		}
		public static int RoundValueUp(int value, int round) {
			// Adds round-1 and then drops the remainder. For value 7 and round 5 this gives 11 - 1
			// = 10, and a value of 10 stays 10. A round of 0 makes the modulo throw.
			return (value + (round - 1)) - (((value + (round - 1)) % round));
		}

		public static void CleanupMemory() {
			try {
				Resources.UnloadUnusedAssets();
			} catch (Exception e) {
				LogHelper.LogDebug("== ERROR UNLOADING ASSETS: " + e);
			}
			// Separate try blocks let the animation cache clear even when unloading assets fails.
			try {
				AnimationHelper.ClearCache();
			} catch {
			}
		}
		/// <summary>
		/// Makes up to 15 tries at random XZ points inside the circle at the centre's height,
		/// snapping each to the NavMesh within 1.5 units. If every try misses, it logs and returns
		/// false with the last unsnapped point.
		/// </summary>
		public static bool RandomPointInCircle(Vector3 center, float radius, out Vector3 result) {
			Vector3 randomPoint = Vector3.zero;
			for (int i = 0; i < 15; i++) {
				Vector2 randomCirclePoint = UnityEngine.Random.insideUnitCircle * radius;
				randomPoint = new Vector3(center.x + randomCirclePoint.x, center.y, center.z + randomCirclePoint.y);
				NavMeshHit hit;
				if (NavMesh.SamplePosition(randomPoint, out hit, 1.5f, NavMesh.AllAreas)) {
					result = hit.position;
					return true;
				}
			}
			LogHelper.LogDebug("WARNING! POINT IN MESH NOT FOUND. Center: " + center);
			result = randomPoint;
			return false;
		}

		public static bool RandomPointOnCircleBounds(Vector3 center, float radius, out Vector3 result) {
			Vector3 randomPoint = Vector3.zero;
			for (int i = 0; i < 15; i++) {
				// Normalizing puts each sample on the circle's edge rather than inside it.
				Vector2 randomCirclePoint = UnityEngine.Random.insideUnitCircle.normalized * radius;
				randomPoint = new Vector3(center.x + randomCirclePoint.x, center.y, center.z + randomCirclePoint.y);
				NavMeshHit hit;
				if (NavMesh.SamplePosition(randomPoint, out hit, 1.5f, NavMesh.AllAreas)) {
					result = hit.position;
					return true;
				}
			}
			LogHelper.LogDebug("WARNING! POINT IN MESH NOT FOUND. Center: " + center);
			result = randomPoint;
			return false;
		}

		public static string FormatString(string value, params object[] objs) {
			try {
				// A malformed format or too few arguments makes String.Format throw, and the raw
				// string is returned instead.
				return String.Format(value, objs);
			} catch {
			}
			return value;
		}
		public static string DateToShortDateString(DateTime dt) {
			return dt.ToShortDateString();
		}
		public static string DateToShortTimeString(DateTime dt) {
			return dt.ToShortTimeString();
		}
		public static Color GetColor(float r, float g, float b) {
			// Converts 0-255 channels to Unity's 0-1 range with alpha 1; for example, 255 becomes
			// 1.
			return new Color(r / 255f, g / 255f, b / 255f);
		}
	}
}
