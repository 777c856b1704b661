using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

namespace Zenvodor.XQuestARPG1.Controls
{
    /// <summary>
    /// Sprite animator of a spell button: the spell's icon in every state, a dimmed look while the
    /// spell cannot be cast, a radial cooldown overlay and a mark while a toggle spell is on.
    /// </summary>
    public class TouchButtonAnimatorExtended : TouchButtonSpriteAnimator
    {
        private static readonly Color DisabledColor = new Color(0.4f, 0.4f, 0.4f);

        public Image imgCooldown;
        public GameObject toggleActiveMark;

        /// <summary>
        /// Index of the spell this button casts, in the panel's list of castable spells.
        /// </summary>
        public int CustomIndex { get; set; }

        public void SetImage(Sprite sprite)
        {
            GetStateSpriteConfig(ControlState.Up).sprite = sprite;
            GetStateSpriteConfig(ControlState.Down).sprite = sprite;
        }

        /// <summary>
        /// An enabled button has no cooldown left to show.
        /// </summary>
        public void SetDisabled(bool disabled)
        {
            Color color = disabled ? DisabledColor : Color.white;
            GetStateSpriteConfig(ControlState.Up).color = color;
            GetStateSpriteConfig(ControlState.Down).color = color;
            if (!disabled)
            {
                SetCooldownPct(0f);
            }
        }

        public void SetToggleActive(bool active)
        {
            if (toggleActiveMark != null)
            {
                toggleActiveMark.SetActive(active);
            }
        }

        /// <summary>
        /// The part of the cooldown still to run, 1 just cast, 0 ready.
        /// </summary>
        public void SetCooldownPct(float pct)
        {
            if (imgCooldown != null)
            {
                imgCooldown.fillAmount = pct;
            }
        }
    }
}
