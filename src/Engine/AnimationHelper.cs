using System.Collections.Generic;
using Zenvodor.XQuestARPG1.Common;
using UnityEngine;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Engine
{
    /// <summary>
    /// Loads clips from Resources into animator override controllers for heroes, enemies and
    /// allies, and keeps one override list per enemy cache key and folder.
    /// </summary>
    public class AnimationHelper
    {
        /// <summary>
        /// Keyed by CacheKey + "_" + folder. Every enemy that shares a key gets the same list
        /// instance, so edits to a cached list reach every later user.
        /// </summary>
        private static Dictionary<string,AnimationClipOverrides> CachedClips = new Dictionary<string, AnimationClipOverrides>();

        /// <summary>
        /// Cached lists are reused until this is called.
        /// </summary>
        public static void ClearCache()
        {
            CachedClips.Clear();
        }

        private static void CacheClips(EnemyController controller, string folder, AnimationClipOverrides anims)
        {
            var cacheKey = controller.CacheKey + "_" + folder;
            // The first list stored for a key wins; later lists with the same key are dropped.
            if (!CachedClips.ContainsKey(cacheKey))
            {
                CachedClips.Add(cacheKey, anims);
            }
        }
        
        private static AnimationClipOverrides GetClipsFromCache(EnemyController controller, string folder)
        {
            var cacheKey = controller.CacheKey + "_" + folder;
            if (CachedClips.ContainsKey(cacheKey))
            {
                return CachedClips[cacheKey];
            }
            return null;
        }

        // Get the base controller, no override controllers
        private static RuntimeAnimatorController GetEffectiveController(Animator animator)
        {
            // Unwraps nested override controllers so a new override wraps the base controller
            // instead of stacking on an earlier override.
            RuntimeAnimatorController rac = animator.runtimeAnimatorController;
            AnimatorOverrideController aoc = rac as AnimatorOverrideController;
            while (aoc != null)
            {
                rac = aoc.runtimeAnimatorController;
                aoc = rac as AnimatorOverrideController;
            }
            return rac;
        }

        public static void SetupCastAnimationClips(CharBaseController controller, AnimationClipOverrides clipOverrides)
        {
            List<GameCardSpell> spells = controller.Char.GetSpellsCastableInGame();

            if (spells != null)
            {
                // Clips are loaded again for each animator, but all results go into the one
                // clipOverrides list.
                for (var j = 0; j < controller.animators.Count; j++)
                {
                    var animator = controller.animators[j];

                    for (var i = 0; i < spells.Count; i++)
                    {
                        GameCardSpell spell = spells[i];

                        if (!spell.IsPassive)
                        {
                            AnimationClip clip = null;

                            if (controller is EnemyController)
                            {
                                // An enemy-type clip is tried first, then the shared Spells clip
                                // of the same name.
                                clip = Resources.Load("Animations/Enemies/" + ((EnemyController) controller).Enemy.EnemyType + "/" + spell.CasterAnimation) as AnimationClip;
                            }

                            if (clip == null)
                            {
                                clip = Resources.Load("Animations/Spells/" + spell.CasterAnimation) as AnimationClip;
                            }

                            if (clip != null)
                            {
                                // The length is recorded even when no Cast slot below matches.
                                spell.CasterAnimationLength = clip.length;
                                
                                // Look for the appropriate one in the animator
                                var found = false;
                                for (var k = 0; k < clipOverrides.Count; k++)
                                {
                                    var ao = clipOverrides[k];
                                    var aoName = ao.Key.name;
                                    // Enemies use the spell's list position and heroes use
                                    // ButtonBinding minus one, so ButtonBinding 3 fills "Cast2".
                                    var index = controller is EnemyController ? i : (spell.ButtonBinding - 1);
                                    if (aoName == "Cast" + index)
                                    {
                                        // The match uses the list's string indexer, which targets
                                        // the first entry with that original clip name.
                                        clipOverrides[aoName] = clip;
                                        found = true;
                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    LogHelper.LogDebug("WARNING: Cast index not found in animator: " + i);
                                }
                            }
                            else
                            {
                                LogHelper.LogDebug("SPELL ANIMATION DOES NOT EXIST: " + spell.CasterAnimation);
                            }
                        }
                    }
                }
            }
        }

        public static void SetupAnimationClips(EnemyController controller, string folder)
        {
            SetupAnimationClips(controller,folder,null);
        }
        
        public static void SetupAnimationClips(EnemyController controller, string folder, string baseFolder)
        {
            SetupAnimationClips(controller, folder, baseFolder, false);
        }
        
        public static void SetupAnimationClips(EnemyController controller, string folder, string baseFolder, bool extendCurrentController)
        {
            var animator = controller.mainAnimator;
            var overrideController = new AnimatorOverrideController();

            if (extendCurrentController)
            {
                overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
            }
            else
            {
                // A fresh override is built on the base controller, so overrides left by earlier
                // calls are not kept.
                overrideController.runtimeAnimatorController = GetEffectiveController(animator);
            }

            animator.runtimeAnimatorController = overrideController;

            // On a cache hit, no clips are loaded and SetupCastAnimationClips does not run, so
            // CasterAnimationLength is not written for this controller.
            AnimationClipOverrides clipOverrides = GetClipsFromCache(controller, folder);
            if (clipOverrides == null)
            {
                if (controller is AllyController)
                {
                    // An empty baseFolder falls back to the type name, giving
                    // "Allies/<AllyType>/<folder>".
                    clipOverrides = SetupAnimationClips(overrideController, "Allies/" + (string.IsNullOrEmpty(baseFolder) ? "" + ((AllyController)controller).Ally.AllyType : baseFolder), folder, null, false, controller.AnimUseWalkAsRun, controller.AnimUseIdleAsStun);    
                }
                else
                {
                    clipOverrides = SetupAnimationClips(overrideController, "Enemies/" + (string.IsNullOrEmpty(baseFolder) ? "" + controller.Enemy.EnemyType : baseFolder), folder, null, false, controller.AnimUseWalkAsRun, controller.AnimUseIdleAsStun);
                }
                SetupCastAnimationClips(controller, clipOverrides);
                CacheClips(controller, folder,clipOverrides);
            }
            // The cached list is keyed by original clips, so it only takes effect where the base
            // controller has the same clips.
            overrideController.ApplyOverrides(clipOverrides);
            controller.InitAnimations(overrideController);
        }
        
        public static void SetupAnimationClips(HeroController controller)
        {
            foreach (var animator in controller.animators)
            {
                AnimatorOverrideController overrideController = null;
                
                // An existing override controller is reused, so repeated calls do not nest
                // controllers.
                if (animator.runtimeAnimatorController is AnimatorOverrideController)
                {
                    overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
                }
                else
                {
                    overrideController = new AnimatorOverrideController(animator.runtimeAnimatorController);
                    animator.runtimeAnimatorController = overrideController;
                }
                
                GameCardEquipment equip = controller.Hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponPrimary);
                
                // Without a primary weapon the clips come from the "Unarmed" folder, and
                // InitAnimations runs with a null equip.
                string folder = "Default";

                // overrideIfNull is true, so any slot with no clip in the weapon folder gets a
                // null override and Unity plays the base clip.
                AnimationClipOverrides clipOverrides = SetupAnimationClips(overrideController, "Hero", equip, folder, true);
                SetupCastAnimationClips(controller, clipOverrides);
                overrideController.ApplyOverrides(clipOverrides);
                controller.InitAnimations(overrideController, equip);
            }
        }

        public static void SetupAnimationClips(HeroDisplayController controller)
        {
            foreach (var animator in controller.animators)
            {
                AnimatorOverrideController overrideController = null;
                
                if (animator.runtimeAnimatorController is AnimatorOverrideController)
                {
                    overrideController = animator.runtimeAnimatorController as AnimatorOverrideController;
                }
                else
                {
                    overrideController = new AnimatorOverrideController(animator.runtimeAnimatorController);
                    animator.runtimeAnimatorController = overrideController;
                }
                
                GameCardEquipment equip = controller.Hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponPrimary);
                string folder = "Default";

                AnimationClipOverrides clipOverrides = SetupAnimationClips(overrideController, "Hero", equip, folder, true);
                overrideController.ApplyOverrides(clipOverrides);
            }
        }

        public static AnimationClipOverrides SetupAnimationClips(AnimatorOverrideController overrideController, string baseFolder, GameCardEquipment equip, string defaultFolder, bool overrideIfNull)
        {
            // No weapon means the "Unarmed" folder.
            var category = equip != null ? equip.AnimationCategory : "Unarmed";
            return SetupAnimationClips(overrideController, baseFolder, category, defaultFolder, overrideIfNull, false, false);
        }
		
        public static AnimationClipOverrides SetupAnimationClips(AnimatorOverrideController overrideController, string baseFolder, string folder, string defaultFolder, bool overrideIfNull, bool useWalkAsRun, bool useIdleAsStun)
        {
            // GetOverrides yields one pair per original clip, with the original as Key.
            AnimationClipOverrides clipOverrides = new AnimationClipOverrides(overrideController.overridesCount);
            overrideController.GetOverrides(clipOverrides);
			
            for (var i = 0; i < clipOverrides.Count; i++)
            {
                var ao = clipOverrides[i];
                var aoName = ao.Key.name;
                var useName = aoName;
                // The Walk clip is loaded but is stored under the "Run" slot. Stunned and Idle
                // work the same way.
                if (aoName == "Run" && useWalkAsRun)
                {
                    useName = "Walk";
                }

                if (aoName == "Stunned" && useIdleAsStun)
                {
                    useName = "Idle";
                }
                
                // For example, "Hero", "Unarmed" and "Idle" give "Animations/Hero/Unarmed/Idle".
                // An empty folder drops its segment.
                AnimationClip clip = Resources.Load("Animations/" + baseFolder + (string.IsNullOrEmpty(folder) ? string.Empty : "/" + folder) + "/" + useName) as AnimationClip;
                // When overrideIfNull is false, a missing clip leaves the slot's current override
                // in place.
                if (overrideIfNull || clip != null)
                {
                    clipOverrides[aoName] = clip;
                }
            }
            return clipOverrides;
        }
    }

    /// <summary>
    /// Pairs of original clip and override clip, addressed by the original clip's name.
    /// </summary>
    public class AnimationClipOverrides : List<KeyValuePair<AnimationClip, AnimationClip>>
    {
        public AnimationClipOverrides(int capacity) : base(capacity) {}

        public AnimationClip this[string name]
        {
            // An unknown name gives the default pair, so the getter returns null.
            get { return Find(x => x.Key.name.Equals(name)).Value; }
            set {
                // Setting an unknown name does nothing.
                int index = FindIndex(x => x.Key.name.Equals(name));
                if (index != -1)
                    this[index] = new KeyValuePair<AnimationClip, AnimationClip>(this[index].Key, value);
            }
        }
    }
}
