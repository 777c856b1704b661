/*
 * Shows the end-of-run result window: success or failure artwork, the localized score line and the
 * gold bonus. Retry is offered only after a failure. The buttons only raise AcceptClicked or
 * RetryClicked; subscribers decide what follows, and Hide closes Win.
 */
using System;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Common.Statistics;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Game.Controllers;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Panels;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Monetization;
using UnityEngine.Events;
using Zenvodor.XQuestARPG1.Controls;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HorseGameOverPanel : BaseUI
    {
        public event Action AcceptClicked;
        public event Action RetryClicked;

        public BaseUIWindow Win;

        public Image bgSuccess;
        public Image bgImageSuccess;
        public Image bgFail;
        public Image bgImageFail;
        public Text txtScore;
        public Text txtBonusGold;
        public Button btnAccept;
        public Button btnRetry;

        public bool IsOpen
        {
            get { return Win != null && Win.IsOpen; }
        }

        public void ShowGameOver(bool isSuccess, int score, long rewardGold)
        {
            // Each success and fail pair is set to opposite values, so exactly one set of
            // backgrounds is visible.
            SetActive(this.bgSuccess, isSuccess);
            SetActive(this.bgFail, !isSuccess);
            SetActive(this.bgImageSuccess, isSuccess);
            SetActive(this.bgImageFail, !isSuccess);
            SetActive(this.btnRetry, !isSuccess);

            SetTextAndActive(this.txtScore, XRes.GetString("gameHorseScore") + ": " + score.ToString("#,##0"));
            // A plus sign is added only for a positive amount. For example, 1500 shows "+1,500", 0
            // shows "0", and a negative value keeps its own minus sign.
            SetTextAndActive(this.txtBonusGold, (rewardGold > 0 ? "+" : string.Empty) + rewardGold.ToString("#,##0"));

            // show panel window panel
            this.gameObject.SetActive(true);
            Win.Show();
        }

        public void ButtonAcceptClicked()
        {
            if (AcceptClicked != null)
            {
                AcceptClicked();
            }
        }

        public void ButtonRetryClicked()
        {
            if (RetryClicked != null)
            {
                RetryClicked();
            }
        }

        public void Hide()
        {
            Win.Hide();
        }
    }
}
