/*
 * Rebuilds a hero's menu model on each SetHero call. Weapons mounted by the previous call are
 * destroyed, and the current primary and secondary weapons are mounted unless this is the tutorial
 * hero. The body animators are then gathered again before AnimationHelper sets up the clips, so
 * the model's pose follows whatever is equipped at the time of the call.
 */
using System.Collections.Generic;
using com.ootii.Actors;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Weapon;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    /// <summary>
    /// The hero's model in the menus: it shows the hero holding the weapons it wears and standing
    /// in that weapon's idle pose. The tutorial boy is shown empty-handed.
    /// </summary>
    public class HeroDisplayController : MonoBehaviour
    {
        [HideInInspector]
        public List<Animator> animators = new List<Animator>();

        /// <summary>
        /// Holds the weapons mounted by the last SetHero; the next call destroys them so they do
        /// not pile up.
        /// </summary>
        private readonly List<WeaponController> weapons = new List<WeaponController>();

        public Hero Hero { get; private set; }

        public void SetHero(Hero hero, bool isTutorialHero)
        {
            Hero = hero;

            foreach (WeaponController weapon in weapons)
            {
                if (weapon != null)
                {
                    Destroy(weapon.gameObject);
                }
            }
            weapons.Clear();

            MountPoints mountPoints = GetComponentInChildren<MountPoints>();
            // For the tutorial hero, or when the model has no mount points, nothing is mounted.
            if (mountPoints != null && !isTutorialHero)
            {
                MountWeapon(mountPoints, hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponPrimary));
                MountWeapon(mountPoints, hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponSecondary));
            }

            // Includes inactive children; animators that carry a WeaponTrail are left out of the
            // list.
            animators.Clear();
            foreach (Animator animator in GetComponentsInChildren<Animator>(true))
            {
                if (animator.GetComponents<WeaponTrail>().Length == 0)
                {
                    animators.Add(animator);
                }
            }
            // Called last, once the weapons and animators are in place.
            AnimationHelper.SetupAnimationClips(this);
        }

        private void MountWeapon(MountPoints mountPoints, GameCardEquipment equip)
        {
            if (equip != null)
            {
                WeaponController weapon = LevelHelper.MountWeapon(gameObject, mountPoints, LevelHelper.GetEquipmentMountPoint(equip), equip);
                // Failed mounts are not tracked.
                if (weapon != null)
                {
                    weapons.Add(weapon);
                }
            }
        }
    }
}
