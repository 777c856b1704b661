using System.Collections.Generic;
using UnityEngine;
using Zenvodor.XQuestARPG1.Domain.Cards;

namespace Zenvodor.XQuestARPG1.Engine
{
    public static class GameUtils
    {
        /// <summary>
        /// Spell particles play on the caster and move with it; one with a life time is removed
        /// when it runs out, the others end by themselves.
        /// </summary>
        public static void CreateSpellEffects(List<GameCardSpellParticle> effects, CharBaseController caster)
        {
            if (effects != null && caster != null)
            {
                foreach (GameCardSpellParticle particle in effects)
                {
                    GameObject prefab = LevelPrefabs.GetSpellParticlePrefab(particle);
                    if (prefab != null)
                    {
                        GameObject effect = Object.Instantiate(prefab, caster.transform);
                        effect.transform.localPosition = Vector3.zero;
                        if (particle.LifeTime > 0f)
                        {
                            Object.Destroy(effect, particle.LifeTime);
                        }
                    }
                }
            }
        }
    }
}
