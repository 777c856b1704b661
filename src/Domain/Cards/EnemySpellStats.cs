using Zenvodor.XQuestARPG1.Common;

namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// The table values of an enemy's or ally's spell, in the order EnemyStatsHelper passes them.
    /// Enemies have no mana pool: their spells are held back by the cooldown and the AI's cast
    /// chance. Allies have no cooldown and no chance roll (0): their mana holds them back.
    /// </summary>
    public class EnemySpellStats
    {
        public XQConsts.SpellCardTypes SpellType;
        public int Level;
        public string CasterAnimation;
        // Wanted length of the cast animation in seconds (0: the clip's own length).
        public float CasterAnimationTargetLength;
        // Point of the cast animation where the effects start, as a fraction of its length.
        public float CasterEffectsDelayFactor;
        // Particle played at the caster.
        public string CasterEffect;
        // Area effect left where the spell lands ("" for none).
        public string AreaEffect;
        public float AreaLifetime;
        public float CasterExtraLockTime;
        // Particle played on each character hit.
        public string HitEffect;
        public string SfxCast;
        public float CooldownTime;
        public int MagicCost;
        // Chance in percent that the AI casts when the spell is ready (0: always).
        public int AIChancePct;
        // The hit's damage as a factor of the weapon damage (0: no damage).
        public float DamageFactor;

        public EnemySpellStats(XQConsts.SpellCardTypes spellType, int level, string casterAnimation,
            float casterAnimationTargetLength, float casterEffectsDelayFactor, string casterEffect, string areaEffect,
            float areaLifetime, float casterExtraLockTime, string hitEffect, string sfxCast, float cooldownTime,
            int magicCost, int aiChancePct, float damageFactor)
        {
            SpellType = spellType;
            Level = level;
            CasterAnimation = casterAnimation;
            CasterAnimationTargetLength = casterAnimationTargetLength;
            CasterEffectsDelayFactor = casterEffectsDelayFactor;
            CasterEffect = casterEffect;
            AreaEffect = areaEffect;
            AreaLifetime = areaLifetime;
            CasterExtraLockTime = casterExtraLockTime;
            HitEffect = hitEffect;
            SfxCast = sfxCast;
            CooldownTime = cooldownTime;
            MagicCost = magicCost;
            AIChancePct = aiChancePct;
            DamageFactor = damageFactor;
        }
    }
}
