using System.Collections;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Controllers.Weapon
{
    /// <summary>
    /// Swing trail of a melee weapon, hidden between swings. A swing shows it at an offset from the
    /// character, turned to the swing's direction and sized to the weapon's reach. Its particles
    /// always play; its mesh shows only when it was set up to show the swing's geometry.
    /// </summary>
    public class WeaponTrail : MonoBehaviour
    {
        private Transform owner;
        private GameCardEquipment equipment;
        private bool showGeoInSwing;
        private float emitEndTime;
        private bool isEmitting;

        public void Init(GameObject parent, GameCardEquipment equip, bool showGeoInSwing)
        {
            owner = parent.transform;
            equipment = equip;
            this.showGeoInSwing = showGeoInSwing;
            SetVisible(false);
        }

        /// <summary>
        /// Direction "LR" sweeps left to right, "RL" right to left, "UD" top down, "DU" bottom up;
        /// the offset is in the character's space.
        /// </summary>
        public void EmitSingle(float length, string direction, Vector3 offset)
        {
            float roll = 0f;
            if (direction == "RL") roll = 180f;
            else if (direction == "UD") roll = 90f;
            else if (direction == "DU") roll = -90f;

            transform.position = owner.TransformPoint(offset);
            transform.rotation = owner.rotation * Quaternion.Euler(0f, 0f, roll);
            transform.localScale = Vector3.one * equipment.GetMeleeAttackDistance();

            emitEndTime = Time.time + length;
            if (!isEmitting && gameObject.activeInHierarchy)
            {
                StartCoroutine(Emit());
            }
        }

        private IEnumerator Emit()
        {
            isEmitting = true;
            SetVisible(true);
            while (Time.time < emitEndTime)
            {
                yield return null;
            }
            SetVisible(false);
            isEmitting = false;
        }

        private void SetVisible(bool visible)
        {
            foreach (MeshRenderer mesh in GetComponentsInChildren<MeshRenderer>(true))
            {
                mesh.enabled = visible && showGeoInSwing;
            }
            foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (visible) particles.Play(); else particles.Stop();
            }
        }
    }
}
