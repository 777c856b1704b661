using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Language;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Items.Base
{
    /// <summary>
    /// Base of every scene's root object: scene music, back navigation through
    /// XQContext.ScenesStack, dialogs, error reports, sound effects and ads.
    /// </summary>
    public class BaseUIScene : BaseUI
    {
        public enum ConfirmDialogSizes { Small, Medium, Large }

        private const string DIALOGS_FOLDER = "UI";

        /// <summary>
        /// The scene loaded now; panels outside the scene object reach it through this.
        /// </summary>
        public static BaseUIScene Current;

        private AudioSource sfxSource;

        /// <summary>
        /// The confirm dialog created with isSceneDialog, which DestroyConfirmDialog removes.
        /// </summary>
        private ConfirmDialog sceneConfirmDialog;

        /// <summary>
        /// Music under Resources/Music; null leaves the scene to play its own (game scenes).
        /// </summary>
        protected virtual string SceneMusic
        {
            get { return null; }
        }

        /// <summary>
        /// Width/height match of a canvas on screens wider than 2:1; 1 keeps the whole height.
        /// </summary>
        protected virtual float GetHighRatioScaler(string canvasName)
        {
            return 1f;
        }

        public virtual void Awake()
        {
            Current = this;
            XQContext.Initialize();
        }

        public virtual void Start()
        {
            if (XQContext.IsScreenHighRatio)
            {
                foreach (CanvasScaler scaler in GetComponentsInChildren<CanvasScaler>(true))
                {
                    scaler.matchWidthOrHeight = GetHighRatioScaler(scaler.gameObject.name);
                }
            }
            MusicManager.Instance.SetSceneMusic(SceneMusic);
            UIHelper.InitSceneSfx(gameObject);
        }

        /// <summary>
        /// The phone's back key arrives as Escape. The flag is cleared first, so the handler can
        /// mark this press as used.
        /// </summary>
        protected virtual void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                XQContext.IsEscKeyConsumed = false;
                ButtonBackClicked();
            }
        }

        /// <summary>
        /// Returns to the scene the player came from; the first scene has nowhere to go back to.
        /// </summary>
        public virtual void ButtonBackClicked()
        {
            if (XQContext.ScenesStack.Count > 0)
            {
                SceneManager.LoadScene(XQContext.ScenesStack.Pop());
            }
        }

        /// <summary>
        /// With addToHistory false the current scene is left for good: Back will not return to
        /// it (e.g. a finished game level).
        /// </summary>
        protected void NavigateTo(string sceneName, bool addToHistory = true)
        {
            if (addToHistory)
            {
                XQContext.ScenesStack.Push(SceneManager.GetActiveScene().name);
            }
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>
        /// Game scenes are named after their location.
        /// </summary>
        protected void NavigateToGameScene()
        {
            NavigateTo(XQContext.Slot.LocationId, false);
        }

        protected void OpenMarketplace()
        {
            NavigateTo("MarketplaceScene");
        }

        /// <summary>
        /// The slot's purse covers the cost; otherwise the game's no-gold or no-arcanes message
        /// offers the store, and false is returned.
        /// </summary>
        public bool CheckPurse(int goldCost, int arcanesCost)
        {
            bool noGold = XQContext.Slot.PlayerGold < goldCost;
            if (!noGold && XQContext.Slot.PlayerArcanes >= arcanesCost)
            {
                return true;
            }
            ConfirmDialog dlg = CreateConfirmDialog(XRes.GetString("stdDialogTitle"), XRes.GetString(noGold ? "gamenogold" : "gamenoarcanes"), ConfirmDialogSizes.Medium, true);
            dlg.ConfirmDialogClosed += (d, result) =>
            {
                DestroyConfirmDialog();
                if (result)
                {
                    OpenMarketplace();
                }
            };
            dlg.Show();
            return false;
        }

        /// <summary>
        /// Logs the error and, unless silent, tells the player in an alert.
        /// </summary>
        public void HandleException(Exception ex, string message = null, bool silent = false)
        {
            LogHelper.LogException(ex);
            if (!silent)
            {
                ShowAlertDialog(XRes.GetString("stdErrorTitle"), message ?? ex.Message, 700f, 450f);
            }
        }

        /// <summary>
        /// A one-button dialog that removes itself when closed.
        /// </summary>
        public void ShowAlertDialog(string title, string message, float width, float height)
        {
            ConfirmDialog dlg = NewDialog(title, message, width, height, true);
            dlg.ConfirmDialogClosed += DestroyDialog;
            dlg.Show();
        }

        /// <summary>
        /// The caller shows the dialog and destroys it when it closes: with DestroyDialog(dlg), or
        /// with DestroyConfirmDialog() when it was created as the scene's dialog.
        /// </summary>
        public ConfirmDialog CreateConfirmDialog(string title, string message, ConfirmDialogSizes size, bool isSceneDialog = false)
        {
            ConfirmDialog dlg;
            if (size == ConfirmDialogSizes.Small)
            {
                dlg = NewDialog(title, message, 550f, 350f, false);
            }
            else if (size == ConfirmDialogSizes.Large)
            {
                dlg = NewDialog(title, message, 900f, 600f, false);
            }
            else
            {
                dlg = NewDialog(title, message, 700f, 450f, false);
            }
            if (isSceneDialog)
            {
                DestroyConfirmDialog();
                sceneConfirmDialog = dlg;
            }
            return dlg;
        }

        private ConfirmDialog NewDialog(string title, string message, float width, float height, bool isAlert)
        {
            ConfirmDialog dlg = LevelPrefabs.CreateUIInstance<ConfirmDialog>(DIALOGS_FOLDER, transform, 1000, "CanvasConfirmDialog", false);
            dlg.Init(title, message, width, height, isAlert);
            return dlg;
        }

        /// <summary>
        /// Each dialog has a canvas of its own, which goes with it.
        /// </summary>
        public void DestroyDialog(ConfirmDialog dlg)
        {
            if (dlg != null)
            {
                if (dlg == sceneConfirmDialog)
                {
                    sceneConfirmDialog = null;
                }
                Canvas canvas = dlg.GetComponentInParent<Canvas>();
                Destroy(canvas != null ? canvas.gameObject : dlg.gameObject);
            }
        }

        private void DestroyDialog(ConfirmDialog dlg, bool result)
        {
            DestroyDialog(dlg);
        }

        public void DestroyConfirmDialog()
        {
            DestroyDialog(sceneConfirmDialog);
        }

        /// <summary>
        /// Sounds under Resources/Sounds, played only with sound on.
        /// </summary>
        public void PlaySfx(string sfxPath)
        {
            if (XQContext.Settings != null && XQContext.Settings.IsSoundOn)
            {
                AudioClip clip = Resources.Load<AudioClip>("Sounds/" + sfxPath);
                if (clip != null)
                {
                    if (sfxSource == null)
                    {
                        sfxSource = gameObject.AddComponent<AudioSource>();
                    }
                    sfxSource.PlayOneShot(clip);
                }
            }
        }

        /// <summary>
        /// An interstitial after the delay, when one is ready.
        /// </summary>
        protected void AdShowNonRewarded(string placementId, float delay)
        {
            StartCoroutine(ShowNonRewarded(placementId, delay));
        }

        private IEnumerator ShowNonRewarded(string placementId, float delay)
        {
            yield return new WaitForSeconds(delay);
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(placementId) as ShowAdPlacementContent;
            if (ad != null && Monetization.IsReady(placementId))
            {
                AnalyticsHelper.LogVideoRewardStarted(placementId, false);
                ad.Show(result =>
                {
                    if (result == ShowResult.Skipped)
                    {
                        AnalyticsHelper.LogVideoRewardSkipped(placementId, false);
                    }
                });
            }
        }

        /// <summary>
        /// Pulses a text to 1.3x and back, 0.25 s each way.
        /// </summary>
        protected IEnumerator AnimateTexts(Text txt)
        {
            txt.rectTransform.localScale = Vector3.one;
            LeanTween.scale(txt.rectTransform, new Vector3(1.3f, 1.3f, 1.3f), 0.25f);
            yield return new WaitForSeconds(0.25f);
            LeanTween.scale(txt.rectTransform, Vector3.one, 0.25f);
        }
    }
}
