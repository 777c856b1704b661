using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Controllers.Weapon
{
    /// <summary>
    /// A weapon mounted on a character (LevelHelper.MountWeapon): its card, its swing trail (melee
    /// right hand only) and its tip, where shots leave the weapon.
    /// </summary>
    public class WeaponController : MonoBehaviour
    {
        public GameCardEquipment Equipment;
        public WeaponTrail Trail;
        public Transform Tip;
    }
}
