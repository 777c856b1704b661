/*
 * Shows the player's hero in a menu scene through one of three display controllers. Start places
 * the container at the tablet or phone holder and sets the background's x scale when
 * IsScreenHighRatio is set. SetHero picks a controller, hands it the hero, activates only that
 * controller's object and moves the whole display to the menu layer.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Panels
{
    public class HeroDisplayEnv : MonoBehaviour
    {
        public Transform heroContainer;
        public HeroDisplayController controllerFemale;
        public HeroDisplayController controllerMale;
        public HeroDisplayController controllerBoy;
        public Transform phoneHolder;
        public Transform tabletHolder;

        public GameObject bgImage;

        /// <summary>
        /// When set, the background's x scale becomes 2.15 instead of 2.1 on screens where
        /// IsScreenHighRatio is set.
        /// </summary>
        public bool LargerScaleBg;

        [HideInInspector]
        public HeroDisplayController ActiveController;

        public void Start()
        {
            if (XQContext.IsScreen43)
            {
                heroContainer.transform.position = tabletHolder.transform.position;
            }
            else
            {
                heroContainer.transform.position = phoneHolder.transform.position;
            }

            if (XQContext.IsScreenHighRatio && bgImage != null)
                bgImage.transform.localScale = new Vector3(LargerScaleBg ? 2.15f : 2.1f, 1f, 1f);
        }

        public void SetHero(Hero hero, bool isTutorialHero)
        {
            // With a null hero the container is hidden and ActiveController keeps whatever value
            // it had before.
            heroContainer.gameObject.SetActive(hero != null);

            if (hero != null)
            {
                if (isTutorialHero)
                {
                    ActiveController = controllerBoy;
                }
                else if (hero.IsFemale)
                {
                    ActiveController = controllerFemale;
                }
                else
                {
                    ActiveController = controllerMale;
                }

                ActiveController.SetHero(hero, isTutorialHero);

                // These flags mirror the choice above, and the tutorial flag wins. For example, a
                // female tutorial hero turns on only the boy controller.
                controllerFemale.gameObject.SetActive(hero.IsFemale && !isTutorialHero);
                controllerMale.gameObject.SetActive(!hero.IsFemale && !isTutorialHero);
                controllerBoy.gameObject.SetActive(isTutorialHero);
            }

            UnityExtensions.SetLayerRecursively(gameObject, XQContext.Layers.EnvMenu);
        }
    }
}
