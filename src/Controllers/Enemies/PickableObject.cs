/*
 * Represents an item, gold or quest object lying in the world; its public fields describe what it
 * grants. When a hero touches its trigger, it hands itself to GameScene.Instance.PickablePicked,
 * which decides what happens next. Removal goes through RemoveFromGame. That method hides the
 * visuals, shows the pickup effect, and destroys the object after a delay unless
 * DontDestroyWhenPicked is set. Manually controlled pickables lose their collider in Awake, so
 * only code that calls RemoveFromGame removes them.
 */
using UnityEngine;
using System.Collections;

using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    public class PickableObject : MonoBehaviour
    {
        /// <summary>
        /// This delay gives the pickup effect time to play before the object disappears.
        /// </summary>
        private const float WAIT_BEFORE_DESTROY = 3.0f;

        public XQConsts.DropItemsSource Source;
        public bool IsEquipment;
        public XQConsts.ItemCardTypes ItemType;
        public XQConsts.EquipCardTypes EquipmentType;
        public int EquipmentAffixesSlots;
        public int EquipmentAffixesCount;
        public XQConsts.EquipRarities EquipmentRarity;
        public int EquipmentSetNumber;
        public bool EquipmentIsUnidentified;
        public int GoldAmount;
        public int ArcanesAmount;
        public bool IsManuallyControlled;
        public int QuestCounterId;

        public GameObject Pickable;
        public GameObject PickupEffect;
        public GameObject OptPickableEffect;

        public bool IsRemoved;
        public bool DontDisplayPickupPanel;
        public bool DontDestroyWhenPicked;

        private void Awake ()
        {
            // Pickable must be assigned, or Awake throws. The visual starts shown and the pickup
            // effect starts hidden until pickup.
            Pickable.SetActive(true);
            if (PickupEffect != null) {
                PickupEffect.SetActive(false);
            }
            // Without a collider, OnTriggerEnter never fires for this object.
            if (IsManuallyControlled) {
                Collider PickupCollider = GetComponent<Collider>();
                if (PickupCollider != null) {
                    Destroy(PickupCollider);
                }
            }
        }

        void OnTriggerEnter(Collider other)
        {
            // IsRemoved stops a pickable from being reported again after removal has begun.
            if (!IsManuallyControlled && !IsRemoved && other != null && other.gameObject != null) {
                HeroController hero = other.GetComponent<HeroController>();
                if (hero != null) {
                    GameScene.Instance.PickablePicked(this, hero);
                }
            }
        }

        /// <summary>
        /// isPickedUp set to false removes the object without showing the pickup effect. Children
        /// are hidden first and the pickup effect is re-enabled afterwards, so when it is a child
        /// it stays the only visible part.
        /// </summary>
        public void RemoveFromGame (bool isPickedUp)
        {
            try
            {
                IsRemoved = true;
                if (!DontDestroyWhenPicked) {
                    for (var i = 0; i < transform.childCount; i++) {
                        transform.GetChild(i).gameObject.SetActive(false);
                    }
                } else if (ItemType == XQConsts.ItemCardTypes.QuestLever) {
                    PlayLeverAnimation();
                }
                if (isPickedUp && PickupEffect != null) {
                    PickupEffect.SetActive(true);
                }
                if (OptPickableEffect != null) {
                    OptPickableEffect.SetActive(false);
                }
                DMM.DMMapIcon micon = GetComponent<DMM.DMMapIcon>();
                if (micon != null) {
                    Destroy(micon);
                }
            } catch (System.Exception e) {
                LogHelper.LogException(e);
            }
            // This runs outside the try block, so destruction is still scheduled even if a step
            // above threw.
            if (!DontDestroyWhenPicked) {
                StartCoroutine(DestroySelf());
            }
        }

        private void PlayLeverAnimation ()
        {
            try {
                var ani = gameObject.GetComponentInChildren<Animation>();
                if (ani != null) {
                    // Only the first clip returned by the Animation component's enumeration is
                    // played; the loop exits after one pass.
                    foreach (AnimationState state in ani) {
                        ani.Play(state.name);
                        break;
                    }
                }
            } catch (System.Exception e) {
                LogHelper.LogException(e);
            }
        }

        private IEnumerator DestroySelf ()
        {
            yield return new WaitForSeconds(WAIT_BEFORE_DESTROY);
            Destroy(gameObject);
        }
    }
}
