/*
 * Drives the hero in a level from the touch input. Start runs Initialize once; it fills in the
 * character, input engine, CharacterController, target controller, mount points and model, then
 * mounts the worn weapons and sets up clip lengths and run speed. Each frame, Update runs the base
 * update and samples input, handles a death once, and plays the hurt sound. It then starts at most
 * one action, checking cast before roll before attack, and moves through the CharacterController
 * unless a roll is under way. FixedUpdate refreshes the grounded flag that Move and Cast read, and
 * actions hold canAction false until FrontRoll or LockMovementAndAttack gives it back.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Engine.Input;
using Assets.Scripts.Game.Controllers;
using com.ootii.Actors;
using UnityEngine;
using UnityEngine.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Weapon;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player.Common;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    /// <summary>
    /// The hero in a level, played with the touch controls: the joystick runs (relative to the
    /// camera), the attack button attacks with the weapon (melee swings chain into combos), the
    /// roll button rolls forward and the spell buttons cast the spells bound to them. Attacks and
    /// spells aim at the closest foe around. The hero carries the slot's hero character and the
    /// weapons it wears.
    /// </summary>
    public class HeroController : CharBaseController
    {
        /// <summary>
        /// Downward acceleration in units per second squared, applied only while the
        /// CharacterController reports the hero off the ground.
        /// </summary>
        private const float GRAVITY = 20f;
        /// <summary>
        /// A joystick deflection shorter than this counts as no input, so a resting thumb does not
        /// drift the hero.
        /// </summary>
        private const float MIN_JOYSTICK = 0.15f;
        /// <summary>
        /// The roll moves at 1.6 times the run speed; with a run speed of 5 that is 8 units a
        /// second.
        /// </summary>
        private const float ROLL_SPEED_FACTOR = 1.6f;
        /// <summary>
        /// Roll duration in seconds when the animator has no Roll-Forward clip length.
        /// </summary>
        private const float DEFAULT_ROLL_LENGTH = 0.8f;
        /// <summary>
        /// Swing targets are searched within twice the melee distance, so a reach of 2 gives a
        /// search radius of 4.
        /// </summary>
        private const float MELEE_AIM_FACTOR = 2f;
        private const float SPELL_AIM_DISTANCE = 12f;

        protected InputEngine inputEngine;
        protected CharacterController cc;
        protected TargetController targetController;
        protected MountPoints mountPoints;
        /// <summary>
        /// Units per second, recomputed by UpdateSpeedFactor from the hero's base speed and its
        /// current speed factor.
        /// </summary>
        protected float runSpeed;
        /// <summary>
        /// Refreshed in FixedUpdate; Move zeroes the fall speed while it is set, and Cast requires
        /// it.
        /// </summary>
        protected bool isGrounded;
        /// <summary>
        /// True for the whole FrontRoll; Update then takes no input and skips Move, so the roll's
        /// own motion is the only one.
        /// </summary>
        protected bool isRolling;

        [HideInInspector]
        public WeaponController Weapon1;
        [HideInInspector]
        public WeaponController Weapon2;

        /// <summary>
        /// Last auto target, handed back to the target search so a foe that is still in range can
        /// be kept.
        /// </summary>
        private GameObject currentTarget;
        /// <summary>
        /// Accumulated fall speed, negative downward, and cleared on every frame the hero is
        /// grounded.
        /// </summary>
        private float verticalSpeed;
        /// <summary>
        /// Lets OnDeath run once per death; Revive clears it.
        /// </summary>
        private bool isDeathHandled;
        /// <summary>
        /// Cached by InitHeroLight so later calls reconfigure the same light.
        /// </summary>
        private Light heroLight;

        public Hero Hero
        {
            get { return Char as Hero; }
        }

        #region CharBaseController properties

        /// <summary>
        /// The fallbacks of a half-unit radius and a two-unit height apply before the
        /// CharacterController is found; trail offsets and projectile spawn positions read them.
        /// </summary>
        public override float ColliderRadius
        {
            get { return (cc != null ? cc.radius : 0.5f); }
        }

        public override float ColliderHeight
        {
            get { return (cc != null ? cc.height : 2f); }
        }

        public override int MaxAttackOptions
        {
            // At least one option, so the combo step taken modulo MaxAttackOptions never divides
            // by zero when the animator has no Attack1 clip.
            get { return (animations != null ? Math.Max(1, animations.AttacksCount) : 1); }
        }

        protected override WeaponTrail WeaponTrail
        {
            // Only the primary weapon has a trail; without a primary weapon there is none.
            get { return (Weapon1 != null ? Weapon1.Trail : null); }
        }

        /// <summary>
        /// All six masks come from the shared layer table, so what the hero can hit or heal is
        /// decided by layer.
        /// </summary>
        public override LayerMask AttackTargetMask
        {
            get { return XQContext.Layers.HeroAttackTargetMask; }
        }

        public override LayerMask AttackMeleeIgnoreMask
        {
            get { return XQContext.Layers.HeroAttackIgnoreMask; }
        }

        public override LayerMask SpellEnemyTargetMask
        {
            get { return XQContext.Layers.HeroSpellEnemyTargetMask; }
        }

        public override LayerMask SpellEnemyIgnoreTargetMask
        {
            get { return XQContext.Layers.HeroSpellEnemyIgnoreMask; }
        }

        public override LayerMask SpellAllyTargetMask
        {
            get { return XQContext.Layers.HeroSpellAllyTargetMask; }
        }

        public override LayerMask SpellAllyIgnoreTargetMask
        {
            get { return XQContext.Layers.HeroSpellAllyIgnoreMask; }
        }

        /// <summary>
        /// Bases are peaceful: there the hero only walks.
        /// </summary>
        private bool IsActionsDisabled
        {
            // Without a GameScene instance, actions stay enabled.
            get { return (GameScene.Instance != null && GameScene.Instance.IsActionsDisabledInScene); }
        }

        #endregion

        #region Init

        /// <summary>
        /// Virtual, so a subclass can prepare fields first; Initialize keeps anything that is
        /// already set.
        /// </summary>
        protected virtual void Start()
        {
            Initialize();
        }

        /// <summary>
        /// Components a subclass has set up already are kept.
        /// </summary>
        protected override void Initialize()
        {
            // The guard makes the setup one-time, and Update waits on the same flag.
            if (!isInitialized)
            {
                if (Char == null)
                {
                    // Falls back to the global hero only when no character was assigned before
                    // Start.
                    Char = XQContext.Hero;
                }
                // Moves the hero onto its own layer from the shared layer table.
                gameObject.layer = XQContext.Layers.Hero;
                if (inputEngine == null)
                {
                    inputEngine = new InputEngine();
                }
                if (cc == null)
                {
                    cc = GetComponent<CharacterController>();
                }
                if (targetController == null)
                {
                    // Added at runtime when no subclass supplied one.
                    targetController = gameObject.AddComponent<TargetController>();
                }
                if (mountPoints == null)
                {
                    mountPoints = GetComponent<MountPoints>();
                    if (mountPoints == null)
                    {
                        // Mount points may sit on the model rather than on the root.
                        mountPoints = GetComponentInChildren<MountPoints>();
                    }
                }
                if (Visual == null)
                {
                    // Visual defaults to a child named Model, and the weapons are mounted under
                    // it.
                    Visual = gameObject.FindByName("Model");
                }

                // The base setup runs once the components above are in place and before the
                // weapons are mounted.
                base.Initialize();

                MountWeapons();
                // AnimationHelper may call InitAnimations back with the weapon's override
                // controller; a default CharAnimations is built only when it did not.
                AnimationHelper.SetupAnimationClips(this);
                if (animations == null)
                {
                    // Without an override controller no clip lengths are known, so each attack
                    // falls back to its target length and plays at speed 1.
                    InitAnimations(null, Char.Weapon);
                }
                InitCharacterStats();
                InitCharacterBlob(0f, 0.05f, 0f, 1f);
                // Sets runSpeed, which would otherwise stay zero for Move and FrontRoll.
                UpdateSpeedFactor();
            }
        }

        private void MountWeapons()
        {
            // Without mount points no weapon controllers exist, so WeaponTrail is null and shots
            // leave from the body offset.
            if (mountPoints == null)
            {
                return;
            }
            GameObject parent = (Visual != null ? Visual : gameObject);
            Weapon1 = MountWeapon(parent, Hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponPrimary));
            Weapon2 = MountWeapon(parent, Hero.GetCurrentEquipment(XQConsts.EquipSlots.WeaponSecondary));
        }

        private WeaponController MountWeapon(GameObject parent, GameCardEquipment equip)
        {
            // An empty slot yields null and leaves that weapon field unset.
            return (equip != null ? LevelHelper.MountWeapon(parent, mountPoints, LevelHelper.GetEquipmentMountPoint(equip), equip) : null);
        }

        /// <summary>
        /// Called by AnimationHelper with the weapon's clips in place; every attack of the weapon
        /// plays at the weapon's attack time.
        /// </summary>
        public void InitAnimations(AnimatorOverrideController overrideController, GameCardEquipment equip)
        {
            // The null tables give every attack option the weapon's AnimationLength as its target;
            // with no weapon that length is 0, which CharAnimations turns into 1 second.
            animations = new CharAnimations(this, overrideController, null, null, (equip != null ? equip.AnimationLength : 0f));
        }

        /// <summary>
        /// Looks the CharacterController up itself, so it also works if called before Initialize.
        /// </summary>
        public void InitCharacterController(float stepOffset, float slopeLimit)
        {
            if (cc == null)
            {
                cc = GetComponent<CharacterController>();
            }
            if (cc != null)
            {
                cc.stepOffset = stepOffset;
                cc.slopeLimit = slopeLimit;
            }
        }

        /// <summary>
        /// The point light that travels above the hero ("HeroLight" child, made when missing).
        /// </summary>
        public void InitHeroLight(bool enabled, float range, float intensity, float y)
        {
            // Only the first call finds or creates the light; later calls just change its
            // settings.
            if (heroLight == null)
            {
                GameObject lightObject = gameObject.FindByName("HeroLight");
                if (lightObject == null)
                {
                    lightObject = new GameObject("HeroLight");
                    // The false argument keeps the light's local position relative to the hero, so
                    // the height set below is measured from the hero.
                    lightObject.transform.SetParent(transform, false);
                }
                heroLight = lightObject.GetComponent<Light>();
                if (heroLight == null)
                {
                    heroLight = lightObject.AddComponent<Light>();
                }
            }
            heroLight.type = LightType.Point;
            heroLight.range = range;
            heroLight.intensity = intensity;
            heroLight.transform.localPosition = new Vector3(0f, y, 0f);
            // Disabling deactivates the light's object but keeps it cached for a later call.
            heroLight.gameObject.SetActive(enabled);
        }

        #endregion

        #region Update

        protected override void Update()
        {
            if (!isInitialized)
            {
                return;
            }
            // The base update and input sampling run every frame, even after death.
            RunBaseUpdate();
            inputEngine.Update();

            // Once the hero stops playing, the death is handled a single time and nothing else
            // runs until Revive.
            if (!IsPlaying)
            {
                if (!isDeathHandled)
                {
                    isDeathHandled = true;
                    OnDeath();
                }
                return;
            }
            // The flag is cleared here, so each time it is set only one hurt sound plays.
            if (hasLostHP)
            {
                hasLostHP = false;
                sounds.PlayHurtSfx();
            }

            // Input is ignored during an action lock, a stun or a roll, or while the scene has
            // input off; only one action can start per frame.
            bool canPlay = canAction && !IsStunned && !isRolling && (GameScene.Instance == null || GameScene.Instance.IsInputEnabled);
            if (canPlay)
            {
                if (inputEngine.InputCast)
                {
                    Cast(inputEngine.CastOption);
                }
                else if (inputEngine.InputRoll && !IsActionsDisabled)
                {
                    StartCoroutine(FrontRoll());
                }
                else if (inputEngine.InputAttack && !IsActionsDisabled)
                {
                    Attack();
                }
            }
            // Move still runs with a zero direction when input is blocked, so gravity keeps acting
            // and the animator is told the hero stands.
            if (!isRolling)
            {
                Move(canPlay ? GetMoveDirection() : Vector3.zero);
            }
        }

        protected override void FixedUpdate()
        {
            // Grounding is sampled in the physics step and read by the following Updates.
            CheckForGrounded();
        }

        protected void CheckForGrounded()
        {
            isGrounded = (cc != null && cc.isGrounded);
        }

        /// <summary>
        /// The joystick's direction on the ground, as seen from the camera; zero in the dead zone.
        /// </summary>
        private Vector3 GetMoveDirection()
        {
            Vector2 input = inputEngine.Movement;
            if (input.magnitude < MIN_JOYSTICK)
            {
                return Vector3.zero;
            }
            Camera cam = Camera.main;
            Vector3 forward = (cam != null ? cam.transform.forward : Vector3.forward);
            forward.y = 0f;
            forward = (forward.sqrMagnitude > 0.0001f ? forward.normalized : Vector3.forward);
            // Perpendicular to forward on the ground and pointing right: a forward of (0,0,1)
            // gives a right of (1,0,0).
            Vector3 right = new Vector3(forward.z, 0f, -forward.x);
            Vector3 direction = forward * input.y + right * input.x;
            // Diagonal input is capped at length 1, so (1,1) under a camera facing +z becomes
            // about (0.71,0,0.71); smaller deflections keep their length and give slower walking.
            return (direction.magnitude > 1f ? direction.normalized : direction);
        }

        private void Move(Vector3 direction)
        {
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
            // Gravity builds only while airborne: after 0.5 s off the ground the fall speed is
            // -10.
            verticalSpeed = (isGrounded ? 0f : verticalSpeed - GRAVITY * Time.deltaTime);
            if (cc != null && cc.enabled)
            {
                // Horizontal and vertical motion go into one Move call so collisions resolve both.
                cc.Move(direction * (runSpeed * Time.deltaTime) + Vector3.up * (verticalSpeed * Time.deltaTime));
            }
            float speed = direction.magnitude * runSpeed;
            // The animator's speed scales with the deflection: half deflection at a run speed of 6
            // gives 3.
            animatorSetFloat("MoveSpeed", speed);
            animatorSetBool("Moving", speed > 0.01f);
        }

        #endregion

        #region Actions

        protected void Attack()
        {
            // A ranged weapon shoots; no weapon or a melee weapon swings.
            if (Char.Weapon != null && Char.Weapon.IsRanged)
            {
                AttackRanged();
            }
            else
            {
                AttackMelee();
            }
        }

        /// <summary>
        /// Casts the spell bound to the button castOption. A toggle spell is switched on or off; any
        /// other spell needs its cooldown over and the magic to pay for it.
        /// </summary>
        public void Cast(int castOption)
        {
            // Cast is public, so it repeats Update's checks itself and also requires the hero to
            // be grounded and outside a base.
            if (!canAction || !isGrounded || IsStunned || !IsPlaying || IsActionsDisabled)
            {
                return;
            }
            // Only the first spell bound to that button is used.
            GameCardSpell spell = Hero.GetSpellsCastableInGame().FirstOrDefault(x => x.ButtonBinding == castOption);
            if (spell == null)
            {
                return;
            }
            if (spell.IsToggle)
            {
                // Switching a toggle ignores its cooldown and its magic cost here.
                spell.IsToggleActive = !spell.IsToggleActive;
                return;
            }
            if (spell.CurrentCooldown > 0f || !spell.HasMagicToCast(Hero))
            {
                return;
            }
            CastSpell(spell, castOption);
        }

        /// <summary>
        /// A quick roll ahead (toward the joystick when it is held) that gets the hero out of
        /// harm's way; nothing else can be done during it.
        /// </summary>
        public virtual IEnumerator FrontRoll()
        {
            // With canAction false, Update and Cast start nothing else for the length of the roll.
            isRolling = true;
            canAction = false;
            // The direction is read once, so the roll keeps the facing it starts with.
            Vector3 direction = GetMoveDirection();
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
            animatorSetTrigger("RollTrigger");
            // The roll lasts as long as the clip, so the motion ends with the animation.
            float length = animations.GetBaseLength("Roll-Forward");
            if (length <= 0f)
            {
                length = DEFAULT_ROLL_LENGTH;
            }
            float time = 0f;
            while (time < length)
            {
                if (cc != null && cc.enabled)
                {
                    // Moves along the facing with no gravity applied; a 0.8 s roll at a run speed
                    // of 5 covers about 6.4 units.
                    cc.Move(transform.forward * (runSpeed * ROLL_SPEED_FACTOR * Time.deltaTime));
                }
                time += Time.deltaTime;
                yield return null;
            }
            // Both flags are restored only when the loop completes.
            isRolling = false;
            canAction = true;
        }

        /// <summary>
        /// Back on its feet where it fell (the scene has restored its health and then updates its
        /// regeneration).
        /// </summary>
        public virtual void Revive()
        {
            // Clears the death flag so the next death is handled again, then reruns InitAnimators.
            isDeathHandled = false;
            isRolling = false;
            IsStunned = false;
            canAction = true;
            InitAnimators();
        }

        private void OnDeath()
        {
            // Stops actions and clears the target through SetCurrentTarget, which also updates the
            // target controller.
            canAction = false;
            SetCurrentTarget(null);
            animatorSetFloat("MoveSpeed", 0f);
            animatorSetBool("Moving", false);
            animatorSetTrigger("DeathTrigger");
            sounds.PlayDeathSfx();
        }

        #endregion

        #region CharBaseController

        /// <summary>
        /// Shots leave the weapon's tip; area spells rise from the ground at the target.
        /// </summary>
        public override Vector3 GetProjectileSpawnPosition(ProjectileStats stats, Vector3 targetPosition)
        {
            if (stats.IsArea)
            {
                return GetProjectileSpawnPositionOnGround(stats, targetPosition);
            }
            // The primary weapon is used when it is ranged; otherwise the secondary one is, and it
            // may be null.
            WeaponController weapon = (Weapon1 != null && Weapon1.Equipment != null && Weapon1.Equipment.IsRanged ? Weapon1 : Weapon2);
            if (weapon != null && weapon.Tip != null)
            {
                return weapon.Tip.position;
            }
            // Without a tip, the shot leaves at 60% of the body height at the front of the
            // collider, plus the projectile's own offset, all rotated with the hero; height 2 and
            // radius 0.5 give 1.2 up and 0.5 ahead before the offset.
            return transform.position + transform.rotation * (stats.ProjectileSpawnOffset + new Vector3(0f, ColliderHeight * 0.6f, ColliderRadius));
        }

        /// <summary>
        /// After a swing the next attack continues the combo; it starts over when the hero waits.
        /// </summary>
        public override IEnumerator LockMovementAndAttack(float lockTime, bool isAttack, string lockAttackId)
        {
            // Actions stay locked for lockTime seconds.
            canAction = false;
            yield return new WaitForSeconds(lockTime);
            // A newer attack has a different attackId, so an older lock neither releases nor
            // advances it; a null id always releases.
            if (lockAttackId == null || lockAttackId == attackId)
            {
                canAction = true;
                if (isAttack)
                {
                    // The combo advances and wraps: with three options it runs 0, 1, 2, 0.
                    attackOption = (attackOption + 1) % MaxAttackOptions;
                    // Starts CheckSequentialAttacks with this lock's id once the option has
                    // advanced.
                    StartCoroutine(CheckSequentialAttacks(lockAttackId));
                }
            }
        }

        /// <summary>
        /// The closest foe all around: within twice the melee reach for a swing, within range for a
        /// shot, within 12 units for a spell. The current target is kept while still there.
        /// </summary>
        protected override GameObject GetAutoTarget(bool isRangedAttack, bool isSpell)
        {
            // A spell searches 12 units, a shot the ranged distance, and a swing twice the melee
            // distance, so a reach of 2 gives 4.
            float radius = (isSpell ? SPELL_AIM_DISTANCE : (isRangedAttack ? GetRangedAttackDistance() : GetMeleeAttackDistance() * MELEE_AIM_FACTOR));
            LayerMask mask = (isSpell ? SpellEnemyTargetMask : AttackTargetMask);
            LayerMask ignore = (isSpell ? SpellEnemyIgnoreTargetMask : AttackMeleeIgnoreMask);
            return AIUtils.GetClosestAttackTarget(transform, XQConsts.CharParams.SightOffset, 360f, radius, mask, XQConsts.CharParams.TargetOffset, ignore, true, currentTarget, isRangedAttack);
        }

        protected override void SetCurrentTarget(GameObject autoTarget)
        {
            // Kept for the next search and passed to the target controller when there is one.
            currentTarget = autoTarget;
            if (targetController != null)
            {
                targetController.SetTarget(autoTarget);
            }
        }

        /// <summary>
        /// Slows and hastes change the run speed, also that of a NavMeshAgent moving the hero.
        /// </summary>
        public override void UpdateSpeedFactor()
        {
            // A base speed of 5 with a speed factor of 0.8 gives a run speed of 4.
            runSpeed = Hero.GetBaseMoveSpeed() * Char.GetMoveSpeedFactor();
            // Any NavMeshAgent on the hero moves at the same speed as joystick movement.
            foreach (NavMeshAgent agent in GetComponents<NavMeshAgent>())
            {
                agent.speed = runSpeed;
            }
        }

        #endregion
    }
}
