using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Controllers.Enemies;
using Zenvodor.XQuestARPG1.Controllers.Weapon;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Engine;
using Zenvodor.XQuestARPG1.Engine.Handlers;
using Zenvodor.XQuestARPG1.Items.Base;
using Zenvodor.XQuestARPG1.Items.Effects;
using Zenvodor.XQuestARPG1.Items.Game;
using Zenvodor.XQuestARPG1.Utilities;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;
using Zenvodor.XQuestARPG1.Game.Controllers.Player.Common;
using Zenvodor.XQuestARPG1.Game.Scenes;

public abstract class CharBaseController : CoroutineBehavior {

    [HideInInspector]
    public LevelCharacter Char;

    protected BlinkerEffect blinker;

    [HideInInspector]
    public ScoreFlashFollow3D scoreFlashFollow;

    public CharAnimations animations;
    public CharSounds sounds;

    protected int attackOption = 0;
    protected string attackId = null;
    protected bool isInitialized = false;

    public string AttackedByProjectileAttackId = null;

    [HideInInspector]
    public List<Animator> animators;

    [HideInInspector]
    public Animator mainAnimator;

    [HideInInspector]
    public GameObject Visual;

    [HideInInspector]
    public bool IsStunned = false;

    [HideInInspector]
    public bool canAction = true;

    protected float hpRegenBuffer = 0;
    protected float mpRegenBuffer = 0;
    protected float hpRegenPerSecond = 0;
    protected float mpRegenPerSecond = 0;

    protected bool hasLostHP = false;

    #region ABSTRACT METHODS

    public abstract UnityEngine.Vector3 GetProjectileSpawnPosition(ProjectileStats stats, UnityEngine.Vector3 targetPosition);
    public abstract IEnumerator LockMovementAndAttack(float lockTime, bool isAttack, string lockAttackId);

    protected abstract GameObject GetAutoTarget(bool isRangedAttack, bool isSpell);
    protected abstract void SetCurrentTarget(GameObject autoTarget);

    public abstract float ColliderRadius { get; }
    public abstract float ColliderHeight { get; }

    public abstract int MaxAttackOptions { get; }

    protected abstract WeaponTrail WeaponTrail { get; }

    public abstract LayerMask AttackTargetMask { get; }
    public abstract LayerMask AttackMeleeIgnoreMask { get; }

    public abstract LayerMask SpellEnemyTargetMask { get; }
    public abstract LayerMask SpellEnemyIgnoreTargetMask { get; }
    public abstract LayerMask SpellAllyTargetMask { get; }
    public abstract LayerMask SpellAllyIgnoreTargetMask { get; }

    public abstract void UpdateSpeedFactor();

    #endregion

    #region PROPERTIES

    public bool IsDead {
        get {
            return (Char != null && Char.Status == XQConsts.CharStatuses.Dead);
        }
    }

    public bool IsPlaying {
        get {
            return (Char != null && Char.IsPlaying);
        }
    }

    public bool IsCharHero {
        get {
            return (Char != null && Char.CharType == XQConsts.CharTypes.Hero);
        }
    }

    public bool IsCharEnemy {
        get {
            return (Char != null && Char.CharType == XQConsts.CharTypes.Enemy);
        }
    }

    public bool IsCharAlly {
        get {
            return (Char != null && Char.CharType == XQConsts.CharTypes.Ally);
        }
    }

    protected virtual float BlobScale {
        get { return 0f; }
    }

    #endregion

    #region INIT METHODS

    protected virtual void Initialize() {
        if (!isInitialized) {
            //Animations
            InitAnimators();
            InitMeshes();

            //Components
            blinker = gameObject.AddComponent<BlinkerEffect>();
            scoreFlashFollow = gameObject.AddComponent<ScoreFlashFollow3D>();
            // The damage text sits 0.1 above the collider and is capped at a height of 4, so tall
            // characters do not push it off screen.
            float offsetHeight = ColliderHeight;
            offsetHeight += 0.1f;
            if (offsetHeight > 4f) offsetHeight = 4f;
            scoreFlashFollow.worldPositionOffset = new UnityEngine.Vector3(0f, offsetHeight, 0f);
            scoreFlashFollow.targetRenderer = (Visual != null ? Visual.GetComponentInChildren<Renderer>() : gameObject.GetComponentInChildren<Renderer>());

            //Sounds
            sounds = new CharSounds(this);

            //Done
            isInitialized = true;
        }
    }

    private void InitMeshes() {
        SkinnedMeshRenderer[] meshes = GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer mesh in meshes) {
            mesh.updateWhenOffscreen = false;
            mesh.quality = SkinQuality.Auto;
            mesh.skinnedMotionVectors = false;
        }
    }

    #endregion

    #region BASE UPDATE METHODS

    protected void RunBaseUpdate() {
        UpdateCharacterRegen();
    }

    protected virtual void Update() {

    }

    protected virtual void FixedUpdate() {

    }

    protected virtual void LateUpdate() {

    }

    #endregion

    #region VISUAL EFFECTS

    protected void InitCharacterBlob(float x, float y, float z, float sizeFactor) {
        // No blob is created when a shadow projector already exists, and any existing Blob child
        // is reused.
        GameObject projector = this.gameObject.FindByName("BlobShadowProjector");
        if (projector == null) {
            GameObject blob = this.gameObject.FindByName("Blob");
            if (blob == null) {
                GameObject blobPrefab = Resources.Load<GameObject>("GameScene/Characters/Blob");
                blob = Instantiate<GameObject>(blobPrefab, this.gameObject.transform);
                blob.name = "Blob";
            }
            if (blob != null) {
                blob.layer = this.gameObject.layer;

                float size = 0.8f;
                Vector3 scale = blob.transform.localScale;
                float blobScaleFactor = this.BlobScale;
                // A BlobScale of 0 means the scale is derived from the collider. Example: a radius
                // of 0.4 against a base of 0.8 gives 0.5, and the factor is capped at 2.
                if (blobScaleFactor == 0f) {
                    blobScaleFactor = ColliderRadius / size;
                    if (blobScaleFactor > 2f) blobScaleFactor = 2f;
                }
                scale *= blobScaleFactor;
                scale *= sizeFactor;
                blob.transform.localScale = scale;
                blob.transform.localPosition = new Vector3(x, y, z);
            }
        }
    }

    public float BloodScale {
        get {
            return Char.BloodScale > 0f ? Char.BloodScale : 1f;
        }
    }

    public float BloodSplatScale {
        get {
            return this.BloodScale;
        }
    }

    public Color BloodColor {
        get {
            // A fully transparent colour counts as unset and falls back to the default red.
            return Char.BloodColor.a > 0f ? Char.BloodColor : XQConsts.BloodColors.RedDefault;
        }
    }

    public Color BloodSplatColor {
        get {
            return this.BloodColor * 0.22f;
        }
    }

    public float[] HitYRange {
        get {
            return Char.HitYRange;
        }
    }

    public float HitCenterOffset {
        get {
            return Char.HitCenterOffset > 0f ? Char.HitCenterOffset : 0.4f;
        }
    }

    #endregion

    #region SPELLS

    public virtual void CastSpell(GameCardSpell spell, int castOption) {
        if (spell != null) {
            canAction = false;

            //Calculate cast animation length
            float targetLength = (spell.CasterAnimationTargetLength == 0 ? 1 : spell.CasterAnimationTargetLength);
            float animLength = spell.CasterAnimationLength;
            // A missing clip length falls back to 1 so the speed ratio never becomes zero or
            // negative.
            if (animLength <= 0) {
                LogHelper.LogDebug("CAST ANIMATION LENGTH IS EMPTY! SPELL: " + spell.SpellType);
                animLength = 1;
            }
            // The animator speed is the natural clip length divided by the wanted length. Example:
            // a 2s clip played in 0.5s gives CastSpeed 4. From here on, animLength holds the
            // wanted on-screen duration, not the clip length.
            float ratio = animLength / targetLength;
            animLength = targetLength;

            animatorSetFloat("CastSpeed", ratio);
            // The animator's CastOption is zero-based while castOption is one-based.
            animatorSetInteger("CastOption", (castOption - 1));
            animatorSetTrigger("CastTrigger");

            //Get auto target
            GameObject autoTarget = GetAutoTarget(false, true);
            Vector3 targetPosition;
            if (autoTarget != null) {
                SetCurrentTarget(autoTarget);
                LookAt(autoTarget.transform);
                targetPosition = AIUtils.GetObjectCenterPosition(autoTarget);
            }
            else {
                // Untargeted casts aim 20 units ahead, or 8 for area spells, always 1 unit above
                // the feet.
                float dist = 20f;
                if (spell.ProjectileStats != null && spell.ProjectileStats.IsArea) {
                    dist = 8f;
                }
                targetPosition = this.gameObject.transform.position + (this.gameObject.transform.forward * dist);
                targetPosition.y = this.gameObject.transform.position.y + 1;
            }

            //Create projectile
            float effectDelay = animLength * spell.CasterEffectsDelayFactor;
            // A casting clone is passed to the projectile and to the effects, while cost and
            // cooldown are charged to the original card.
            GameCardSpell spellToCast = spell.CloneForCasting();
            CreateSpellProjectile(spellToCast, Vector3.zero, autoTarget, targetPosition, effectDelay, animLength);

            //Caster effects, camera shake, etc
            this.StartCoroutine(CreateSpellCasterEffects(spell, effectDelay));

            //Instant effects (buffs) on self and on current target
            GameScene.Instance.ApplyCastSpellEffects(this, autoTarget, spellToCast, animLength, effectDelay);

            //Use magic points
            Char.RemoveMagicPoints(spell.MagicCost);
            // The cooldown is scaled by the character's cooldown factor. The same value is shown
            // in the UI and used as the remaining time.
            spell.DisplayCooldownTime = spell.CooldownTime * this.Char.GetSpellCooldownFactor();
            spell.CurrentCooldown = spell.DisplayCooldownTime;

            //Lock movement
            float lockTime = animLength + spell.CasterExtraLockTime;
            StartPausableCoroutine(LockMovementAndAttack(lockTime, false, null));
        }
    }

    public void CreateSpellProjectile(GameCardSpell spell, Vector3 sourcePosition, GameObject target, Vector3 targetPosition, float effectDelay, float animationLength, bool isBounce = false) {
        if (!String.IsNullOrEmpty(spell.ProjectileStats.ProjectileType)) {
            float delay = effectDelay;
            // A zero effect delay falls back to the midpoint of the animation.
            if (delay == 0f) {
                delay = animationLength * 0.5f;
            }
            this.StartCoroutine(CreateProjectile(sourcePosition, target, targetPosition, delay, spell.ProjectileStats, spell, null, isBounce));
        }
    }

    protected IEnumerator CreateSpellCasterEffects(GameCardSpell spell, float delay) {
        if (!String.IsNullOrEmpty(spell.SfxImmediate)) {
            sounds.PlaySpellSfx(spell.SfxImmediate, Char.IsFemale);
        }
        yield return new WaitForSeconds(delay);

        // The caster effects are skipped if the caster stopped playing or was stunned during the
        // delay. The immediate sound has already played by then.
        if (IsPlaying && !IsStunned) {
            CreateSpellEffects(spell.CasterEffects);

            if (!String.IsNullOrEmpty(spell.CastCameraShake)) {
                if (spell.CastCameraShake == "L") {
                    GameScene.Instance.camera.ShakeSpellLarge();
                }
                else if (spell.CastCameraShake == "S") {
                    GameScene.Instance.camera.ShakeSpellSmall();
                }
            }

            if (!String.IsNullOrEmpty(spell.SfxCast)) {
                sounds.PlaySpellSfx(spell.SfxCast, Char.IsFemale);
            }
        }
    }

    public void CreateSpellEffects(List<GameCardSpellParticle> effects) {
        GameUtils.CreateSpellEffects(effects, this);
    }

    #endregion

    #region ATTACKS

    public float GetMeleeAttackDistance() {
        float distance = ColliderRadius;
        distance += (Char.Weapon != null ? Char.Weapon.GetMeleeAttackDistance() : 1f);
        return distance;
    }

    public float GetRangedAttackDistance() {
        float distance = this.ColliderRadius;
        distance += (Char.Weapon != null ? Char.Weapon.GetRangedAttackDistance() : 1f);
        return distance;
    }

    public void AttackMelee() {
        AttackMelee(false);
    }

    public void AttackMelee(bool isRangedWeapon) {
        GameObject autoTarget = GetAutoTarget(false, false);
        if (autoTarget != null) {
            SetCurrentTarget(autoTarget);
            LookAt(autoTarget.transform);
        }

        attackId = Guid.NewGuid().ToString();
        
        canAction = false;
        
        float targetLength = animations.GetTargetLength(attackOption, false);
        float animLength = animations.GetBaseLength(attackOption, false);

        float ats = Char.GetAttackSpeedFactor();
        if (ats != 0) {
            targetLength = targetLength / ats;
        }

        // This becomes AttackSpeed on the animator. Example: a base clip of 1.2s, a target of 0.8s
        // and attack speed 2 give a target of 0.4s and a ratio of 3. If ats is 0 the target length
        // is left unscaled.
        float ratio = animLength / targetLength;

        animatorSetFloat("AttackSpeed", ratio);
        // From here on animLength is the real on-screen duration. The trail, the hit check and the
        // lock all time off it.
        animLength = targetLength;

        animatorSetInteger("AttackOption", attackOption);
        animatorSetTrigger("AttackTrigger");

        if (!isRangedWeapon) {
            sounds.PlayAttackSfx(attackOption);
        }

        if (WeaponTrail != null) {
            StartCoroutine(ShowTrailMelee(animLength, attackOption));
        }

        // Movement unlocks at 90% of the attack so the next action can begin slightly before the
        // clip ends.
        float lockTime = animLength * 0.9f;
        this.StartCoroutine(CalculateMeleeAttack(animLength, autoTarget, attackId));
        this.StartPausableCoroutine(LockMovementAndAttack(lockTime, true, attackId));
    }

    private void LookAt(Transform target) {
        var lookPos = this.transform.position - target.position;
        lookPos.y = 0;
        this.transform.rotation = Quaternion.LookRotation(-lookPos);
    }

    protected IEnumerator CalculateMeleeAttack(float animationLength, GameObject autoTarget, string lockAttackId) {
        // The hit is resolved 40% into the swing. It is dropped if a newer attack has replaced
        // attackId in the meantime.
        yield return new WaitForSeconds(animationLength * 0.4f);

        if (!IsStunned && !IsDead) {
            // A null id always resolves. Otherwise only the latest attack started on this
            // controller deals damage.
            if (lockAttackId == null || attackId == lockAttackId) {
                float splashFactor = 0;
                // splashFactor is filled by the weapon. Zero or less means no splash damage. Without
                // a weapon the cone is the base 40 degrees, with no splash.
                float attackAngle = (Char.Weapon != null ? Char.Weapon.GetMeleeAttackAngle(out splashFactor) : 40f);

                // Only targets within the weapon's cone and melee reach (collider radius plus
                // weapon distance) are hit.
                List<GameObject> targetsInFront = AIUtils.GetObjectsInSight(this.transform, XQConsts.CharParams.SightOffset, attackAngle, GetMeleeAttackDistance(), AttackTargetMask, XQConsts.CharParams.TargetOffset, AttackMeleeIgnoreMask);

                if (targetsInFront.Count > 0) {

                    //Let's try to find out the real "autoTarget" in the targets in front

                    //First check for exact object
                    GameObject mainTarget = null;
                    foreach (GameObject obj in targetsInFront) {
                        if (obj == autoTarget) {
                            mainTarget = obj;
                            break;
                        }
                    }

                    //Target cannot be found, let's find an object with CharBaseController attached
                    if (mainTarget == null) {
                        foreach (GameObject obj in targetsInFront) {
                            CharBaseController controller = obj.GetComponent<CharBaseController>();
                            if (controller != null) {
                                mainTarget = obj;
                                break;
                            }
                        }
                    }

                    //Let's try BreakableObject
                    if (mainTarget == null) {
                        foreach (GameObject obj in targetsInFront) {
                            BreakableObject controller = obj.GetComponentInParent<BreakableObject>();
                            if (controller != null) {
                                mainTarget = obj;
                                break;
                            }
                        }
                    }

                    if (mainTarget != null) {
                        CharBaseController controller = mainTarget.GetComponent<CharBaseController>();
                        if (controller != null) {
                            CombatHandlerResult result = GameScene.Instance.HandleMeleeAttack(this, controller);
                            if (result != null && splashFactor > 0f && result.IsDamaged && result.DamageForSplash > 0) {
                                // Splash damage is a fraction of the main hit. Example: 50 damage
                                // with a factor of 0.3 gives 15 to every other character in the
                                // cone. A result rounded to 0 deals no splash at all.
                                int splashDamagePlus = Convert.ToInt32(((float)result.DamageForSplash) * splashFactor);
                                if (splashDamagePlus > 0) {
                                    //Let's do a splash AoE damage
                                    foreach (GameObject obj in targetsInFront) {
                                        if (obj != mainTarget) {
                                            CharBaseController controller2 = obj.GetComponent<CharBaseController>();
                                            if (controller2 != null) {
                                                GameScene.Instance.HandleMeleeAttack(this, controller2, splashDamagePlus);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else {
                            BreakableObject breakable = mainTarget.GetComponentInParent<BreakableObject>();
                            if (breakable != null) {
                                GameScene.Instance.HandleBreakableAttacked(this, breakable);
                            }
                        }
                    }

                }
            }
        }
    }

    public void AttackRanged() {
        GameObject autoTarget = GetAutoTarget(true, false);
        Vector3 targetPosition;
        if (autoTarget != null) {

            // Breakables nearer than melee reach are struck in melee instead. This relies on
            // AIUtils.LastDistance having been set by the GetAutoTarget call just above.
            if (autoTarget.layer == XQContext.Layers.Breakable && AIUtils.LastDistance < GetMeleeAttackDistance()) {
                //Too close -> Change to melee attack
                AttackMelee(true);
                return;
            }

            SetCurrentTarget(autoTarget);
            LookAt(autoTarget.transform);
            targetPosition = AIUtils.GetObjectCenterPosition(autoTarget);
        }
        else {
            // With no target, the shot aims 20 units ahead and 1 unit above the character's feet.
            targetPosition = this.gameObject.transform.position + (this.gameObject.transform.forward * 20);
            targetPosition.y = this.gameObject.transform.position.y + 1;
        }

        attackId = Guid.NewGuid().ToString();

        canAction = false;

        float targetLength = animations.GetTargetLength(attackOption, true);
        float animLength = animations.GetBaseLength(attackOption, true);

        float ats = Char.GetAttackSpeedFactor();
        if (ats != 0) {
            targetLength = targetLength / ats;
        }

        float ratio = animLength / targetLength;

        animatorSetFloat("AttackSpeed", ratio);
        animLength = targetLength;

        animatorSetInteger("AttackOption", attackOption);
        animatorSetTrigger("AttackRangeTrigger");

        float lockTime = animLength * 0.9f;

        StartPausableCoroutine(LockMovementAndAttack(lockTime, true, attackId));

        // The projectile is released halfway through the attack animation.
        this.StartCoroutine(CreateProjectile(autoTarget, targetPosition, animLength * 0.5f, attackId));
    }

    private IEnumerator CreateProjectile(GameObject target, Vector3 targetPosition, float delay, string lockAttackId) {
        return CreateProjectile(Vector3.zero, target, targetPosition, delay, Char.Weapon.RangedStats.ProjectileStats, null, lockAttackId);
    }

    private IEnumerator CreateProjectile(Vector3 sourcePosition, GameObject target, Vector3 targetPosition, float delay, ProjectileStats projectileStats, GameCardSpell spell, string lockAttackId, bool isBounce = false) {
        yield return new WaitForSeconds(delay);

        // Stunned or dead casters spawn nothing when the delay ends. Weapon shots that have been
        // superseded by a newer attackId are discarded too.
        if (!IsStunned && !IsDead) {
            if (lockAttackId == null || attackId == lockAttackId) {
                if (spell == null) {
                    sounds.PlayAttackSfx(attackOption, true);
                }

                float damageFactor = 1f;
                int numArrows = 1;
                GameCardSpell rangerAbility = null;

                // Ranger abilities and multishot only apply to weapon arrows, and they are
                // consumed at the moment of firing. numArrows is clamped to at least 1 so one
                // arrow always flies.
                if (spell == null && projectileStats.IsArrow) {
                    rangerAbility = Char.GetAndUseRangerAbilities();
                    numArrows = Char.GetAndUseMultiShotArrows(ref damageFactor);
                    if (numArrows < 1) numArrows = 1;

                    Char.UpdateProjectileType(rangerAbility);
                }

                if (projectileStats.IsArea) {
                    // Area projectiles only come with a spell here, since this branch reads
                    // spell.MainEffect without a null check. Self-targeted areas first detonate
                    // any areas already attached to the caster.
                    if (spell.MainEffect.Target == XQConsts.SpellCardTarget.Self) {
                        AreaProjectileController[] controllers = this.gameObject.GetComponentsInChildren<AreaProjectileController>();
                        if (controllers != null && controllers.Length > 0) {
                            foreach (AreaProjectileController controller in controllers) {
                                controller.Explode(true);
                            }
                        }
                    }
                }

                GameObject projectileContainerPrefab = LevelPrefabs.GetProjectileContainerPrefab(projectileStats);
                Vector3 spawnPosition = sourcePosition;
                // Vector3.zero is used as the "no source given" sentinel, so a real source located
                // at the origin would be replaced by the computed spawn point.
                if (spawnPosition == Vector3.zero) {
                    spawnPosition = this.GetProjectileSpawnPosition(projectileStats, targetPosition);
                }

                if (spell != null && spell.MainEffect != null && spell.MainEffect.SpecialEffect == XQConsts.SpellSpecialEffects.Unstoppable) {
                    //Change height
                    targetPosition.y = spawnPosition.y;
                }

                Vector3 angle = new Vector3(0, 0, 0);

                // Every arrow from this volley shares one projectileId.
                var projectileId = Guid.NewGuid().ToString();

                for (int i = 0; i < numArrows; i++) {
                    ProjectileController projectile = UnityEngine.Object.Instantiate(projectileContainerPrefab, GameScene.Instance.transform).GetComponent<ProjectileController>();

                    Vector3 angledTarget = targetPosition;
                    // Extra arrows fan out in alternating directions around the vertical axis. The
                    // angle is cumulative: i=1 gives +10, i=2 gives -10 (the sum 10-20), and i=3
                    // gives +20 (the sum -10+30).
                    if (i > 0) {
                        float spreadAngle = (10 * i);
                        if (i % 2 == 0) {
                            angle.y += (spreadAngle * -1);
                        }
                        else {
                            angle.y += spreadAngle;
                        }

                        angledTarget = AIUtils.RotatePointAroundPivot(targetPosition, spawnPosition, angle);
                    }

                    projectile.transform.position = spawnPosition;

                    if (projectileStats.IsArea) {
                        projectile.transform.rotation = Quaternion.identity;
                    }
                    else {
                        projectile.transform.LookAt(angledTarget);
                    }

                    projectile.Initialize(this, target, projectileStats, spawnPosition, spell, projectileId, damageFactor, isBounce, rangerAbility);
                }
            }
        }

    }

    protected Vector3 GetProjectileSpawnPositionOnGround(ProjectileStats stats, Vector3 targetPosition) {
        Vector3 spawnPosition = targetPosition;

        RaycastHit hit;
        // The point is dropped onto the ground up to 20 units below it. If nothing is hit, the
        // original height is kept.
        if (Physics.Linecast(spawnPosition, spawnPosition + new Vector3(0, -20f, 0), out hit, XQContext.Layers.EnvironmentMask)) {
            spawnPosition.y = hit.point.y;
        }

        //Offset
        spawnPosition += stats.ProjectileSpawnOffset;

        return spawnPosition;
    }

    private IEnumerator ShowTrailMelee(float animationLength, int attackOption) {
        if (WeaponTrail != null) {
            // The trail starts a quarter of the way into the swing and lasts for the whole
            // animation length.
            float delay = animationLength * 0.25f;

            yield return new WaitForSeconds(delay);

            if (!IsStunned && !IsDead) {
                WeaponTrail.EmitSingle(animationLength, animations.GetTrailDirection(attackOption), animations.GetTrailOffset(attackOption));
            }
        }
    }

    protected IEnumerator CheckSequentialAttacks(string lastAttackId) {
        // If no new attack starts within 1 second, the combo sequence resets to the first option.
        yield return new WaitForSeconds(1f);
        if (attackId == lastAttackId) {
            attackOption = 0;
        }
    }

    #endregion

    /// <summary>
    /// hasLostHP is set even when the amount is zero. A lethal hit notifies the scene, and any
    /// other hit makes the character blink.
    /// </summary>
    public void RemoveHealthPoints(int amount, CharBaseController attacker, 
                                   bool isSpell) {

        hasLostHP = true;
        if (Char.RemoveHealthPoints(amount)) {
            GameScene.Instance.NotifyCharacterDeath(this, attacker, isSpell);
        }
        else {
            Blink();
        }
    }

    public void Blink() {
        if (blinker != null) {
            blinker.Blink();
        }
    }

    public void InitAnimators() {
        animators = new List<Animator>();

        if (this.gameObject == null) {
            return;
        }

        Animator[] animsFound = this.GetComponentsInChildren<Animator>();

        //Find animators
        foreach (Animator anim in animsFound) {
            anim.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
            // Animators on weapon-trail objects are excluded so that they never receive character
            // parameters.
            if (anim.gameObject.GetComponent<WeaponTrail>() == null) {
                animators.Add(anim);
            }
        }
        // The first animator that is found becomes the main one, and only it receives root-motion
        // changes.
        mainAnimator = (animators.Count > 0 ? animators[0] : null);

        //Init other animators
        if (mainAnimator != null) {
            CheckEventHandlers(mainAnimator);
            // Every collected animator gets the main animator's controller so that one parameter
            // set drives them all. Rebind is needed after swapping the controller.
            foreach (Animator anim in animators) {
                anim.runtimeAnimatorController = mainAnimator.runtimeAnimatorController;
                CheckEventHandlers(anim);
                anim.Rebind();
            }
        }

        animatorApplyRootMotion(false);
    }

    private void CheckEventHandlers(Animator anim) {
        if (anim.gameObject.GetComponent<SpellAnimationEventHandler>() == null) {
            anim.gameObject.AddComponent<SpellAnimationEventHandler>();
        }
    }

    #region METHODS TO REPLACE animatorController.methodName

    public void animatorSetBool(string name, bool value) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.SetBool(name, value);
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    public void animatorSetSpeed(float value) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.speed = value;
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    public void animatorSetFloat(string name, float value) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.SetFloat(name, value);
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    public void animatorSetInteger(string name, int value) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.SetInteger(name, value);
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    public void animatorSetTrigger(string trigger) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.SetTrigger(trigger);
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    protected void animatorPlay(string animation) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.Play(animation);
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    protected void animatorSetEnabled(bool value) {
        try {
            CheckAnimators();
            foreach (Animator anim in animators) {
                anim.enabled = value;
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Animtator error: " + ex);
        }
    }

    /// <summary>
    /// A destroyed or disabled animator causes the full list to be rebuilt. While the character is
    /// frozen, animators are slowed through speed, not disabled, so this does not rebuild on each
    /// call.
    /// </summary>
    protected void CheckAnimators() {
        try {
            foreach (Animator anim in animators) {
                if (anim == null || !anim.enabled) {
                    InitAnimators();
                    break;
                }
            }
        }
        catch (Exception ex) {
            LogHelper.LogDebug("Error checking animators: " + ex);
        }
    }

    public void animatorApplyRootMotion(bool value) {
        try {
            if (mainAnimator != null) {
                mainAnimator.applyRootMotion = value;
            }
        }
        catch {}
    }

    #endregion

    #region EFFECTS

    public void CreateHealEffect(int amount, bool playParticles) {
        GameUIHelper.CreateTextEffect(GameUIHelper.HudEffectTextTypes.Heal, this, amount);

        if (playParticles) {
            CreateEffect("EffectHeal");
        }
    }

    public void CreateManaEffect(int amount, bool playParticles) {
        GameUIHelper.CreateTextEffect(GameUIHelper.HudEffectTextTypes.RestoreMagic, this, amount);

        if (playParticles) {
            CreateEffect("EffectMana");
        }
    }

    public void CreateEffect(string effectName) {
        GameObject effectPrefab = LevelPrefabs.GetEffectPrefab(effectName);
        if (effectPrefab != null) {
            GameObject effect = UnityEngine.Object.Instantiate(effectPrefab, this.gameObject.transform);
            effect.transform.localPosition = Vector3.zero;
        }
    }

    #endregion

    /// <summary>
    /// Two controllers are equal when they share a CharId. Both must have Char set.
    /// </summary>
    public override bool Equals(object other) {
        if (other != null && other is CharBaseController) {
            return (this.Char.CharId == (((CharBaseController)other).Char.CharId));
        }

        return false;
    }

    public virtual void CheckStunned() {
        bool stunned = Char.IsStunned();
        bool frozen = Char.IsFrozen();
        // Animator state only changes when the combined stunned-or-frozen flag flips. Stun plays
        // the special-state animation, while frozen alone pauses the animators at speed 0.
        if ((stunned || frozen) != IsStunned) {
            IsStunned = (stunned || frozen);
            
            // Speed is reset first so that leaving a frozen state resumes the animation.
            animatorSetSpeed(1);
            animatorSetBool("Stunned", stunned);
            animatorSetBool("HasSpecialState", stunned);

            if (stunned) {
                animatorSetTrigger("SpecialStateTrigger");
            }
            else if (frozen) {
                animatorSetSpeed(0);
            }
        }
    }

    private void UpdateCharacterRegen() {
        if (IsPlaying) {
            //HP
            if (hpRegenPerSecond > 0) {
                hpRegenBuffer += Time.deltaTime * hpRegenPerSecond;
                // The buffer must pass 1 before any HP is granted, so slow regeneration still adds
                // up across frames. At exactly 1.0 nothing is granted until the next frame pushes
                // it over.
                if (hpRegenBuffer > 1) {
                    Char.IncreaseCurrentHealthPoints((int)hpRegenBuffer);
                    // Keep only the fractional remainder so partial points carry into later
                    // frames. Example: a buffer of 2.7 grants 2 HP and leaves 0.7.
                    hpRegenBuffer = hpRegenBuffer % 1;
                }
            }

            //MP
            if (mpRegenPerSecond > 0) {
                mpRegenBuffer += Time.deltaTime * mpRegenPerSecond;
                // Same accumulator rule as HP: whole points are granted and the fraction is
                // carried over.
                if (mpRegenBuffer > 1) {
                    Char.IncreaseCurrentMagicPoints((int)mpRegenBuffer);
                    mpRegenBuffer = mpRegenBuffer % 1;
                }
            }
        }
    }

    protected void InitCharacterStats() {
        hpRegenBuffer = 0;
        mpRegenBuffer = 0;

        hpRegenPerSecond = Char.GetRegenHpPerSecond();
        mpRegenPerSecond = Char.GetRegenMpPerSecond();

        // In scenes where actions are disabled, regeneration runs 20 times faster.
        if (GameScene.Instance != null && GameScene.Instance.IsActionsDisabledInScene) {
            hpRegenPerSecond *= 20;
            mpRegenPerSecond *= 20;
        }
    }

    public void UpdateRegenValues() {
        InitCharacterStats();
    }

    /// <summary>
    /// Returns 0 when there is no character, no weapon, or no positive average attack time.
    /// </summary>
    public float GetDamagePerSecond(bool excludeActiveSpells = false) {
        float result = 0;

        if (Char != null && Char.Weapon != null) {
            float damage = Char.GetCurrentAvgDamage(excludeActiveSpells);
            float time = GetAvgAnimationLength();
            if (time > 0) {
                result = damage / time;
            }
        }

        return result;
    }

    /// <summary>
    /// Averages the effective time per attack over all attack options, using the same 90% lock
    /// factor that the attacks use. Enemies cannot attack faster than their cooldown. The caller
    /// must make sure a weapon is present.
    /// </summary>
    public float GetAvgAnimationLength() {
        bool isRanged = Char.Weapon.IsRanged;
        int maxIndex = this.MaxAttackOptions;
        if (maxIndex > 0) {
            float totalTime = 0f;
            for (int i = 0; i < maxIndex; ++i) {
                //Let's try to calculate ratios properly without HIGH CPU consumption
                float animLength = this.animations.GetTargetLength(i, isRanged);
                float ats = Char.GetAttackSpeedFactor();
                if (ats != 0f) {
                    animLength = animLength / ats;
                }
                float sum = animLength;
                if (isRanged) {
                    sum = sum * 0.9f;
                }
                else {
                    sum = sum * 0.9f;
                }
                if (this is EnemyController) {
                    float cd = ((EnemyController)this).Enemy.GetAttackCooldown();
                    sum = Math.Max(sum, cd);
                }

                totalTime += sum;
            }
            return totalTime / (float)maxIndex;
        }

        return 0f;
    }
}
