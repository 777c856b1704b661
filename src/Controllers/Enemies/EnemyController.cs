/*
 * Drives one computer-controlled fighter each frame. Generate puts the model and the controller on
 * an object. Start runs Initialize once, which finds or adds the capsule and NavMeshAgent, sets up
 * animations and builds the AIStats read by every AI action. Update counts down the attack and
 * spell cooldowns and, while the fighter can act and is not stunned, runs UpdateAI: a state
 * machine where each state owns one movement object, made anew whenever that state starts. An
 * attack locks the fighter through LockMovementAndAttack, whose end calls OnAttackFinished to
 * choose flee, fallback or pursuit; death runs OnDeath once, then UpdateDead each frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Zenvodor.XQuestARPG1.AI;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Actions;
using Zenvodor.XQuestARPG1.Controllers.Weapon;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Game.Controllers.Player.Common;
using Zenvodor.XQuestARPG1.Items.Effects;
using Zenvodor.XQuestARPG1.Utilities;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// A computer-driven fighter, built by Generate on a level object. Its AI wanders around the
    /// spawn point until a foe comes within sight, then pursues it and attacks whenever its
    /// cooldown allows, casting a ready spell when the foe is within the spell's distance (a
    /// charge spell rushes at the foe). After an attack it may step back for a while (fallback)
    /// and, when badly hurt, it may flee. A dead enemy plays its death, dissolves and goes.
    /// </summary>
    public class EnemyController : CharBaseController
    {
        /// <summary>
        /// Each state has its own movement object (wander, pursue, fallback, flee, charge).
        /// UpdateSpeedFactor refreshes the one for the current state.
        /// </summary>
        protected enum AIStates { Idle, Pursue, Fallback, Flee, Charge }

        /// <summary>
        /// A foe is dropped only beyond 1.6 times the sight distance, so one just past sight range
        /// is not lost at once. A regular enemy sees at 11 and lets go only past 17.6.
        /// </summary>
        private const float LOSE_TARGET_FACTOR = 1.6f;
        /// <summary>
        /// The body starts to dissolve 3 seconds after death and is destroyed at 5, which leaves
        /// the dissolve 2 seconds.
        /// </summary>
        private const float DEATH_DISSOLVE_DELAY = 3f;
        private const float DEATH_DESTROY_DELAY = 5f;
        /// <summary>
        /// Used for ColliderRadius and ColliderHeight when there is no capsule, and as the size of
        /// the capsule Initialize adds.
        /// </summary>
        private const float DEFAULT_RADIUS = 0.5f;
        private const float DEFAULT_HEIGHT = 2f;

        [HideInInspector]
        public bool AnimUseWalkAsRun;
        [HideInInspector]
        public bool AnimUseIdleAsStun;

        protected AIStats aiStats;
        protected NavMeshAgent agent;
        protected CapsuleCollider capsule;
        protected CharBaseController target;
        protected AIStates state = AIStates.Idle;
        // Unarmed characters (an escorted ally) only move; they never pick a fight.
        protected bool isArmed = true;

        private AIWander wander;
        /// <summary>
        /// Recorded in Initialize. Each new wander is reset to this point, so idle wandering stays
        /// around where the fighter first stood, wherever the fights took it.
        /// </summary>
        private Vector3 spawnPoint;
        private AIPursue pursue;
        private AIFallback fallback;
        private AIFlee flee;
        private AICharge charge;
        /// <summary>
        /// The only action object created once; Init re-aims it at each new foe.
        /// </summary>
        private readonly AILookAt lookAt = new AILookAt();
        private WeaponTrail weaponTrail;
        /// <summary>
        /// Set only for the duration of the CastSpell call in TryCastSpell, so that GetAutoTarget
        /// hands the spell its chosen target.
        /// </summary>
        private GameObject spellTarget;
        private float attackCooldown;
        /// <summary>
        /// Makes OnDeath run once per death. RestoreAfterDeath clears it so that a revived ally can
        /// die again.
        /// </summary>
        private bool isDeathHandled;

        /// <summary>
        /// Builds a fighter of controllerType (EnemyController when null) on go: its model (from the
        /// prefab of its kind), its layer and the character it plays. The controller sets itself up
        /// in Start.
        /// </summary>
        public static EnemyController Generate(GameObject go, Enemy enemy, Type controllerType)
        {
            // Allies are Enemy objects as well. The is check picks the ally prefab and the Ally
            // layer for them.
            bool isAlly = enemy is Ally;
            GameObject prefab = isAlly ? LevelPrefabs.GetAllyNpcPrefab((Ally)enemy) : LevelPrefabs.GetEnemyPrefab(enemy);
            if (prefab != null)
            {
                // The model is named "Model", the name Initialize searches for to set Visual.
                GameObject model = UnityEngine.Object.Instantiate(prefab, go.transform);
                model.name = "Model";
                model.transform.localPosition = Vector3.zero;
                model.transform.localRotation = Quaternion.identity;
            }
            // Set after the model is added, so the model's parts get the layer too.
            go.SetLayerRecursively(isAlly ? XQContext.Layers.Ally : XQContext.Layers.Enemy);

            if (controllerType == null)
            {
                controllerType = isAlly ? typeof(AllyController) : typeof(EnemyController);
            }
            // Start, and so Initialize, runs later, which is why Char can be assigned after
            // AddComponent. Awake, which an ally subclass uses, runs before Char is set.
            EnemyController controller = (EnemyController)go.AddComponent(controllerType);
            controller.Char = enemy;
            return controller;
        }

        #region Properties

        public Enemy Enemy
        {
            get { return Char as Enemy; }
        }

        /// <summary>
        /// Enemies of one kind share their animation clips.
        /// </summary>
        public virtual string CacheKey
        {
            get { return "Enemy_" + Enemy.EnemyType; }
        }

        /// <summary>
        /// A fighter without movement speed (trap, claw, turret) stays where it stands.
        /// </summary>
        public bool IsStaticEnemy
        {
            // A speed of 0 or less makes the fighter static. With no Enemy it counts as not
            // static.
            get { return Enemy != null && Enemy.MoveSpeed <= 0f; }
        }

        /// <summary>
        /// A trap does not even turn toward its foe.
        /// </summary>
        public virtual bool IsStaticTrap
        {
            get { return false; }
        }

        /// <summary>
        /// Hired, quest and summoned allies: on the hero's side, never counted as enemies.
        /// </summary>
        public bool IsAllyAny
        {
            get { return IsCharAlly; }
        }

        /// <summary>
        /// How far a foe is noticed; leaders and bosses watch further.
        /// </summary>
        protected virtual float SightDistance
        {
            get {
                if (Enemy.EnemyGrade == XQConsts.EnemiesGrades.boss || Enemy.EnemyGrade == XQConsts.EnemiesGrades.miniboss)
                {
                    return 18f;
                }
                return (Enemy.EnemyGrade == XQConsts.EnemiesGrades.leader ? 14f : 11f);
            }
        }

        public override float ColliderRadius
        {
            // Only this object's own scale is applied: a radius of 0.5 at x scale 2 gives 1.
            get { return (capsule != null ? capsule.radius * transform.localScale.x : DEFAULT_RADIUS); }
        }

        public override float ColliderHeight
        {
            get { return (capsule != null ? capsule.height * transform.localScale.y : DEFAULT_HEIGHT); }
        }

        public override int MaxAttackOptions
        {
            // At least 1, so Rnd.Next in Attack never gets 0. A fighter listing no attacks still
            // uses option 0.
            get { return Math.Max(1, Enemy.AvailableAttacksCount); }
        }

        protected override WeaponTrail WeaponTrail
        {
            get { return weaponTrail; }
        }

        public override LayerMask AttackTargetMask
        {
            get { return XQContext.Layers.EnemyAttackTargetMask; }
        }

        public override LayerMask AttackMeleeIgnoreMask
        {
            get { return XQContext.Layers.EnemyAttackIgnoreMask; }
        }

        public override LayerMask SpellEnemyTargetMask
        {
            get { return XQContext.Layers.EnemySpellEnemyTargetMask; }
        }

        public override LayerMask SpellEnemyIgnoreTargetMask
        {
            get { return XQContext.Layers.EnemySpellEnemyIgnoreMask; }
        }

        public override LayerMask SpellAllyTargetMask
        {
            get { return XQContext.Layers.EnemySpellAllyTargetMask; }
        }

        public override LayerMask SpellAllyIgnoreTargetMask
        {
            get { return XQContext.Layers.EnemySpellAllyIgnoreMask; }
        }

        protected virtual LayerMask VisibilityIgnoreMask
        {
            get { return XQContext.Layers.EnemyVisibilyIgnoreMask; }
        }

        #endregion

        #region Init

        protected virtual void Start()
        {
            Initialize();
        }

        protected override void Initialize()
        {
            if (!isInitialized)
            {
                // The object itself is used when Generate found no prefab to instantiate.
                GameObject model = gameObject.FindByName("Model");
                Visual = (model != null ? model : gameObject);

                // The first capsule found below is taken. A fighter without one gets a 0.5 by 2
                // capsule whose centre is 1 up, so its bottom sits on the pivot.
                capsule = GetComponentInChildren<CapsuleCollider>();
                if (capsule == null)
                {
                    capsule = gameObject.AddComponent<CapsuleCollider>();
                    capsule.radius = DEFAULT_RADIUS;
                    capsule.height = DEFAULT_HEIGHT;
                    capsule.center = new Vector3(0f, DEFAULT_HEIGHT * 0.5f, 0f);
                }
                agent = GetComponent<NavMeshAgent>();
                if (agent == null)
                {
                    agent = gameObject.AddComponent<NavMeshAgent>();
                }
                // The agent's size follows the collider, so it is read only after the capsule is
                // known.
                agent.radius = ColliderRadius;
                agent.height = ColliderHeight;
                weaponTrail = GetComponentInChildren<WeaponTrail>();

                base.Initialize();

                if (mainAnimator != null)
                {
                    AnimationHelper.SetupAnimationClips(this, Enemy.EnemyVariant.ToString());
                }
                // Ensures animations exists even when no animator was found or the clip setup did
                // not call InitAnimations; a default set without an override controller is built.
                if (animations == null)
                {
                    InitAnimations(null);
                }

                gameObject.AddComponent<DissolveEffect>();
                // aiStats is built before StartIdle, because the wander created there is handed
                // aiStats.
                InitAIStats();
                InitCharacterStats();
                InitCharacterBlob(0f, 0.05f, 0f, 1f);
                // Taken after everything else is set up, so wandering centres on the position the
                // fighter had when it started.
                spawnPoint = transform.position;
                StartIdle();
            }
        }

        /// <summary>
        /// Called by AnimationHelper once the clips are in place; attack lengths come from the
        /// enemy's stat table, else from its weapon.
        /// </summary>
        public void InitAnimations(AnimatorOverrideController overrideController)
        {
            // With no weapon, or a weapon length of 0 or less, a length of 1 is used.
            float weaponLength = (Char.Weapon != null && Char.Weapon.AnimationLength > 0f ? Char.Weapon.AnimationLength : 1f);
            animations = new CharAnimations(this, overrideController, Enemy.TargetLengths, Enemy.TrailDirections, weaponLength);
        }

        private void InitAIStats()
        {
            // Built once. Derived speeds with a MoveSpeed of 4: wander 1.4, fallback 2.8, flee
            // 4.8. Later, UpdateSpeedFactor changes only SpeedFactor and CooldownTime.
            float speed = Enemy.MoveSpeed;
            aiStats = new AIStats {
                MovementSpeed = speed,
                SpeedFactor = Char.GetMoveSpeedFactor(),
                AngularSpeed = 540f,
                WanderSpeed = speed * 0.35f,
                WanderDistance = 3f,
                FallbackSpeed = speed * 0.7f,
                FleeSpeed = speed * 1.2f,
                CooldownTime = Enemy.GetAttackCooldown(),
                ColliderRadius = ColliderRadius,
                IsAttackRanged = (Char.Weapon != null && Char.Weapon.IsRanged),
                MeleeAttackDistance = GetMeleeAttackDistance(),
                RangedAttackDistance = GetRangedAttackDistance(),
                RangedAttackAngle = 60f,
                AttackPivotOffset = XQConsts.CharParams.SightOffset,
                AttackTargetMask = AttackTargetMask,
                AttackIgnoreMask = AttackMeleeIgnoreMask
            };
        }

        #endregion

        #region Update

        protected override void Update()
        {
            if (!isInitialized)
            {
                return;
            }
            // Runs every frame, before the dead check, so the base update keeps going while the
            // fighter is dead.
            RunBaseUpdate();

            if (!IsPlaying)
            {
                // OnDeath runs on the first frame IsPlaying is false. UpdateDead runs on that
                // frame and every frame after.
                if (!isDeathHandled)
                {
                    isDeathHandled = true;
                    OnDeath();
                }
                UpdateDead();
                return;
            }

            // Cooldowns tick only while the fighter plays, including while it is stunned or
            // locked.
            UpdateCooldowns();
            if (hasLostHP)
            {
                // The flag is cleared here, so the hurt sound plays once per frame in which HP was
                // lost.
                hasLostHP = false;
                sounds.PlayHurtSfx();
            }

            if (canAction)
            {
                animatorSetFloat("MoveSpeed", agent.velocity.magnitude);
                // "Moving" needs more than 0.1 speed, so a nearly still agent does not play its
                // walk.
                animatorSetBool("Moving", agent.velocity.magnitude > 0.1f);
            }
            // While stunned or locked by an attack or spell, no target search or action runs.
            if (IsStunned || !canAction)
            {
                return;
            }
            UpdateAI();
        }

        private void UpdateCooldowns()
        {
            float dt = Time.deltaTime;
            if (attackCooldown > 0f)
            {
                attackCooldown -= dt;
            }
            if (Char.Spells != null)
            {
                foreach (GameCardSpell spell in Char.Spells)
                {
                    if (spell.CurrentCooldown > 0f)
                    {
                        spell.CurrentCooldown = Math.Max(0f, spell.CurrentCooldown - dt);
                    }
                }
            }
        }

        /// <summary>
        /// One step of the AI: keep or find a foe, then run the current action.
        /// </summary>
        protected virtual void UpdateAI()
        {
            // A foe that stopped playing or went beyond the lose distance is dropped. With no foe
            // left, the search below can pick a new one in the same frame.
            if (target != null && (!target.IsPlaying || Vector3.Distance(target.transform.position, transform.position) > SightDistance * LOSE_TARGET_FACTOR))
            {
                target = null;
            }
            // Only armed fighters look for a foe, within SightDistance; unarmed ones just idle.
            if (target == null && isArmed)
            {
                GameObject found = AIUtils.GetClosestAttackTarget(transform, XQConsts.CharParams.SightOffset, 360f, SightDistance, AttackTargetMask, XQConsts.CharParams.TargetOffset, VisibilityIgnoreMask, true, null, aiStats.IsAttackRanged);
                if (found != null)
                {
                    SetCurrentTarget(found);
                }
            }
            if (target == null)
            {
                UpdateWithoutTarget();
                return;
            }

            switch (state)
            {
                // While stepping back, the fighter keeps facing the foe. It attacks as soon as the
                // fallback allows and the cooldown is over, and returns to pursuit only when the
                // step back is completed.
                case AIStates.Fallback:
                    ResumeMoving();
                    fallback.Update();
                    lookAt.Update();
                    if (fallback.ShouldAttack && attackCooldown <= 0f)
                    {
                        Attack();
                    }
                    else if (fallback.IsCompleted)
                    {
                        StartPursue();
                    }
                    break;
                // Flee and charge run until their movement reports arrival; then a new pursuit
                // starts.
                case AIStates.Flee:
                    ResumeMoving();
                    flee.Update();
                    if (flee.HasReachedTarget)
                    {
                        StartPursue();
                    }
                    break;
                case AIStates.Charge:
                    ResumeMoving();
                    charge.Update();
                    if (charge.HasReachedTarget)
                    {
                        StartPursue();
                    }
                    break;
                default:
                    // Idle, when a foe has just been found, enters pursuit. An ongoing Pursue
                    // keeps its pursue object.
                    if (state != AIStates.Pursue)
                    {
                        StartPursue();
                    }
                    // Spells are tried before attacking. When one is cast, nothing else happens
                    // this frame.
                    if (TryCastSpell())
                    {
                        return;
                    }
                    // In reach, the fighter stands, turns to the foe and strikes once the cooldown
                    // allows. Otherwise it keeps moving toward the foe.
                    if (pursue.HasArrived(true))
                    {
                        StopMoving();
                        lookAt.Update();
                        if (attackCooldown <= 0f)
                        {
                            Attack();
                        }
                    }
                    else
                    {
                        ResumeMoving();
                        pursue.Update();
                    }
                    break;
            }
        }

        /// <summary>
        /// No foe around: wander near the spawn point.
        /// </summary>
        protected virtual void UpdateWithoutTarget()
        {
            // Only a change from another state restarts the wander. Staying idle keeps the current
            // one.
            if (state != AIStates.Idle)
            {
                StartIdle();
            }
            if (wander != null)
            {
                wander.Update();
            }
        }

        #endregion

        #region AI actions

        protected void StartIdle()
        {
            state = AIStates.Idle;
            // A static fighter gets no wander and is stopped, so UpdateWithoutTarget does nothing
            // for it.
            if (IsStaticEnemy)
            {
                wander = null;
                StopMoving();
                return;
            }
            wander = new AIWander();
            wander.Init(this, aiStats);
            wander.Reset(spawnPoint);
        }

        private void StartPursue()
        {
            state = AIStates.Pursue;
            ResumeMoving();
            // A fresh pursue aimed at the current foe; lookAt is re-aimed to match.
            pursue = new AIPursue();
            pursue.Init(this, aiStats, target);
            lookAt.Init(this, target.gameObject);
        }

        protected void StopMoving()
        {
            // Both calls are skipped while the agent is off, as after death. ResetPath drops the
            // route and isStopped keeps the agent from starting another.
            if (agent != null && agent.enabled)
            {
                agent.ResetPath();
                agent.isStopped = true;
            }
        }

        protected void ResumeMoving()
        {
            if (agent != null && agent.enabled)
            {
                agent.isStopped = false;
            }
        }

        /// <summary>
        /// Attack option drawn among the enemy's attacks; the next one waits for the cooldown.
        /// </summary>
        private void Attack()
        {
            StopMoving();
            // A uniform draw from 0 to MaxAttackOptions minus 1: with 3 attacks, 0, 1 or 2.
            attackOption = XQGameContext.Rnd.Next(MaxAttackOptions);
            // The cooldown starts when the attack starts, not when it ends.
            attackCooldown = Enemy.GetAttackCooldown();
            if (aiStats.IsAttackRanged)
            {
                AttackRanged();
            }
            else
            {
                AttackMelee();
            }
        }

        /// <summary>
        /// The first ready spell whose target is within the spell's AI distance is cast: foes for
        /// enemy-aimed spells, this fighter's own side otherwise. A charge spell then rushes at
        /// the foe.
        /// </summary>
        private bool TryCastSpell()
        {
            // The i + 1 passed to CastSpell is the spell's position in this list counted from 1.
            List<GameCardSpell> spells = Char.GetSpellsCastableInGame();
            for (int i = 0; i < spells.Count; i++)
            {
                GameCardSpell spell = spells[i];
                // A spell on cooldown, or one without enough magic, is skipped and the next is
                // tried.
                if (spell.CurrentCooldown > 0f || !spell.HasMagicToCast(Char))
                {
                    continue;
                }
                CharBaseController spellFor = null;
                if (spell.AITarget == GameCardSpell.SpellTargets.Enemy)
                {
                    // An enemy-aimed spell considers only the current foe, and only within the
                    // spell's AIDistance.
                    if (Vector3.Distance(target.transform.position, transform.position) <= spell.AIDistance)
                    {
                        spellFor = target;
                    }
                }
                else
                {
                    // Otherwise, the first character found in range on this fighter's side is
                    // chosen, or the caster when none is found. A RestoreHP spell is held back
                    // while that character is above 60% health: at 70% it is skipped, at 50% it is
                    // cast.
                    List<CharBaseController> friends = AIUtils.GetCharactersInRange(transform, Vector3.zero, spell.AIDistance, SpellAllyTargetMask, false);
                    spellFor = (friends.Count > 0 ? friends[0] : this);
                    if (spell.MainEffect != null && spell.MainEffect.EffectType == GameCardSpell.EffectTypes.RestoreHP && spellFor.Char.GetCurrentHealthPct() > 60f)
                    {
                        spellFor = null;
                    }
                }
                if (spellFor == null)
                {
                    continue;
                }
                // A failed chance roll waits a second before the spell is tried again.
                if (XQGameContext.Rnd.Next(100) >= spell.AIChancePct)
                {
                    // Rnd.Next(100) gives 0 to 99, so an AIChancePct of 30 casts on 30 draws in
                    // 100. A value of 100 or more always casts and 0 never does.
                    spell.CurrentCooldown = 1f;
                    continue;
                }

                StopMoving();
                // Cleared right after the cast, so later attacks aim at the foe again.
                spellTarget = spellFor.gameObject;
                CastSpell(spell, i + 1);
                spellTarget = null;
                // The charge heads for where the foe stood at the moment of casting. A static
                // fighter casts the spell without moving.
                if (spell.SpellType == XQConsts.SpellCardTypes.EnemyStdCharge && !IsStaticEnemy)
                {
                    state = AIStates.Charge;
                    charge = new AICharge();
                    charge.Init(this, aiStats, target.transform.position);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// After an attack: a badly hurt fighter may flee, else it may step back for a while.
        /// </summary>
        private void OnAttackFinished()
        {
            // Runs when an attack's lock ends. A charge in progress is not interrupted, and
            // nothing happens without a foe or once dead.
            if (target == null || !IsPlaying || state == AIStates.Charge)
            {
                return;
            }
            var newFlee = new AIFlee();
            // Each Init decides whether its action applies now. Flee is checked first, so it wins
            // over fallback.
            if (newFlee.Init(this, aiStats, target))
            {
                flee = newFlee;
                state = AIStates.Flee;
                return;
            }
            var newFallback = new AIFallback();
            // Set to 90% of the two radii summed: 0.5 and 0.5 give 0.9.
            newFallback.CollisionThreshold = (aiStats.ColliderRadius + target.ColliderRadius) * 0.9f;
            if (newFallback.Init(this, aiStats, target))
            {
                fallback = newFallback;
                lookAt.Init(this, target.gameObject);
                state = AIStates.Fallback;
            }
            else if (state != AIStates.Pursue)
            {
                // A pursuit that is already running is kept as it is.
                StartPursue();
            }
        }

        #endregion

        #region Death

        /// <summary>
        /// The body stops, stops blocking, plays its death and, unless kept (allies), dissolves
        /// and is removed.
        /// </summary>
        protected virtual void OnDeath()
        {
            // Allies that revive call StopForDeath without RemoveBody, so their body stays in the
            // level.
            StopForDeath();
            StartCoroutine(RemoveBody());
        }

        protected void StopForDeath()
        {
            target = null;
            StopMoving();
            if (agent != null)
            {
                // With the agent and capsule off, the body no longer steers, and the capsule no
                // longer collides with hits or other characters.
                agent.enabled = false;
            }
            if (capsule != null)
            {
                capsule.enabled = false;
            }
            animatorSetBool("Moving", false);
            animatorSetTrigger("DeathTrigger");
            sounds.PlayDeathSfx();
        }

        protected virtual void UpdateDead()
        {
        }

        private IEnumerator RemoveBody()
        {
            yield return new WaitForSeconds(DEATH_DISSOLVE_DELAY);
            gameObject.ApplyMobileDissolveShader();
            // DissolveEffect was added in Initialize, so this lookup finds it. The object is
            // destroyed 2 seconds later.
            GetComponent<DissolveEffect>().Dissolve();
            yield return new WaitForSeconds(DEATH_DESTROY_DELAY - DEATH_DISSOLVE_DELAY);
            Destroy(gameObject);
        }

        /// <summary>
        /// Back in play after a death: body, movement and animator are restored.
        /// </summary>
        protected void RestoreAfterDeath()
        {
            // Cleared so that the next death runs OnDeath again.
            isDeathHandled = false;
            if (capsule != null)
            {
                capsule.enabled = true;
            }
            if (agent != null)
            {
                agent.enabled = true;
            }
            // The fighter may have died while locked or stunned, so acting and the stun are reset
            // along with the animators and stats.
            InitAnimators();
            canAction = true;
            IsStunned = false;
            InitCharacterStats();
            StartIdle();
        }

        #endregion

        #region CharBaseController

        public override Vector3 GetProjectileSpawnPosition(ProjectileStats stats, Vector3 targetPosition)
        {
            // Area spells start on the ground at the target.
            if (stats.IsArea)
            {
                return GetProjectileSpawnPositionOnGround(stats, targetPosition);
            }
            // Other projectiles start 60% up the body and one radius ahead, plus the spell's
            // offset, all turned with the fighter. Height 2 and radius 0.5 give (0, 1.2, 0.5)
            // before the offset.
            return transform.position + transform.rotation * (stats.ProjectileSpawnOffset + new Vector3(0f, ColliderHeight * 0.6f, ColliderRadius));
        }

        public override IEnumerator LockMovementAndAttack(float lockTime, bool isAttack, string lockAttackId)
        {
            canAction = false;
            StopMoving();
            yield return new WaitForSeconds(lockTime);
            // When a newer attack has replaced attackId, this older lock ends without freeing the
            // fighter or finishing that attack. A null id always unlocks.
            if (lockAttackId == null || lockAttackId == attackId)
            {
                canAction = true;
                if (isAttack)
                {
                    OnAttackFinished();
                }
            }
        }

        /// <summary>
        /// The current foe, or the friend a spell is being cast on.
        /// </summary>
        protected override GameObject GetAutoTarget(bool isRangedAttack, bool isSpell)
        {
            // While a spell is cast, its chosen target takes precedence over the foe.
            if (isSpell && spellTarget != null)
            {
                return spellTarget;
            }
            return (target != null && target.IsPlaying ? target.gameObject : null);
        }

        protected override void SetCurrentTarget(GameObject autoTarget)
        {
            CharBaseController character = (autoTarget != null ? autoTarget.GetComponent<CharBaseController>() : null);
            // Only a character on the other side is taken. Anything else leaves the current foe
            // unchanged.
            if (character != null && character.IsCharEnemy != IsCharEnemy)
            {
                target = character;
            }
        }

        public override void UpdateSpeedFactor()
        {
            // May be called before Initialize, when there is nothing to update yet.
            if (aiStats == null)
            {
                return;
            }
            aiStats.SpeedFactor = Char.GetMoveSpeedFactor();
            aiStats.CooldownTime = Enemy.GetAttackCooldown();
            // Only the movement of the current state is told to refresh. The others read the new
            // values from aiStats when they are next created.
            AIBaseMovement current = null;
            switch (state)
            {
                case AIStates.Idle: current = wander; break;
                case AIStates.Pursue: current = pursue; break;
                case AIStates.Fallback: current = fallback; break;
                case AIStates.Flee: current = flee; break;
                case AIStates.Charge: current = charge; break;
            }
            if (current != null)
            {
                current.UpdateSpeedFactor();
            }
        }

        #endregion
    }
}
