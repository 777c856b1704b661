using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Cards;
using Zenvodor.XQuestARPG1.Game.Scenes;

namespace Zenvodor.XQuestARPG1.Controllers
{
    /// <summary>
    /// An area spell (rain, storm, ring of fire): it stays where it was cast for its lifetime and
    /// strikes each foe that is or comes inside Radius once. An area cast on the caster itself
    /// moves with the caster. Explode ends it at once; with hitTargets it strikes everyone inside
    /// again as it goes.
    /// </summary>
    public class AreaProjectileController : ProjectileController
    {
        public float Radius = 3f;

        private readonly HashSet<CharBaseController> struck = new HashSet<CharBaseController>();

        public override void Initialize(CharBaseController owner, GameObject target, ProjectileStats stats, Vector3 spawnPosition, GameCardSpell spell, string projectileId, float damageFactor, bool isBounce, GameCardSpell rangerAbility)
        {
            base.Initialize(owner, target, stats, spawnPosition, spell, projectileId, damageFactor, isBounce, rangerAbility);
            if (spell != null && spell.MainEffect != null && spell.MainEffect.Target == XQConsts.SpellCardTarget.Self)
            {
                transform.SetParent(owner.transform, true);
            }
        }

        protected override void Update()
        {
            if (isDone || owner == null)
            {
                return;
            }
            lifeTime += Time.deltaTime;
            Strike(false);
            if (lifeTime >= stats.ProjectileLifetime)
            {
                Explode(false);
            }
        }

        public void Explode(bool hitTargets)
        {
            if (isDone)
            {
                return;
            }
            if (hitTargets && owner != null)
            {
                Strike(true);
            }
            Finish();
        }

        private void Strike(bool again)
        {
            foreach (CharBaseController character in GetCharactersInArea(Radius))
            {
                if (again || !struck.Contains(character))
                {
                    struck.Add(character);
                    GameScene.Instance.HandleProjectileAttack(owner, character, spell, damageFactor, rangerAbility);
                }
            }
        }
    }
}
