/*
 * Flashes a localized "progress saved" title that fades in, stays five seconds, fades out over
 * two, and then destroys itself. ShowAndDestroy sets the text and activates the object, and
 * FadeInTitle restarts the timing coroutine. FadeOutTitle then removes the enclosing Canvas object
 * when there is one, otherwise only this panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Game.Controllers;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class GameSaveNotificationPanel : BaseUI
    {
		public Text txtTitle;

        void InitUI()
        {
            txtTitle.text = XRes.GetString("gameProgressSaved");
        }

        public void ShowAndDestroy()
        {
            InitUI();

            // load ui
            LoadUI();
        }

        private void LoadUI()
        {
            try
            {
                this.gameObject.SetActive(true);
                FadeInTitle();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void FadeInTitle()
        {
            txtTitle.gameObject.SetActive(true);
            FadeIn(txtTitle);

            // Stopping earlier coroutines first means a repeated ShowAndDestroy restarts the
            // five-second timer instead of running two fade-out sequences.
            StopAllCoroutines();
            StartPausableCoroutine(FadeOutTitle());
        }

        private IEnumerator FadeOutTitle()
        {
            yield return new WaitForSeconds(5);

            FadeOut(txtTitle);

            yield return new WaitForSeconds(2);

            txtTitle.gameObject.SetActive(false);
            this.gameObject.SetActive(false);

            // GetComponentInParent also checks this object itself. When a Canvas is found, the
            // whole canvas is destroyed, including any other children.
            var parentCanvas = this.gameObject.GetComponentInParent<Canvas>();
            if (parentCanvas != null)
            {
                Destroy(parentCanvas.gameObject);
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
}
