/*
 * Drives the hero automatically in auto mode by steering a NavMeshAgent instead of player input.
 * Initialize swaps any NavMeshObstacle for an agent sized from the CharacterController. Update
 * then feeds the agent's velocity to the animator and runs a timed spell check. CheckForEnemies
 * picks a target, and it either walks the agent toward the target or stops the agent and attacks
 * once the target is in sight. StopAgent, SetAgentPaused, ResumeAgent and FrontRoll share the
 * agent's isStopped and update flags, together with isRolling and canAction, which gate movement,
 * attacks and spells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Assets.Scripts.Controllers;
using Assets.Scripts.Engine.Input;
using Assets.Scripts.Game.Controllers;
using Assets.Scripts.Items;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers;
using Zenvodor.XQuestARPG1.Controls;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Game.Scenes;
using Zenvodor.XQuestARPG1.Items;
using Zenvodor.XQuestARPG1.Utilities;
using com.ootii.Actors;
namespace Zenvodor.XQuestARPG1.Game.Controllers.Player
{
    public class AutoModeHeroController : HeroController
    {
        #region Public Fields

        public NavMeshAgent agent;

        /// <summary>
        /// Seconds gathered since the last spell check; CheckSpells adds Time.deltaTime until it
        /// reaches checkSpellInterval and then resets it to zero.
        /// </summary>
        protected float checkSpellTime = 0;

        protected float checkSpellInterval = 2.5f; // Every N seconds check whether a spell could be cast

        protected float checkRollInterval = 5f;

        /// <summary>
        /// Last target picked by CheckForEnemies; it is passed back to the target search and chased
        /// when no new target is found.
        /// </summary>
        GameObject currentTarget = null;

        protected float lastRollTime = 0f;

        #endregion Public Fields

        protected override void Initialize()
        {
            // The guard makes repeat calls do nothing once isInitialized is set.
            if (!isInitialized)
            {
                inputEngine = new InputEngine();
                cc = GetComponent<CharacterController>();
                targetController = gameObject.AddComponent<TargetController>();                                
                mountPoints = gameObject.GetComponent<MountPoints>(); 
                if (mountPoints == null)
                {
                    mountPoints = gameObject.GetComponentInChildren<MountPoints>();
                }
                Visual = gameObject.FindByName("Model");
                // The obstacle is disabled first because Destroy only takes effect at the end of
                // the frame, so only the agent added below acts on the NavMesh.
                var obstacle = gameObject.GetComponent<NavMeshObstacle>();
                if (obstacle != null)
                {
                    obstacle.enabled = false;
                    UnityEngine.Object.Destroy(obstacle);
                }
                agent = gameObject.AddComponent<NavMeshAgent>();
                // The agent's radius and height are copied from the CharacterController so that
                // paths fit the same capsule the hero collides with.
                agent.radius = cc.radius;
                agent.height = cc.height;
                agent.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
                // runSpeed and the agent values are set before base.Initialize runs.
                runSpeed = 6.5f;
                agent.speed = runSpeed;
                agent.acceleration = 12f;
                base.Initialize();
            }
        }

        #region Unity virtual methods

        protected override void Update()
        {
            if (isInitialized)
            {
                RunBaseUpdate();
                inputEngine.Update();

                if (this.animators != null && this.animators.Count > 0)
                {
                    if (canAction)
                    {
                        // Animation speed follows the agent's actual velocity, so a stopped or
                        // paused agent gives MoveSpeed 0 and Moving false.
                        animatorSetFloat("MoveSpeed", agent.velocity.magnitude);
                        animatorSetBool("Moving", agent.velocity.magnitude > 0);
                    }
                    // A cast from the input engine forces canAction and isGrounded to true so that
                    // Cast is not blocked by the hero's current state.
                    if (inputEngine.InputCast)
                    {
                        canAction = true;
                        isGrounded = true;
                        Cast(inputEngine.CastOption);
                    }
                }
                // Spells are checked every frame, even when there are no animators; the timer
                // inside CheckSpells limits real checks to one every 2.5 seconds.
                CheckSpells();
            }
        }


        protected override void FixedUpdate()
        {
            CheckForGrounded();
        }

        protected override void LateUpdate()
        {

        }

#endregion Unity virtual methods

        /// <summary>
        /// Returns false while rolling or when the destination is refused. A path that is still
        /// being computed can also leave hasPath false for now, so false does not always mean the
        /// target is unreachable.
        /// </summary>
        public bool MoveToTarget(GameObject target)
        {
            if (!isRolling && agent.SetDestination(target.transform.position))
            {
                return agent.hasPath;
            }
            return false;
        }


#region Private methods

        /// <summary>
        /// At most one spell is cast per check: the loop returns right after the first cast, so
        /// spells earlier in Hero.Spells are tried first.
        /// </summary>
        private bool CheckSpells()
        {
            if (checkSpellTime < checkSpellInterval) { checkSpellTime += Time.deltaTime; }

            // Example: at 60 fps checkSpellTime reaches 2.5 after about 150 frames, and only then
            // does the loop run and the timer reset.
            if (canAction && Hero.Spells != null && Hero.Spells.Count > 0 && checkSpellTime >= checkSpellInterval)
            {
                checkSpellTime = 0f;
                for (int i = 0; i < Hero.Spells.Count; i++)
                {
                    GameCardSpell skillItem = Hero.Spells[i];
                    if (!skillItem.IsPassive)
                    {
                        if (skillItem.IsToggle)
                        {
                            // A toggle spell is switched off when its auto percentage is 0.
                            // Otherwise magic sets it: 10% or less turns it off and 30% or more
                            // turns it on. Between those values, for example 20%, it keeps its
                            // current state, so it does not flicker around one threshold.
                            int pct = XQContext.GetAutoSpellPct(skillItem.SpellType);
                            if (pct == 0)
                            {
                                skillItem.IsToggleActive = false;
                            }
                            else if (Hero.GetCurrentMagicPct() <= 10)
                            {
                                skillItem.IsToggleActive = false;
                            }
                            else if (Hero.GetCurrentMagicPct() >= 30)
                            {
                                skillItem.IsToggleActive = true;
                            }
                        }
                        else if (Hero.MPCurrent >= skillItem.MagicCost && skillItem.CurrentCooldown == 0)
                        {
                            int pct = XQContext.GetAutoSpellPct(skillItem.SpellType);
                            // rnd runs from 1 to 100, so pct 100 always casts and pct 1 casts
                            // once in 100.
                            int rnd = XQGameContext.Rnd.Next(1, 101);

                            if (rnd <= pct)
                            {
                                if (this.CheckSpellConditions(skillItem))
                                {
                                    // The spell is passed with its one-based position in
                                    // Hero.Spells.
                                    CastSpell(skillItem, i + 1);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when a spell is worth casting. Enemy and ally spells need a target within
        /// AIDistance, while other spells target the hero and pass without one. Each effect type
        /// then adds its own rule.
        /// </summary>
        private bool CheckSpellConditions(GameCardSpell spell)
        {
            CharBaseController target = null;
            bool continueCheck = false;
            if (spell.AITarget == GameCardSpell.SpellTargets.Enemy)
            {
                target = this.GetTargetForSpellInRange(true, spell.AIDistance);
                continueCheck = (target != null);
            }
            else if (spell.AITarget == GameCardSpell.SpellTargets.Ally)
            {
                target = this.GetTargetForSpellInRange(false, spell.AIDistance);
                continueCheck = (target != null);
            }
            else //On hero
            {
                continueCheck = true;
            }
            if (continueCheck)
            {
                if (spell.MainEffect.EffectType == GameCardSpell.EffectTypes.Summon || spell.MainEffect.EffectType == GameCardSpell.EffectTypes.SummonAllyTimed)
                {
                    return !GameScene.Instance.HasSummons(this.Char.CharId); // Only cast summon if the hero does not have any summons already
                }
                else if (spell.MainEffect.EffectType == GameCardSpell.EffectTypes.RestoreHP)
                {
                    // Example: a target at 70% health gets the spell and one at 71% does not.
                    return !(target == null || target.Char.GetCurrentHealthPct() > 70); //Only cast health restoring spell if the target is wounded
                }
                // Only the first over-time effect of the spell is compared against the effects
                // already on the target.
                var overtimeEffect = spell.Effects.Where(x => x.Length == GameCardSpell.SpellLengths.OverTime).FirstOrDefault();
                if (overtimeEffect != null && target != null) // Do not recast the same spell on the enemy
                {
                    if (target.Char.HasSpellEffectByType(overtimeEffect.EffectType))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        protected CharBaseController GetTargetForSpellInRange(bool isEnemy, float distance)
        {
            // The search is offset 1.5 units up from the hero's position and uses the enemy or
            // ally spell mask according to isEnemy; the first entry of the returned list is taken
            // as the target.
            var targets = AIUtils.GetCharactersInRange(this.transform, new Vector3(0, 1.5f, 0), distance, isEnemy ? XQContext.Layers.HeroSpellEnemyTargetMask : XQContext.Layers.HeroSpellAllyTargetMask, false);
            if (targets != null && targets.Count > 0)
            {
                var target = targets[0];
                return (target != null) ? target : null;
            }
            return null;
        }

        #endregion Private methods

        /// <summary>
        /// Checks for enemies and attacks them if any
        /// </summary>
        public bool CheckForEnemies()
        {
            if (isRolling)
            {
                return false;
            }
            if (Hero.Weapon != null)
            {
                var radius = 18f;

                var newGO = AIUtils.GetClosestAttackTarget(this.transform, XQConsts.CharParams.SightOffset, 360, radius, XQContext.Layers.HeroAttackTargetMask, XQConsts.CharParams.TargetOffset, XQContext.Layers.HeroAttackIgnoreMask, true, currentTarget, Hero.Weapon.IsRanged);
                if (newGO != null)
                {
                    // currentTarget is stored before the dead check, so a dead pick becomes the
                    // fallback target; the fallback branch below then rejects it because its
                    // status is Dead.
                    currentTarget = newGO;
                    var targetCC = newGO.GetComponent<CharBaseController>();
                    if (targetCC != null && targetCC.Char.Status != XQConsts.CharStatuses.Dead)
                    {
                        SetCurrentTarget(newGO);
                        // The hero is turned to face the target before the sight checks, which
                        // measure from the hero's transform.
                        transform.LookAt(newGO.transform);
                        if (canAction)
                        {
                            if (!CheckRoll())
                            {
                                float attackAngle = 0;
                                if (Weapon1.Equipment.IsRanged)
                                {
                                    var heroRanged = false;
                                    float seeDistance = heroRanged ? 12f : this.GetRangedAttackDistance();
                                    // The sight distance is cut to 80% of the attack range, so the
                                    // agent keeps closing in until the target is well inside
                                    // reach. Example: a range of 10 gives 8.
                                    seeDistance *= 0.8f;
                                    var objectsInSight = AIUtils.GetObjectsInSight(this.transform, XQConsts.CharParams.SightOffset, 300, seeDistance, this.AttackTargetMask, XQConsts.CharParams.TargetOffset, XQContext.Layers.HeroAttackIgnoreMask, false, false);
                                    if (objectsInSight.Count > 0 && objectsInSight.Contains(newGO))
                                    {
                                        // The agent is stopped before the attack so that it does
                                        // not keep moving the hero during the attack.
                                        this.StopAgent();
                                        AttackRanged();
                                    }
                                    else
                                    {
                                        agent.SetDestination(newGO.transform.position);
                                    }
                                }
                                else
                                {
                                    // The melee cone angle comes from the equipped weapon and,
                                    // like the ranged case, the reach is 80% of the melee
                                    // distance.
                                    float angle = Char.Weapon.GetMeleeAttackAngle(out attackAngle);
                                    var objectsInSight = AIUtils.GetObjectsInSight(this.transform, XQConsts.CharParams.SightOffset, angle, GetMeleeAttackDistance() * 0.8f, this.AttackTargetMask, XQConsts.CharParams.TargetOffset, this.AttackMeleeIgnoreMask, true, false);
                                    if (objectsInSight.Count > 0 && objectsInSight.Contains(newGO))
                                    {
                                        this.StopAgent();
                                        AttackMelee();
                                    }
                                    else
                                    {
                                        agent.SetDestination(newGO.transform.position);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // While canAction is false the agent stops driving the transform, but
                            // the target is still counted as found.
                            SetAgentPaused(true);
                        }
                        return true;
                    }
                    else
                    {
                        newGO = null;
                    }
                }
                else if (this.currentTarget != null)
                {
                    var targetCC = this.currentTarget.GetComponent<CharBaseController>();
                    if (targetCC != null && targetCC.Char.Status != XQConsts.CharStatuses.Dead)
                    {
                        if (canAction)
                        {
                            agent.SetDestination(currentTarget.transform.position);
                        }
                        else
                        {
                            SetAgentPaused(true);
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckRoll()
        {
            return false;
        }

        /// <summary>
        /// Turns the hero away at random and lets the root-motion roll animation move it while the
        /// agent is paused. Next(1, 4) gives 1 to 3: 1 turns 180°, 2 turns 90° and 3 turns -90°.
        /// isRolling makes MoveToTarget and CheckForEnemies return false until the wait ends.
        /// </summary>
        public override IEnumerator FrontRoll()
        {
            animatorApplyRootMotion(true);
            animatorSetTrigger("RollTrigger");
            isRolling = true;
            this.canAction = false;
            SetAgentPaused(true);
            int roll = XQGameContext.Rnd.Next(1, 4);
            if (roll == 1)
            {
                transform.Rotate(0f, 180f, 0f);
            }
            else if (roll == 2)
            {
                transform.Rotate(0f, 90f, 0f);
            }
            else
            {
                transform.Rotate(0f, -90f, 0f);
            }
            float animationLength = animations.GetBaseLength("Roll-Forward");
            // When the clip length is missing (0), the roll waits 1 second so that the flags are
            // still restored.
            if (animationLength == 0)
            {
                animationLength = 1;
            };
            yield return new WaitForSeconds(animationLength);
            isRolling = false;
            this.canAction = true;
            SetAgentPaused(false);
            animatorApplyRootMotion(false);
        }


        /// <summary>
        /// This only acts when the agent is not stopped, so after StopAgent a call here changes
        /// nothing and ResumeAgent is needed to restore the update flags.
        /// </summary>
        public virtual void SetAgentPaused(bool paused)
        {
            if (!agent.isStopped)
            {
                bool apply = !paused;
                if (agent.updatePosition != apply)
                {
                    agent.updatePosition = apply;
                }
                if (agent.updateRotation != apply)
                {
                    agent.updateRotation = apply;
                }
            }
        }

        /// <summary>
        /// Clears the path and hands the transform back to code such as LookAt; the checks make
        /// repeat calls or calls on a disabled agent do nothing.
        /// </summary>
        public virtual void StopAgent()
        {
            if (agent != null && agent.enabled && !agent.isStopped)
            {
                agent.ResetPath();
                agent.isStopped = true;
                agent.updatePosition = false;
                agent.updateRotation = false;
            }
        }

        public virtual void ResumeAgent()
        {
            if (agent != null && agent.enabled && agent.isStopped)
            {
                // Turning the agent off and on again restarts it from where the transform now is,
                // which may have changed while updatePosition was off.
                agent.enabled = false;
                agent.enabled = true;
                agent.isStopped = false;
                agent.updatePosition = true;
                agent.updateRotation = true;
                agent.ResetPath();
            }
        }

        public override void Revive()
        {
            // Revive re-creates the animator state and restarts the agent that StopAgent may have
            // halted, and only then gives action back.
            InitAnimators();
            ResumeAgent();
            canAction = true;
        }
    }
}
