/*
 * Static helpers for level code. They map equipment to slots and mount points, spawn a weapon with
 * its trail and controller, and set enemy, ally and reward levels by clamping the hero's level to
 * location or mercenary-quest ranges. Others place cameras, add minimap icons and price respec,
 * identify and socket actions. Several read shared game state from XQContext (current slot, active
 * quest, active act, hired allies), so that context must be filled before they are called.
 */
using com.ootii.Actors;
using DMM;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Weapon;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Quests;
using Zenvodor.XQuestARPG1.Items.Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Engine
{
	public class LevelHelper
	{
		#region Equipment

		/// <summary>
		/// Bow is tested before shield, so bows go on the left hand. Shields use "LShield" and
		/// everything else uses "RHand", the name MountWeapon checks before it builds a swing
		/// trail.
		/// </summary>
		public static string GetEquipmentMountPoint(GameCardEquipment equip)
		{
			if(equip.EquipmentSubCategory == XQConsts.EquipSubCategories.Bow)
			{
				return "LHand";
			}

			if(equip.EquipmentCategory == XQConsts.EquipCategories.Shield)
			{
				return "LShield";
			}

			return "RHand";
		}

		public static XQConsts.EquipSlots GetEquipmentSlot(GameCardEquipment equip)
		{
			return GetEquipmentSlot(equip.EquipmentCategory);
		}

		/// <summary>
		/// Any category not listed here, weapons included, falls to WeaponPrimary.
		/// GetEquipmentCategory maps the other way, but its default returns Weapon, so an unlisted
		/// non-weapon category comes back as Weapon after a round trip.
		/// </summary>
		public static XQConsts.EquipSlots GetEquipmentSlot(XQConsts.EquipCategories category)
		{
			switch(category)
			{
				case XQConsts.EquipCategories.Accessories: return XQConsts.EquipSlots.Accessories;
				case XQConsts.EquipCategories.Belt: return XQConsts.EquipSlots.Belt;
				case XQConsts.EquipCategories.Body: return XQConsts.EquipSlots.Body;
				case XQConsts.EquipCategories.Boots: return XQConsts.EquipSlots.Boots;
				case XQConsts.EquipCategories.Gloves: return XQConsts.EquipSlots.Gloves;
				case XQConsts.EquipCategories.Head: return XQConsts.EquipSlots.Head;
				case XQConsts.EquipCategories.Lower: return XQConsts.EquipSlots.Lower;
				case XQConsts.EquipCategories.Shield: return XQConsts.EquipSlots.WeaponSecondary;
				default: return XQConsts.EquipSlots.WeaponPrimary;
			}
		}

		public static XQConsts.EquipCategories GetEquipmentCategory(XQConsts.EquipSlots slot)
		{
			switch(slot)
			{
				case XQConsts.EquipSlots.Accessories: return XQConsts.EquipCategories.Accessories;
				case XQConsts.EquipSlots.Belt: return XQConsts.EquipCategories.Belt;
				case XQConsts.EquipSlots.Body: return XQConsts.EquipCategories.Body;
				case XQConsts.EquipSlots.Boots: return XQConsts.EquipCategories.Boots;
				case XQConsts.EquipSlots.Gloves: return XQConsts.EquipCategories.Gloves;
				case XQConsts.EquipSlots.Head: return XQConsts.EquipCategories.Head;
				case XQConsts.EquipSlots.Lower: return XQConsts.EquipCategories.Lower;
				case XQConsts.EquipSlots.WeaponSecondary: return XQConsts.EquipCategories.Shield;
				default: return XQConsts.EquipCategories.Weapon;
			}
		}

		/// <summary>
		/// Returns null and creates nothing when LevelPrefabs has no prefab for the equipment.
		/// Otherwise the weapon is parented to the character and given the parent's layer (only on
		/// the root object). It is linked to the named mount point through a Mount component found
		/// on the root or any child. Without a Mount the weapon stays at the parent's origin.
		/// </summary>
		public static WeaponController MountWeapon(GameObject parent, MountPoints mountPoints, string mountPointName, GameCardEquipment equip)
		{
			GameObject weaponPrefab = LevelPrefabs.GetWeaponPrefab(equip);
			if(weaponPrefab != null)
			{
				GameObject newWeapon = UnityEngine.Object.Instantiate(weaponPrefab, parent.transform);
				newWeapon.layer = parent.layer;

				var mount = newWeapon.GetComponent<Mount>();
				if(mount == null)
				{
					mount = newWeapon.GetComponentInChildren<Mount>();
				}
				if(mount != null)
				{
					mountPoints.ConnectMountPoints(mountPointName, mount.Point);
				}

				// The "TIP" child is optional; when it is absent the controller's Tip stays null.
				GameObject tipGo = newWeapon.FindByName("TIP");
				Transform tip = null;
				if (tipGo != null)
				{
					tip = tipGo.transform;
				}

				WeaponTrail trail = null;
				// Trails are built only for melee weapons in the right hand. Every existing
				// WeaponTrail under the character is destroyed first, so repeated equips do not
				// stack trails; Unity carries out Destroy at the end of the frame.
				if(mountPointName == "RHand" && !equip.IsRanged)
				{
					WeaponTrail[] trails = parent.GetComponentsInChildren<WeaponTrail>();
					foreach (var prevTrail in trails)
					{
						UnityEngine.Object.Destroy(prevTrail.gameObject);
					}

					string trailPrefabName = "SmoothBlue";
					bool trailShowGeoInSwing = false;
					// Element order sets priority: fire, then ice, lightning, poison. A weapon
					// with fire and ice damage gets the fire trail. Only the plain blue fallback
					// shows weapon geometry during the swing.
					if (equip.HasFireDamage())
					{
						trailPrefabName = "SmoothFire";
					} 
					else if (equip.HasIceDamage())
					{
						trailPrefabName = "SmoothIce";
					}
					else if (equip.HasLightningDamage())
					{
						trailPrefabName = "SmoothLight";
					}
					else if (equip.HasPoisonDamage())
					{
						trailPrefabName = "SmoothPoison";
					}
					else
					{
						trailShowGeoInSwing = true;
					}
					// Loads from a Resources folder at "Trails/<name>". That prefab must exist and
					// carry a WeaponTrail component for the next line to produce a trail.
					var trailPrefab = Resources.Load("Trails/" + trailPrefabName) as GameObject;
				
					trail = UnityEngine.Object.Instantiate(trailPrefab, parent.transform).GetComponent<WeaponTrail>();
					trail.Init(parent, equip, trailShowGeoInSwing);
				}

				// The controller is added after trail and tip are resolved, so all three
				// references are assigned together before it is returned.
				var ctrl = newWeapon.AddComponent<WeaponController>();
				ctrl.Equipment = equip;
				ctrl.Trail = trail;
				ctrl.Tip = tip;

				return ctrl;
			}
			return null;
		}

		#endregion Equipment


		#region SceneObjects


		public static string GetCurrentGameScene()
		{
			// The scene id is the location stored on the current save slot, not the loaded Unity
			// scene.
			return XQContext.Slot.LocationId;
		}

		#endregion SceneObjects

		#region Combat

		public static bool IsArrow(string projectileType)
		{
			
			// Case-insensitive prefix match, so "projectilearrow_fire" counts as an arrow.
			return projectileType.ToUpper().StartsWith("ProjectileArrow".ToUpper());
		}

		public static bool IsBullet(string projectileType)
		{
			return projectileType.ToUpper().StartsWith("ProjectileBullet".ToUpper());
		}

		public static bool IsArrowOrBullet(string projectileType)
		{
			return IsArrow(projectileType) || IsBullet(projectileType);
		}

		public static bool IsAreaProjectile(string projectileType)
		{
			// Unlike the arrow and bullet checks, this needs the whole string to equal "area",
			// ignoring case.
			return projectileType.ToUpper() == "AREA";
		}

		/// <summary>
		/// Clamps hero level into the location's monster range. Level 3 with range 5–12 gives 5,
		/// and level 20 gives 12. An unknown location leaves the hero level unchanged. Min is
		/// applied before max, so if min exceeds max the result is max.
		/// </summary>
		public static int GetMonstersAreaLevel(Hero hero, string locationId)
		{
			var areaLevel = hero.CharLevel;

			var locInfo = QuestsHelper.GetLocationById(locationId);
			if(locInfo != null)
			{
				if (areaLevel < locInfo.MonsterMinAreaLevel) { areaLevel = locInfo.MonsterMinAreaLevel; }
				if (areaLevel > locInfo.MonsterMaxAreaLevel) { areaLevel = locInfo.MonsterMaxAreaLevel; }
			}

			return areaLevel;
		}

		/// <summary>
		/// Same clamp as GetMonstersAreaLevel, using the location's reward range.
		/// </summary>
		public static int GetRewardAreaLevel(Hero hero, string locationId)
		{
			var areaLevel = hero.CharLevel;

			var locInfo = QuestsHelper.GetLocationById(locationId);
			if (locInfo != null)
			{
				if (areaLevel < locInfo.RewardMinAreaLevel) { areaLevel = locInfo.RewardMinAreaLevel; }
				if (areaLevel > locInfo.RewardMaxAreaLevel) { areaLevel = locInfo.RewardMaxAreaLevel; }
			}

			return areaLevel;
		}

		/// <summary>
		/// Same clamp against the mercenary quest's monster range. There is no fallback here, so
		/// quest must be non-null.
		/// </summary>
		public static int GetMercenaryMonstersAreaLevel(Hero hero, Engine.Stats.MercenaryQuestInfo quest)
		{
			var areaLevel = hero.CharLevel;

			if (areaLevel < quest.MonsterMinAreaLevel) { areaLevel = quest.MonsterMinAreaLevel; }
			if (areaLevel > quest.MonsterMaxAreaLevel) { areaLevel = quest.MonsterMaxAreaLevel; }

			return areaLevel;
		}

		public static int GetMercenaryRewardAreaLevel(Hero hero, Engine.Stats.MercenaryQuestInfo quest)
		{
			var areaLevel = hero.CharLevel;

			if (areaLevel < quest.RewardMinAreaLevel) { areaLevel = quest.RewardMinAreaLevel; }
			if (areaLevel > quest.RewardMaxAreaLevel) { areaLevel = quest.RewardMaxAreaLevel; }

			return areaLevel;
		}

		/// <summary>
		/// An active mercenary quest takes precedence over the location. An unknown location falls
		/// back to level 1.
		/// </summary>
		public static int GetAllyLevel(string locationId)
		{
			if(XQContext.IsPlayingMercenaryQuest())
			{
				var quest = QuestsHelper.GetMercenaryQuestById(XQContext.ActiveQuest.QuestId);
				return quest.AllyLevel;
			}
			else
			{
				var locInfo = QuestsHelper.GetLocationById(locationId);
				if (locInfo != null)
				{
					return locInfo.AllyLevel;
				}
			}

			return 1;
		}

		/// <summary>
		/// The grade bonus is added after clamping, so leaders and minibosses can exceed the area
		/// maximum. For example, clamped level 12 gives a leader 16 and a miniboss 20. Other grades
		/// keep the area level.
		/// </summary>
		public static int GetEnemyLevel(Hero hero, string locationId, XQConsts.EnemiesTypes enemyType, XQConsts.EnemiesVariants enemyVariant, XQConsts.EnemiesGrades enemyGrade)
		{
			var areaLevel = 0;

			if(XQContext.IsPlayingMercenaryQuest())
			{
				var quest = QuestsHelper.GetMercenaryQuestById(XQContext.ActiveQuest.QuestId);
				areaLevel = GetMercenaryMonstersAreaLevel(hero, quest);
			}
			else
			{
				areaLevel = GetMonstersAreaLevel(hero, locationId);
			}

			if (enemyGrade == XQConsts.EnemiesGrades.leader)
			{
				areaLevel += 4;
			}
			else if (enemyGrade == XQConsts.EnemiesGrades.miniboss)
			{
				areaLevel += 8;
			}

			return areaLevel;
		}

		/// <summary>
		/// Builds all six hireable ally types at the hero's level. Allies already hired get zero
		/// gold and arcane cost.
		/// </summary>
		public static List<Ally> GetAlliesForHire(string locationId, int heroLevel)
		{
			var allies = new List<Ally>();

			var level = heroLevel; 

			allies.Add(new Ally(XQConsts.AllyTypes.barbarian1, level));
			allies.Add(new Ally(XQConsts.AllyTypes.wizard1, level));
			allies.Add(new Ally(XQConsts.AllyTypes.paladin1, level));
			allies.Add(new Ally(XQConsts.AllyTypes.thief1, level));
			allies.Add(new Ally(XQConsts.AllyTypes.shaman1, level));
			allies.Add(new Ally(XQConsts.AllyTypes.dwarf1, level));

			foreach (Ally ally in allies)
			{
				if (XQContext.IsAllyAlreadyHired(ally.AllyType))
				{
					ally.HireGoldCost = 0;
					ally.HireArcanesCost = 0;
				}
			}

			return allies;
		}

		#endregion Combat

		#region Camera

		/// <summary>
		/// The offset is in the character's local space via TransformPoint: 3 up and 4 along its
		/// forward axis, following its rotation and scale. Without a CharBaseController the height
		/// defaults to 1.5 and the camera moves one more unit up and right. The camera looks 0.5
		/// above the collider top, then yaws 5 degrees about its own up axis.
		/// </summary>
		public static void PlaceCameraOnChar(Camera camera, GameObject charGo)
		{
			var headOffset = new Vector3(0f, 3f, 4f);
			var lookAtBaseOffset = charGo.transform.position;
			var colliderHeight = 1.5f;
			var charController = charGo.GetComponentInChildren<CharBaseController>();
			if(charController != null)
			{
				colliderHeight = charController.ColliderHeight;
			}
			else
			{
				headOffset.y += 1.0f;
				headOffset.x += 1.0f;
			}

			lookAtBaseOffset.y += colliderHeight + 0.5f;
			camera.transform.position = charGo.transform.TransformPoint(headOffset);
			camera.transform.LookAt(lookAtBaseOffset);
			camera.transform.Rotate(0, 5f, 0);
		}


		/// <summary>
		/// This overload aims at half the collider height rather than above its top, and needs a
		/// controller.
		/// </summary>
		public static void PlaceCameraOnChar(Camera camera, CharBaseController character)
		{
			var headOffset = new Vector3(0f, 3f, 4f);
			var lookAtBaseOffset = character.transform.position;
			lookAtBaseOffset.y += character.ColliderHeight * 0.5f;

			camera.transform.position = character.transform.TransformPoint(headOffset);
			camera.transform.LookAt(lookAtBaseOffset);
			camera.transform.Rotate(0, 5f, 0);
		}
		#endregion Camera

		#region Minimap

		/// <summary>
		/// The direction indicator is enabled only when a non-empty directional icon name is given.
		/// The tint is opaque white, so the icon keeps its own colours.
		/// </summary>
		public static void CreateMinimapIcon(GameObject gameObject, string iconName, bool rotate, bool rotateWithMap, string directionalIcon, GameObject linkedGameObject, GameObject linkedGameObjectInverse)
		{
			DMMapIcon dmMapIcon = gameObject.AddComponent<DMMapIcon>();
			dmMapIcon.icon = LevelPrefabs.GetMinimapIcon(iconName);
			dmMapIcon.tint = new Color32(255, 255, 255, 255);
			dmMapIcon.rotate = rotate;
			dmMapIcon.rotateWithMap = rotateWithMap;
			dmMapIcon.useDirectionIndicator = !string.IsNullOrEmpty(directionalIcon);
			dmMapIcon.linkedGameObject = linkedGameObject;
			dmMapIcon.linkedGameObjectInverse = linkedGameObjectInverse;

			if (!string.IsNullOrEmpty(directionalIcon))
			{
				dmMapIcon.directionIcon = LevelPrefabs.GetMinimapIcon(directionalIcon);
			}
		}

		#endregion Minimap

		#region Ally pooling

		/// <summary>
		/// Seconds by level: above 60 gives 20, 51–60 gives 18, 41–50 gives 16, 21–40 gives 14,
		/// 11–20 gives 12, 6–10 gives 10, and 5 or below gives 8.
		/// </summary>
		public static float GetAllyDeathTime(LevelCharacter ally)
		{
			float numSeconds = 8.0f;
			if(ally.CharLevel > 60)
			{
				numSeconds = 20.0f;
			}
			else if (ally.CharLevel > 50)
			{
				numSeconds = 18.0f;
			}
			else if (ally.CharLevel > 40)
			{
				numSeconds = 16.0f;
			}
			else if (ally.CharLevel > 20)
			{
				numSeconds = 14.0f;
			}
			else if (ally.CharLevel > 10)
			{
				numSeconds = 12.0f;
			}
			else if (ally.CharLevel > 5)
			{
				numSeconds = 10.0f;
			}

			return numSeconds;
		}

		#endregion Ally pooling

		#region Gold & Arcanes dynamics

		/// <summary>
		/// Every cost is zero with no active act or in act 1. Act 2 costs 5/5/8 and act 3 or later
		/// costs 10/10/15, so the combined respec is cheaper than buying both.
		/// </summary>
		public static void GetRespecCosts(out int statsCost, out int skillsCost, out int statsAndSkillsCost)
		{
			statsCost = 0;
			skillsCost = 0;
			statsAndSkillsCost = 0;

			if (XQContext.ActiveAct != null)
			{
				if (XQContext.ActiveAct.ActNumber == 2)
				{
					statsCost = 5;
					skillsCost = statsCost;
					statsAndSkillsCost = 8;
				}
				else if (XQContext.ActiveAct.ActNumber >= 3)
				{
					statsCost = 10;
					skillsCost = statsCost;
					statsAndSkillsCost = 15;
				}
			}
		}

		public static void GetIdentifyItemCosts(GameCardEquipment equip, out int goldCost, out int arcanesCost)
		{
				// Gold is a quarter of the item's gold cost, truncated, and above 10 rounded down
				// to a multiple of 5. GoldCost 250 gives 62, then 60; GoldCost 40 gives exactly
				// 10, which stays.
				goldCost = (int)(equip.GoldCost * 0.25f);
				if (goldCost > 10) goldCost = goldCost - goldCost % 5;

				// Arcanes start at 1 and rise by one per rarity tier from Uncommon (2) to Unique
				// (6). Any other rarity keeps 1.
				arcanesCost = 1;
				if (equip.Rarity == XQConsts.EquipRarities.B_Uncommon) arcanesCost += 1;
				else if (equip.Rarity == XQConsts.EquipRarities.C_Rare) arcanesCost += 2;
				else if (equip.Rarity == XQConsts.EquipRarities.D_Heroic) arcanesCost += 3;
				else if (equip.Rarity == XQConsts.EquipRarities.E_Legendary) arcanesCost += 4;
				else if (equip.Rarity == XQConsts.EquipRarities.F_Unique) arcanesCost += 5;
		}

		public static void GetEnchantSocketsCosts(EquipmentAffix affix, out int goldCost, out int arcanesCost)
		{
			// Level 1 or below costs 1000 gold, and higher levels cost 5000 per level above 1, so
			// level 3 costs 10000. No arcanes are charged.
			if (affix.Level <= 1) goldCost = 1000;
			else goldCost = (affix.Level - 1) * 5000;

			arcanesCost = 0;
		}

		public static void GetExtractSocketsCosts(EquipmentAffix affix, out int goldCost, out int arcanesCost)
		{
			// Extraction costs no gold and arcanes equal to the affix level, at least 1.
			goldCost = 0;
			arcanesCost = affix.Level;
			if (arcanesCost <= 0) arcanesCost = 1;
		}

		#endregion Gold & Arcanes dynamics
	}
}
