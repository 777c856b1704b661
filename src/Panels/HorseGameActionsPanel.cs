/*
 * Holds on-screen touch controls and turns the PauseGame input into a PauseClicked event. Awake
 * publishes the static Instance and finds, among the children, the ControlFreak2 input rig, its
 * canvas, the event system, the touch zone and the pause button. OnDestroy clears Instance. Each
 * frame Update polls CF2Input for a pause press. SetActionsEnabled toggles the action buttons, and
 * SetControlsEnabled toggles the rig canvas and touch zone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items;
using ControlFreak2;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HorseGameActionsPanel : BaseUI
    {
        /// <summary>
        /// Points at the most recently awakened panel.
        /// </summary>
        public static HorseGameActionsPanel Instance;

        public delegate void ActionDelegate();
        public event ActionDelegate PauseClicked;

        protected InputRig rig;
        protected Canvas rigCanvas;
        protected EventSystem eventSystem;
        protected SuperTouchZone touchZone;
        public List<TouchButton> btnActions;
        protected TouchButton btnPause;

        #region Initialization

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

        /// <summary>
        /// enable or disable gui action controls
        /// </summary>
        /// <param name="enabled"></param>
        public void SetActionsEnabled(bool enabled)
        {
            if (btnActions != null)
            {
                foreach (var tbtn in btnActions)
                {
                    // Toggles whole GameObjects, so disabled buttons disappear instead of staying
                    // visible and inert.
                    tbtn.gameObject.SetActive(enabled);
                }
            }
        }

        /// <summary>
        /// Every search includes inactive children. The first failed lookup, such as no InputRig or
        /// no BtnPause object, is logged and stops the remaining lookups.
        /// </summary>
        private void InitGUI()
        {
            try
            {
                // find the input rig and canvas (the overlay transform)
                rig = GetComponentInChildren<InputRig>(true);
                rigCanvas = rig.gameObject.GetComponentInChildren<Canvas>(true);

                eventSystem = GetComponentInChildren<EventSystem>(true);
                touchZone = GetComponentInChildren<SuperTouchZone>(true);

                // find specific controls
                btnPause = this.gameObject.FindByName("BtnPause").GetComponent<TouchButton>();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Switches gui is active
        /// </summary>
        public void SetControlsEnabled(bool isEnabled)
        {
            // Needs rigCanvas, which InitGUI finds during Awake.
            SetActive(rigCanvas.gameObject, isEnabled);
            SetActive(touchZone, isEnabled);
        }

        #endregion

        private void Update()
        {
            // check user action
            var doPause = CF2Input.GetButtonDown("PauseGame");

            // set action
            if (doPause && PauseClicked != null)
            {
                // GetButtonDown is true only on the frame the button goes down, so one press
                // raises one event.
                PauseClicked();
            }
        }
    }
}
