using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Actions;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Game.Controllers.Player;

namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    /// <summary>
    /// A companion on the hero's side, driven by the enemy AI turned around: it follows the hero,
    /// fights the foes it sees near the hero and is never left far behind (it catches up by
    /// appearing beside the hero). A hired or quest ally that falls gets up again beside the hero
    /// when its death timer runs out, at half health; a summoned one is gone for good.
    /// </summary>
    public class AllyController : EnemyController
    {
        private const float LEASH_DISTANCE = 12f;
        private const float CATCH_UP_DISTANCE = 25f;

        private HeroController hero;
        private AIFollow follow;

        public static AllyController Generate(GameObject go, Ally ally, Type controllerType)
        {
            return (AllyController)EnemyController.Generate(go, ally, controllerType != null ? controllerType : typeof(AllyController));
        }

        public Ally Ally
        {
            get { return Char as Ally; }
        }

        public override string CacheKey
        {
            get { return "Ally_" + Ally.AllyType; }
        }

        private bool IsSummon
        {
            get { return !string.IsNullOrEmpty(Char.EvokerCharId); }
        }

        public override LayerMask AttackTargetMask
        {
            get { return XQContext.Layers.AllyAttackTargetMask; }
        }

        public override LayerMask AttackMeleeIgnoreMask
        {
            get { return XQContext.Layers.AllyAttackIgnoreMask; }
        }

        public override LayerMask SpellEnemyTargetMask
        {
            get { return XQContext.Layers.AllySpellEnemyTargetMask; }
        }

        public override LayerMask SpellEnemyIgnoreTargetMask
        {
            get { return XQContext.Layers.AllySpellEnemyIgnoreMask; }
        }

        public override LayerMask SpellAllyTargetMask
        {
            get { return XQContext.Layers.AllySpellAllyTargetMask; }
        }

        public override LayerMask SpellAllyIgnoreTargetMask
        {
            get { return XQContext.Layers.AllySpellAllyIgnoreMask; }
        }

        protected override LayerMask VisibilityIgnoreMask
        {
            get { return XQContext.Layers.AllyVisibilyIgnoreMask; }
        }

        /// <summary>
        /// From now on the ally stays with this hero.
        /// </summary>
        public void Activate(HeroController hero)
        {
            this.hero = hero;
            follow = null;
            gameObject.SetActive(true);
        }

        protected override void UpdateAI()
        {
            if (hero != null)
            {
                float heroDistance = Vector3.Distance(hero.transform.position, transform.position);
                if (heroDistance > CATCH_UP_DISTANCE)
                {
                    PlaceNearHero();
                }
                if (heroDistance > LEASH_DISTANCE)
                {
                    target = null;
                }
            }
            base.UpdateAI();
        }

        /// <summary>
        /// No foe around: keep up with the hero.
        /// </summary>
        protected override void UpdateWithoutTarget()
        {
            if (hero == null || !hero.IsPlaying)
            {
                base.UpdateWithoutTarget();
                return;
            }
            if (state != AIStates.Idle || follow == null)
            {
                state = AIStates.Idle;
                ResumeMoving();
                follow = new AIFollow();
                follow.Init(this, aiStats, hero);
            }
            follow.Update();
        }

        public override void UpdateSpeedFactor()
        {
            base.UpdateSpeedFactor();
            if (follow != null && state == AIStates.Idle)
            {
                follow.UpdateSpeedFactor();
            }
        }

        protected override void OnDeath()
        {
            if (IsSummon)
            {
                base.OnDeath();
                return;
            }
            follow = null;
            StopForDeath();
        }

        protected override void UpdateDead()
        {
            if (IsSummon || Char.Status != XQConsts.CharStatuses.Dead)
            {
                return;
            }
            Char.DeathTimer -= Time.deltaTime;
            if (Char.DeathTimer <= 0f)
            {
                Char.DeathTimer = 0f;
                Char.InitForNewGame();
                Char.RemoveHalfHP();
                RestoreAfterDeath();
                PlaceNearHero();
            }
        }

        /// <summary>
        /// A step behind the hero, facing the same way (also where the ally enters a level).
        /// </summary>
        public void PlaceNearHero()
        {
            if (hero == null)
            {
                return;
            }
            Vector3 position = hero.transform.position - hero.transform.forward * 1.5f + hero.transform.right;
            if (agent != null && agent.enabled)
            {
                agent.Warp(position);
            }
            else
            {
                transform.position = position;
            }
            transform.rotation = hero.transform.rotation;
            follow = null;
        }
    }
}
