/*
 * Initialize copies the shot's context into fields and must run first, since Update does nothing
 * while owner is unset. Each frame Update moves the projectile, scans around it and handles only
 * the first eligible object: a character goes to HitCharacter, a breakable goes to the scene.
 * Every ending (hit, breakable or expired lifetime) goes through Finish, which sets isDone so that
 * later Update calls stop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Controllers
{
    /// <summary>
    /// An arrow, bullet or spell missile. It flies straight ahead (it was turned to its target
    /// when spawned) at ProjectileSpeed x 10 units per second until it strikes a foe or a
    /// breakable, or its lifetime ends. Every projectile of one volley shares an id, and a
    /// character takes only one hit per id. A spell missile whose main effect names more than one
    /// target bounces once to the nearest other foe.
    /// </summary>
    public class ProjectileController : MonoBehaviour
    {
        /// <summary>
        /// Scales the table speed: a ProjectileSpeed of 2 moves 20 units per second, which is about
        /// 0.33 units per frame at 60 frames per second.
        /// </summary>
        private const float SPEED_FACTOR = 10f;
        private const float HIT_RADIUS = 0.4f;
        private const float BOUNCE_RANGE = 6f;
        private const float EXPLOSION_TIME = 2f;

        protected CharBaseController owner;
        protected ProjectileStats stats;
        protected GameCardSpell spell;
        protected string projectileId;
        protected float damageFactor;
        /// <summary>
        /// True on a projectile that is itself a bounce. HitCharacter bounces only when it is
        /// false, so a chain stops after one bounce.
        /// </summary>
        protected bool isBounce;
        protected GameCardSpell rangerAbility;
        protected LayerMask targetMask;
        protected float lifeTime;
        /// <summary>
        /// Set by Finish. Update checks it so that nothing moves or hits again in the same frame,
        /// because Destroy takes effect only at the end of the frame.
        /// </summary>
        protected bool isDone;

        public virtual void Initialize(CharBaseController owner, GameObject target, ProjectileStats stats, Vector3 spawnPosition, GameCardSpell spell, string projectileId, float damageFactor, bool isBounce, GameCardSpell rangerAbility)
        {
            this.owner = owner;
            this.stats = stats;
            this.spell = spell;
            this.projectileId = projectileId;
            this.damageFactor = damageFactor;
            this.isBounce = isBounce;
            this.rangerAbility = rangerAbility;
            // Spell missiles use the owner's spell mask and plain shots use its attack mask. The
            // same mask serves the hit scan, the bounce search and GetCharactersInArea.
            targetMask = (spell != null ? owner.SpellEnemyTargetMask : owner.AttackTargetMask);
            transform.position = spawnPosition;
            gameObject.layer = XQContext.Layers.Projectile;

            // The visual is loaded by name from Resources/Projectiles and made a child, so it
            // moves and is destroyed with the projectile. A missing prefab leaves the projectile
            // invisible.
            if (!string.IsNullOrEmpty(stats.ProjectileType))
            {
                GameObject visualPrefab = Resources.Load<GameObject>("Projectiles/" + stats.ProjectileType);
                if (visualPrefab != null)
                {
                    Instantiate(visualPrefab, transform);
                }
            }
        }

        protected virtual void Update()
        {
            if (isDone || owner == null)
            {
                return;
            }
            transform.position += transform.forward * (stats.ProjectileSpeed * SPEED_FACTOR * Time.deltaTime);
            lifeTime += Time.deltaTime;

            foreach (GameObject obj in AIUtils.GetObjectsInSight(transform, Vector3.zero, 360f, HIT_RADIUS, targetMask, Vector3.zero, 0, true, false))
            {
                CharBaseController character = obj.GetComponent<CharBaseController>();
                if (character != null)
                {
                    // The owner and anyone already struck under this volley's id are passed over,
                    // and the loop goes on to the next object.
                    if (character != owner && character.AttackedByProjectileAttackId != projectileId)
                    {
                        HitCharacter(character);
                        return;
                    }
                }
                else
                {
                    BreakableObject breakable = obj.GetComponentInParent<BreakableObject>();
                    // An opened breakable is ignored and the projectile flies on.
                    if (breakable != null && !breakable.HasBeenOpened)
                    {
                        GameScene.Instance.HandleBreakableAttacked(owner, breakable);
                        Finish();
                        return;
                    }
                }
            }

            // Checked after the scan, so a hit in the last frame still counts.
            if (lifeTime >= stats.ProjectileLifetime)
            {
                Finish();
            }
        }

        private void HitCharacter(CharBaseController character)
        {
            // Stamped before the attack is handled, so other projectiles of the same volley that
            // reach this character skip it.
            character.AttackedByProjectileAttackId = projectileId;
            GameScene.Instance.HandleProjectileAttack(owner, character, spell, damageFactor, rangerAbility);

            if (spell != null && !isBounce && spell.MainEffect != null && spell.MainEffect.TargetsCount > 1 && owner.IsPlaying)
            {
                CharBaseController next = null;
                // The first other foe, in the order GetCharactersInRange returns them, becomes the
                // bounce target. If there is none, the missile just ends.
                foreach (CharBaseController other in AIUtils.GetCharactersInRange(character.transform, Vector3.zero, BOUNCE_RANGE, targetMask, false))
                {
                    if (other != character && other != owner)
                    {
                        next = other;
                        break;
                    }
                }
                if (next != null)
                {
                    owner.CreateSpellProjectile(spell, transform.position, next.gameObject, AIUtils.GetObjectCenterPosition(next.gameObject), 0f, 0f, true);
                }
            }
            Finish();
        }

        /// <summary>
        /// The explosion effect plays where the projectile ends, and the projectile goes.
        /// </summary>
        protected void Finish()
        {
            isDone = true;
            if (!string.IsNullOrEmpty(stats.ProjectileExplosion))
            {
                GameObject explosionPrefab = LevelPrefabs.GetEffectPrefab(stats.ProjectileExplosion);
                if (explosionPrefab != null)
                {
                    // Parented to the projectile's parent rather than to the projectile, so the
                    // explosion outlives the Destroy below.
                    GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity, transform.parent);
                    Destroy(explosion, EXPLOSION_TIME);
                }
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// The foes now inside radius of the projectile's position.
        /// </summary>
        protected List<CharBaseController> GetCharactersInArea(float radius)
        {
            return AIUtils.GetCharactersInSight(transform, Vector3.zero, 360f, radius, targetMask, Vector3.zero, 0, true, false).Where(x => x != owner).ToList();
        }
    }
}
