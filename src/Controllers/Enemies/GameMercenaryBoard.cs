/*
 * Turns a board object on and off. While active, the board shows a localized label floating above
 * it, has a minimap icon and lights its child lights and particles. It raises
 * MercenaryBoardEntered when a hero walks into its trigger. Awake builds the label style and
 * caches the child lights and particle systems, so SetActive must not run before Awake. OnGUI
 * draws the label each frame only when the board is active, the text is not hidden and a main
 * camera exists. SetTextVisible hides only the label and leaves the active state alone.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Engine;
using DMM;


using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine.Language;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    public class GameMercenaryBoard : MonoBehaviour
    {
        public Font textFont;

        private GUIStyle style;
        private float x;
        private float y;

        private Light[] lights;
        private ParticleSystem[] particles;

        [HideInInspector]
        public bool isMercenaryBoardActive;
        private bool isTextHidden;
        private string BoardText;

        public delegate void MercenaryBoardEnteredDelegate(GameMercenaryBoard mercenaryBoard);
        public event MercenaryBoardEnteredDelegate MercenaryBoardEntered;

        private void Awake()
        {
            style = new GUIStyle();
            style.normal.textColor = Color.white;
            style.alignment = TextAnchor.UpperCenter;
            style.wordWrap = true;
            float baseFontSize = 20f;
            float referenceWidth = 1280f;
            // The font grows with screen width, using 20 points at 1280 pixels as the reference.
            // At 1920 wide this gives 1920 * 20 / 1280 = 30.
            style.fontSize = (int)(Screen.width * baseFontSize / referenceWidth);
            if (textFont != null) {
                style.font = textFont;
            }

            // Passing true also collects inactive children. Lights switched off by
            // SetActive(false) are then still found when the board is activated again.
            lights = GetComponentsInChildren<Light>(true);
            particles = GetComponentsInChildren<ParticleSystem>(true);
        }

        public void SetActive (bool active)
        {
            isMercenaryBoardActive = active;

            if (isMercenaryBoardActive) {
                BoardText = XRes.GetString("gameTasksAvailable");
                // The icon is created only on the first activation. Later activations re-enable
                // the component that already exists.
                DMMapIcon micon = gameObject.GetComponent<DMMapIcon>();
                if (micon == null) {
                    LevelHelper.CreateMinimapIcon(gameObject, "mercenary_quest", false, false, null, null, null);
                } else {
                    micon.enabled = true;
                }
            } else {
                BoardText = string.Empty;
                // Deactivating only disables the icon and keeps it, so the next activation reuses
                // it.
                DMMapIcon micon = gameObject.GetComponent<DMMapIcon>();
                if (micon != null) {
                    micon.enabled = false;
                }
            }

            foreach (Light l in lights) {
                l.gameObject.SetActive(isMercenaryBoardActive);
            }

            foreach (ParticleSystem ps in particles) {
                ps.gameObject.SetActive(isMercenaryBoardActive);
            }
        }

        private void OnGUI()
        {
            if (!isTextHidden && isMercenaryBoardActive && !string.IsNullOrEmpty(BoardText) && Camera.main != null) {
                Vector3 p = transform.position;
                p.y += 3;
                // The label is anchored 3 units above the board. Subtracting 150 centres the
                // 300-pixel-wide rect on that point. The y value is flipped because screen points
                // start at the bottom-left while GUI rects start at the top-left. For example,
                // screen y 200 on a 1080-high screen gives GUI y 880.
                Vector3 temp = Camera.main.WorldToScreenPoint(p);
                x = temp.x - 150;
                y = Screen.height - temp.y;
                GUI.Label(new Rect(x, y, 300, 60), BoardText, style);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            if (isMercenaryBoardActive && other != null && other.gameObject != null) {
                HeroController hero = other.GetComponent<HeroController>();
                // Only colliders carrying a HeroController count. With no subscribers, the event
                // is skipped.
                if (hero != null && MercenaryBoardEntered != null) {
                    MercenaryBoardEntered(this);
                }
            }
        }

        public void SetTextVisible (bool visible)
        {
            isTextHidden = !visible;
        }
    }
}
