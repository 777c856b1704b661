namespace Zenvodor.XQuestARPG1.Domain.Cards
{
    /// <summary>
    /// A particle effect a spell plays: the prefab name under "Particles/Spells/" and how long it
    /// lives (0: the effect ends by itself).
    /// </summary>
    public class GameCardSpellParticle
    {
        public string ParticleName;
        public float LifeTime;

        public GameCardSpellParticle(string particleName, float lifeTime)
        {
            ParticleName = particleName;
            LifeTime = lifeTime;
        }
    }
}
