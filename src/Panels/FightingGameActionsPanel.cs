/*
 * Manages the on-screen fight controls. Awake stores the panel in the static Instance and collects
 * the input rig, the rig's canvas, the event system, the gamepad manager, three attack buttons
 * found by name and the pause button. Other code can show or hide the attack buttons or the whole
 * touch rig, and each frame a press of the "PauseGame" input raises PauseClicked. OnDestroy clears
 * Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Game;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine.Language;
using ControlFreak2;
using UnityEngine.EventSystems;
using Zenvodor.XQuestARPG1.Items;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class FightingGameActionsPanel : BaseUI
    {
        public delegate void ActionDelegate();
        public event ActionDelegate PauseClicked;

        /// <summary>
        /// Holds whichever panel ran Awake last.
        /// </summary>
        public static FightingGameActionsPanel Instance;

        protected InputRig rig;
        protected Canvas rigCanvas;
        protected EventSystem eventSystem;
        protected GamepadManager padManager;
        protected List<TouchButton> btnAttacks;
        protected TouchButton btnPause;

        private void Awake()
        {
            Instance = this;
            InitGUI();
        }

        private void Start()
        {

        }

        /// <summary>
        /// Clears Instance, so no one reaches a destroyed panel after the scene ends.
        /// </summary>
        private void OnDestroy()
        {
            Instance = null;
        }

        public void SetActionsEnabled(bool enabled)
        {
            // The list is null only when InitGUI failed before creating it.
            if (btnAttacks != null)
            {
                foreach (var btn in btnAttacks)
                {
                    btn.gameObject.SetActive(enabled);
                }
            }
        }

        private void InitGUI()
        {
            try
            {
                this.rig = GetComponentInChildren<InputRig>(true);
                // The canvas is looked up under the rig, and inactive children are included, so a
                // hidden canvas is still found.
                this.rigCanvas = this.rig.gameObject.GetComponentInChildren<Canvas>(true);
                this.eventSystem = GetComponentInChildren<EventSystem>(true);
                this.padManager = GetComponentInChildren<GamepadManager>(true);

                this.btnAttacks = new List<TouchButton>();
                // Looks up "BtnAttack1", "BtnAttack2" and "BtnAttack3". An exception stops the
                // loop and is logged, which leaves the list only partly filled.
                for (int i = 1; i <= 3; i++)
                {
                    btnAttacks.Add(gameObject.FindByName("BtnAttack" + i).GetComponent<TouchButton>());
                }
                this.btnPause = gameObject.FindByName("BtnPause").GetComponent<TouchButton>();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        public void SetControlsEnabled(bool isEnabled)
        {
            // Hides or shows the touch rig's canvas and the gamepad manager together. The attack
            // buttons are handled separately by SetActionsEnabled.
            this.rigCanvas.gameObject.SetActive(isEnabled);
            this.padManager.gameObject.SetActive(isEnabled);
        }

        private void Update()
        {
            // GetButtonDown is true only in the frame the press starts, so holding the button
            // raises PauseClicked once.
            var pausePressed = CF2Input.GetButtonDown("PauseGame");
            if (pausePressed && PauseClicked != null)
                PauseClicked();
        }
    }
}
