using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Prefabs and icons of the game, from Resources. Prefabs stay loaded once asked for, so
    /// spawning the same one again does not load it again.
    /// </summary>
    public static class LevelPrefabs
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        private static GameObject LoadPrefab(string path)
        {
            GameObject prefab;
            if (!prefabs.TryGetValue(path, out prefab) || prefab == null)
            {
                prefab = Resources.Load<GameObject>(path);
                if (prefab == null)
                {
                    Debug.LogError("PREFAB NOT FOUND: " + path);
                }
                prefabs[path] = prefab;
            }
            return prefab;
        }

        /// <summary>
        /// The prefab named after the component type.
        /// </summary>
        public static T CreateInstance<T>(string folder, Transform parent) where T : Component
        {
            return CreateInstance<T>(folder, typeof(T).Name, parent);
        }

        public static T CreateInstance<T>(string folder, string prefabName, Transform parent) where T : Component
        {
            GameObject go = Object.Instantiate(LoadPrefab(folder + "/" + prefabName), parent);
            go.name = prefabName;
            return go.GetComponentInChildren<T>(true);
        }

        public static T CreateUIInstance<T>(string folder, Transform parent, int sortingOrder, string canvasName, bool isDisplayOnly) where T : Component
        {
            return CreateUIInstance<T>(folder, typeof(T).Name, parent, sortingOrder, canvasName, isDisplayOnly);
        }

        /// <summary>
        /// The panel gets a canvas of its own at the given sorting order; a display-only panel
        /// (bars, banners) lets touches through to the game.
        /// </summary>
        public static T CreateUIInstance<T>(string folder, string prefabName, Transform parent, int sortingOrder, string canvasName, bool isDisplayOnly) where T : Component
        {
            Canvas canvas = CreateCanvas(folder, canvasName, parent, sortingOrder);
            if (isDisplayOnly)
            {
                GraphicRaycaster raycaster = canvas.GetComponent<GraphicRaycaster>();
                if (raycaster != null)
                {
                    raycaster.enabled = false;
                }
            }
            return CreateInstance<T>(folder, prefabName, canvas.transform);
        }

        /// <summary>
        /// From the folder's canvas template, which carries the screen scaling of that UI.
        /// </summary>
        public static Canvas CreateCanvas(string folder, string canvasName, Transform parent, int sortingOrder)
        {
            Canvas canvas = CreateInstance<Canvas>(folder, "Canvas", parent);
            canvas.gameObject.name = canvasName;
            canvas.sortingOrder = sortingOrder;
            return canvas;
        }

        /// <summary>
        /// The tutorial hero is the boy; otherwise the hero's gender picks the model.
        /// </summary>
        public static HeroController CreateHeroController(Transform parent, Vector3 position, Quaternion rotation)
        {
            string prefabName = XQContext.IsTutorial ? "HeroBoy" : (XQContext.Hero.IsFemale ? "HeroFemale" : "HeroMale");
            GameObject go = Object.Instantiate(LoadPrefab("GameScene/Characters/" + prefabName), position, rotation, parent);
            return go.GetComponent<HeroController>();
        }

        public static GameObject GetAllyNpcPrefab(Ally ally)
        {
            return LoadPrefab("Allies/" + ally.AllyType);
        }

        public static GameObject GetEnemyPrefab(Enemy enemy)
        {
            return LoadPrefab("Enemies/" + enemy.EnemyType);
        }

        public static GameObject GetWeaponPrefab(GameCardEquipment equip)
        {
            return LoadPrefab("Weapons/" + equip.PrefabName);
        }

        public static GameObject GetProjectileContainerPrefab(ProjectileStats projectileStats)
        {
            return LoadPrefab("Projectiles/" + (projectileStats.IsArea ? "AreaProjectileContainer" : "ProjectileContainer"));
        }

        public static GameObject GetEffectPrefab(string effectName)
        {
            return LoadPrefab("Particles/Effects/" + effectName);
        }

        public static GameObject GetSpellParticlePrefab(GameCardSpellParticle particle)
        {
            return LoadPrefab("Particles/Spells/" + particle.ParticleName);
        }

        /// <summary>
        /// Loads the hero's spell effects before the fight, so the first cast does not wait for
        /// them.
        /// </summary>
        public static void PreLoadSpellsEffects()
        {
            foreach (GameCardSpell spell in XQContext.Hero.GetSpellsCastableInGame())
            {
                if (spell.CasterEffects != null)
                {
                    foreach (GameCardSpellParticle particle in spell.CasterEffects)
                    {
                        GetSpellParticlePrefab(particle);
                    }
                }
                if (spell.ProjectileStats != null)
                {
                    GetProjectileContainerPrefab(spell.ProjectileStats);
                }
            }
        }

        public static Sprite GetMinimapIcon(string iconName)
        {
            return Resources.Load<Sprite>("Icons/Minimap/" + iconName);
        }

        /// <summary>
        /// Armour of one line shares its icon name across slots, so the category tells them apart;
        /// weapons have no icon name and use their prefab's.
        /// </summary>
        public static Sprite GetEquipmentIcon(GameCardEquipment equip)
        {
            string iconName = string.IsNullOrEmpty(equip.IconName) ? equip.PrefabName : equip.IconName;
            return Resources.Load<Sprite>("Icons/Equipment/" + equip.EquipmentCategory + "/" + iconName);
        }

        public static Sprite GetItemIcon(GameCardItem item)
        {
            return Resources.Load<Sprite>("Icons/Items/" + item.ItemType);
        }

        public static Sprite GetSpellIcon(GameCardSpell spell)
        {
            return Resources.Load<Sprite>("Icons/Spells/" + spell.SpellType);
        }
    }
}
