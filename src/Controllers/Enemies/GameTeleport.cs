/*
 * Marks a teleport point whose state follows its location id. With an id, it lights its child
 * lights and particles, shows the location's name above itself, and raises TeleportEntered when a
 * hero enters its trigger. Start resolves the id. An id already set before Start makes a fixed
 * teleport. An empty id falls back to XQContext.Teleport's location and is flagged as a slot
 * teleport. Awake builds the label style and caches the children that SetLocationId switches. So
 * SetLocationId must run after Awake, and it can be called again later to re-point the teleport.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Engine;


using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    public class GameTeleport : MonoBehaviour
    {
        public Font textFont;

        [HideInInspector]
        public string LocationId;
        [HideInInspector]
        public bool IsSlotTeleport;
        [HideInInspector]
        public string LocationName;

        private GUIStyle style;
        private float x;
        private float y;


        private Light[] lights;
        private ParticleSystem[] particles;
        private bool isTeleportActive;
        private bool isTextHidden;

        public delegate void TeleportEnteredDelegate(GameTeleport teleport);
        public event TeleportEnteredDelegate TeleportEntered;

        private void Awake()
        {
            style = new GUIStyle();
            style.normal.textColor = Color.white;
            style.alignment = TextAnchor.UpperCenter;
            style.wordWrap = true;
            float baseFontSize = 20f;
            float referenceWidth = 1280f;
            // The font scales with screen width against a 1280-pixel reference at 20 points. At
            // 640 wide this gives 10.
            style.fontSize = (int)(Screen.width * baseFontSize / referenceWidth);
            if (textFont != null) {
                style.font = textFont;
            }

            lights = GetComponentsInChildren<Light>(true);
            particles = GetComponentsInChildren<ParticleSystem>(true);
        }

        private void Start ()
        {
            Initialize();
        }

        /// <summary>
        /// When neither the field nor the context supplies an id, the teleport ends up inactive but
        /// still flagged as a slot teleport.
        /// </summary>
        private void Initialize ()
        {
            if (string.IsNullOrEmpty(LocationId)) {
                if (XQContext.Teleport != null && !string.IsNullOrEmpty(XQContext.Teleport.LocationId)) {
                    SetLocationId(XQContext.Teleport.LocationId, true);
                } else {
                    SetLocationId(null, true);
                }
            } else {
                SetLocationId(LocationId, false);
            }
        }

        public void SetLocationId (string locationId, bool isSlotTeleport)
        {
            LocationId = locationId;
            IsSlotTeleport = isSlotTeleport;
            // The active flag is reset first, so a null or empty id leaves the teleport inactive.
            // In that case its effects are switched off and entering it raises nothing.
            isTeleportActive = false;

            if (!string.IsNullOrEmpty(locationId)) {
                isTeleportActive = true;
                // The name shown in the label comes from QuestsHelper for this id. An empty result
                // keeps OnGUI from drawing anything.
                LocationName = QuestsHelper.GetLocationNameById(locationId);
            } else {
                LocationName = string.Empty;
            }

            // Lights and particles follow the active flag. They were cached including inactive
            // ones, so they can be turned back on later.
            foreach (Light l in lights) {
                l.gameObject.SetActive(isTeleportActive);
            }

            foreach (ParticleSystem ps in particles) {
                ps.gameObject.SetActive(isTeleportActive);
            }
        }

        private void OnGUI()
        {
            if (!isTextHidden && isTeleportActive && !string.IsNullOrEmpty(LocationName) && Camera.main != null) {
                Vector3 p = transform.position;
                p.y += 3;
                // The label is placed 3 units above the teleport and centred on the 300-pixel
                // rect. Screen y is flipped for GUI coordinates, whose origin is the top-left.
                Vector3 temp = Camera.main.WorldToScreenPoint(p);
                x = temp.x - 150;
                y = Screen.height - temp.y;
                GUI.Label(new Rect(x, y, 300, 60), LocationName, style);
            }
          }

        private void OnTriggerEnter(Collider other)
        {
            // Only an active teleport reacts, and only to colliders that carry a HeroController.
            if (isTeleportActive && other != null && other.gameObject != null) {
                HeroController hero = other.GetComponent<HeroController>();
                if (hero != null && TeleportEntered != null) {
                    TeleportEntered(this);
                }
            }
        }

        /// <summary>
        /// Hides or shows just the label. Lights, particles and the trigger are not affected.
        /// </summary>
        public void SetTextVisible (bool visible)
        {
            isTextHidden = !visible;
        }
    }
}
