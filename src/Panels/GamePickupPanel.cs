/*
 * Shows a short-lived pickup notification for an equipment card or an item card: it slides in from
 * above the top edge, fades in, then fades out and is destroyed. DisplayPickup is the entry point.
 * It moves the newest existing notification under the container up and away, fades out the older
 * ones, then creates a new panel and stores the cards with SetItem. On its first frame, Start runs
 * InitItem to fill texts and icons, Init to park the panel above the screen with its graphics
 * transparent, and FadeIn to tween alpha and position and schedule the fade-out. When both cards
 * are set, Equip wins everywhere.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Utilities;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;
using UnityEngine.Events;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GamePickupPanel : BaseUI
    {
        const float FadeInTime = 0.3f;
        const float FadeOutTime = 0.3f;
        /// <summary>
        /// Seconds the panel stays fully shown before FadeoutDelayed starts the fade. Equipment
        /// notifications stay a second longer than item ones.
        /// </summary>
        const float DisplayTimeEquip = 2.5f;
        const float DisplayTimeItem = 1.5f;

        /// <summary>
        /// Only one card is used. InitItem and the timing in Start check Equip first and fall back
        /// to Item.
        /// </summary>
        GameCardEquipment Equip = null;
        GameCardItem Item = null;

        /// <summary>
        /// Assigned in Init, so PushOver depends on Start having already run on that instance.
        /// </summary>
        RectTransform rect;
        CanvasScaler scaler;
		
		public Image bgImage;
        public Image bgOverlay;
        public Image iconDefaultBg;
        public Image icon;
        public Image iconRarity;
        public Image iconFrame;
        public Image iconUnidentified;
        public Text txtEquipName;
        public Text txtEquipDesc;
        public Text txtItemName;

        /// <summary>
        /// Does nothing when both cards are null. GetComponentsInChildren without includeInactive
        /// returns only active objects, so panels that FadeoutDelayed has already deactivated are
        /// not touched again.
        /// </summary>
        public static void DisplayPickup(GameObject container, GameCardEquipment equip, GameCardItem item)
        {
            try
            {
                if (equip != null || item != null)
                {
                    // recupero i notification-panel presenti e li faccio scorrere
                    var instances = container.GetComponentsInChildren<GamePickupPanel>();
                    if (instances != null && instances.Length > 0)
                    {
                        // The last element is taken as the most recent panel and slides up out of
                        // view, while every earlier one fades out at once. For example, with three
                        // active panels, index 2 is pushed over and indices 1 and 0 fade out.
                        for (int n = instances.Length - 1; n >= 0; n--)
                        {
                            // richiedo lo slide-up animato per l'ultima istanza creata
                            if (n == instances.Length - 1)
                            {
                                instances[n].PushOver();
                            }
                            else
                            {
                                // chiudo le istanze esistenti
                                instances[n].FadeOutImmediate();
                            }
                        }
                    }

                    // creo la nuova istanza
                    var notification = LevelPrefabs.CreateInstance<GamePickupPanel>("GameScene/UI", container.transform);
                    // Only stores the cards. The new panel's Start runs later and builds its
                    // content from them.
                    notification.SetItem(equip, item);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        public void SetItem(GameCardEquipment equip, GameCardItem item)
        {
            Equip = equip;
            Item = item;
        }

        private void Start()
        {
            try
            {
                InitItem();
                Init();
                FadeIn();

                // Lifetime is 0.6 s plus the display time plus 0.5 s: 3.6 s for equipment and 2.6
                // s for an item. Without pauses, FadeoutDelayed deactivates the panel at 2.8 s or
                // 1.8 s (display time plus the 0.3 s fade), so destruction comes after it is
                // already hidden.
                Destroy(this.gameObject, 0.6f + (Equip != null ? DisplayTimeEquip : DisplayTimeItem) + 0.5f);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        private void InitItem()
        {
            SetActive(txtItemName, false);
            SetActive(txtEquipName, false);
            SetActive(txtEquipDesc, false);

            // Hides all three texts first, then shows either a name plus description pair or a
            // single name line. Equipment with a non-empty primary-attribute description uses
            // txtEquipName and txtEquipDesc; otherwise its name goes in txtItemName.
            if (Equip != null)
            {
                var primaryAttrDesc = CardsHelper.GetEquipPrimaryAttributeDesc(Equip);
                if (!string.IsNullOrEmpty(primaryAttrDesc))
                {
                    SetTextAndActive(txtEquipName, Equip.Name);
                    SetTextAndActive(txtEquipDesc, primaryAttrDesc);
                }
                else
                {
                    SetTextAndActive(txtItemName, Equip.Name);
                }

                // bordo e colore dei nomi basati sulla rarita, che poi corrisponde anche alla colorazione dell'equip
                string ico = "rarity-A";
                // Any rarity not matched below keeps the rarity-A frame. The chosen name is
                // appended to the Icons/Rarity/ resource path.
                if (Equip.Rarity == XQConsts.EquipRarities.B_Uncommon)
                {
                    ico = "rarity-B";
                }
                else if (Equip.Rarity == XQConsts.EquipRarities.C_Rare)
                {
                    ico = "rarity-C";
                }
                else if (Equip.Rarity == XQConsts.EquipRarities.D_Heroic)
                {
                    ico = "rarity-D";
                }
                else if (Equip.Rarity == XQConsts.EquipRarities.E_Legendary)
                {
                    ico = "rarity-E";
                }
                else if (Equip.Rarity == XQConsts.EquipRarities.F_Unique)
                {
                    ico = "rarity-F";
                }
                iconRarity.sprite = Resources.Load<Sprite>("Icons/Rarity/" + ico);
                icon.sprite = LevelPrefabs.GetEquipmentIcon(Equip);
                SetActive(iconUnidentified, Equip.IsUnidentified);
            }
            else
            {
                // Item branch, reached only when Equip is null. Item cards get no rarity frame and
                // never show the unidentified marker.
                SetTextAndActive(txtItemName, Item.Name);
                SetActive(iconRarity, false);
                icon.sprite = LevelPrefabs.GetItemIcon(Item);
                SetActive(iconUnidentified, false);
            }
		}

        /// <summary>
        /// Ratio of the real screen size to the CanvasScaler reference resolution, used to scale
        /// pixel offsets. For example, a 2160-pixel-high screen with a 1080 reference gives y = 2,
        /// so the 10-unit margin becomes 20. Falls back to (1,1) when no scaler was found.
        /// </summary>
        private Vector2 ScreenScale
        {
            get
            {
                if (scaler != null)
                {
                    return new Vector2(Screen.width / scaler.referenceResolution.x, Screen.height / scaler.referenceResolution.y);
                }

                return Vector2.one;
            }
        }

        private void Init()
        {
            rect = GetComponent<RectTransform>();
            scaler = GetComponentInParent<CanvasScaler>();

            // poiche il pickup e ancorato al top, devo posizionarlo tutto sopra lo schermo
            // poiche la posizione y indica il centro del suo rect e non l'angolo superiore, devo tenere conto della sua altezza corrente
            var currpos = rect.position;
            currpos.y = -rect.sizeDelta.y;
            rect.position = currpos;

            // imposto il pickup come trasparente
            var rcts = GetRects();
            // Only rects that carry a Graphic get alpha 0, ready for the alpha tween to 1 in
            // FadeIn.
            foreach (var r in rcts)
            {
                var gra = r.gameObject.GetComponent<Graphic>();
                if (gra != null)
                {
                    var c = gra.color;
                    c.a = 0;

                    gra.color = c;
                }
            }
        }

        private void FadeIn()
        {
            // fade-in
            var rcts = GetRects();
            foreach (var r in rcts)
            {
                LeanTween.alpha(r, 1, FadeInTime);
            }

            // movimento di ingresso dello schermo (ma si ferma al tempo di uscita)
            LeanTween.moveY(rect, 10 * ScreenScale.y, FadeInTime);

            // coroutine di dissolvenza
            StartPausableCoroutine(FadeoutDelayed(Equip != null ? DisplayTimeEquip : DisplayTimeItem));
        }

        /// <summary>
        /// Skips the display wait but keeps the 0.3 s fade. DisplayPickup calls it on older panels
        /// when a new one arrives.
        /// </summary>
        public void FadeOutImmediate()
        {
            StartPausableCoroutine(FadeoutDelayed(0));
        }

        private IEnumerator FadeoutDelayed(float delayTime)
        {
            yield return new WaitForSeconds(delayTime);

            // fade-out dei rect del pannello di notifica
            var rcts = GetRects();
            foreach (var r in rcts)
            {
                LeanTween.alpha(r, 0, FadeOutTime);
            }

            yield return new WaitForSeconds(FadeOutTime);

            // Deactivating only hides the panel; the timer set in Start destroys it.
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Snaps the panel to its resting y first, so the slide starts from a known position even
        /// if the entry tween is still running. It then moves up by its own height plus the margin.
        /// </summary>
        public void PushOver()
        {
            try
            {
                // istanza precedente che viene spostata verso l'alto fuori dello schermo
                var currpos = rect.position;
                currpos.y = 10 * ScreenScale.y;
                rect.position = currpos;

                // Example: a 120-unit-tall panel at scale 2 rests at y = 20 and slides 140 units,
                // to y = 160, in 0.3 s.
                var slideDistance = rect.sizeDelta.y + (10 * ScreenScale.y);
                LeanTween.moveY(rect, rect.position.y + slideDistance, 0.3f);
            }
            catch (Exception ex)
            {
                LogHelper.LogDebug("Error: " + ex);
            }
        }

        /// <summary>
        /// All nine Image and Text fields are dereferenced, so each must be assigned on the prefab.
        /// Texts hidden by InitItem are still tweened.
        /// </summary>
        private RectTransform[] GetRects()
        {
            // elenco rect su cui effetutare il fade
            var rcts = new RectTransform[] { bgImage.rectTransform, bgOverlay.rectTransform, iconDefaultBg.rectTransform, icon.rectTransform, iconRarity.rectTransform, iconFrame.rectTransform,
                                             txtEquipName.rectTransform, txtEquipDesc.rectTransform, txtItemName.rectTransform };
            return rcts;
        }
    }
}
