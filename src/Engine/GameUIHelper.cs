/*
 * Shows healed health and restored magic as floating text over a character, through the current
 * game scene.
 */
using UnityEngine;
using Zenvodor.XQuestARPG1.Game.Scenes;

namespace Zenvodor.XQuestARPG1.Engine
{
    public static class GameUIHelper
    {
        public enum HudEffectTextTypes { Heal, RestoreMagic }

        /// <summary>
        /// A "+N" popup over the character: green for health, blue for magic.
        /// </summary>
        public static void CreateTextEffect(HudEffectTextTypes type, CharBaseController character, int amount)
        {
            GameScene scene = GameScene.Instance;
            // Does nothing outside a game scene, or when the scene or character lacks the flash
            // text parts, so callers need no checks.
            if (scene != null && scene.ScoreFlashCharacter != null && character != null && character.scoreFlashFollow != null)
            {
                Color color = type == HudEffectTextTypes.Heal ? new Color(0.3f, 1f, 0.3f) : new Color(0.3f, 0.6f, 1f);
                scene.ScoreFlashCharacter.PushWorld(character.scoreFlashFollow, "+" + amount, color);
            }
        }
    }
}
