/*
 * Declares the controller type for each enemy kind, all derived from EnemyController. For every
 * spawn point, EnemyRegionSpawner picks a controller with
 * EnemyStatsHelper.GetEnemyController(EnemyType) and passes it, together with the Enemy data and a
 * new GameObject, to EnemyController.Generate. Only PoisonTrapController overrides anything: it
 * reports IsStaticTrap as true. Every other class inherits the base behaviour unchanged, so
 * changes to enemy AI belong in EnemyController, not here.
 */
namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    // One controller class per enemy kind (EnemyStatsHelper.GetEnemyController). The kinds
    // differ in their stat tables, models and clips, not in the AI, so the classes add nothing
    // to EnemyController except where noted.

    /// <summary>
    /// A poison trap lies hidden in the ground: it never moves nor turns, and strikes what steps
    /// on it.
    /// </summary>
    public class PoisonTrapController : EnemyController
    {
        /// <summary>
        /// The override returns a constant and has no backing field, so every poison trap reports
        /// true for its whole life and nothing can switch it off at run time. All other kinds keep
        /// whatever EnemyController returns.
        /// </summary>
        public override bool IsStaticTrap
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The empty subclasses add no members, so each one differs from EnemyController only in its
    /// type. That type is what the spawner passes on to EnemyController.Generate.
    /// </summary>
    public class SpiderController : EnemyController { }
    public class GoblinController : EnemyController { }
    public class TrollGiantController : EnemyController { }
    public class ZombieController : EnemyController { }
    public class ZombieLeaderController : EnemyController { }
    public class Spider1GiantController : EnemyController { }
    public class Spider2ArachnidController : EnemyController { }
    public class Spider3MutantController : EnemyController { }
    public class Spider4AlienController : EnemyController { }
    public class OrcController : EnemyController { }
    public class OgreController : EnemyController { }
    public class FatOgreController : EnemyController { }
    public class HellrotController : EnemyController { }
    public class DemonDarkController : EnemyController { }
    public class SkeletonController : EnemyController { }
    public class WraithController : EnemyController { }
    public class GhoulController : EnemyController { }
    public class RatkinController : EnemyController { }
    public class RatkinLeaderController : EnemyController { }
    public class PoisonClawController : EnemyController { }
    public class PangolinController : EnemyController { }
    public class InsectController : EnemyController { }
    public class ParaziteSliderController : EnemyController { }
    public class ParaziteSpiderController : EnemyController { }
    public class ParaziteSoldierController : EnemyController { }
    public class ParaziteSlugController : EnemyController { }
    public class ParaziteFatController : EnemyController { }
    public class ParaziteHunterController : EnemyController { }
    public class ParaziteJuggernautController : EnemyController { }
    public class DemonDogController : EnemyController { }
    public class RainSoldierController : EnemyController { }
    public class RainMageController : EnemyController { }
    public class RainLeader_warriorController : EnemyController { }
    public class RainLeader_giantController : EnemyController { }
    public class WhiteGhostController : EnemyController { }
    public class TrollController : EnemyController { }
    public class LizardController : EnemyController { }
    public class LizardLeaderController : EnemyController { }
    public class CyclopController : EnemyController { }
    public class CyclopLeaderController : EnemyController { }
    public class BeastsController : EnemyController { }
    public class PigheadController : EnemyController { }
    public class CentaurController : EnemyController { }
    public class MercKnightController : EnemyController { }
    public class MercFallen_angelController : EnemyController { }
    public class MercEvil_priestController : EnemyController { }
    public class MercGolem1Controller : EnemyController { }
    public class MercGolem2Controller : EnemyController { }
    public class MercGolem3Controller : EnemyController { }
    public class MercGolem4Controller : EnemyController { }
    /// <summary>
    /// The boss kinds are plain subclasses too, and nothing in this file treats them differently
    /// from ordinary enemies.
    /// </summary>
    public class BossArachnyaController : EnemyController { }
    public class BossAxemasterController : EnemyController { }
    public class BossDestroyerController : EnemyController { }
    public class BossFire_demonController : EnemyController { }
    public class BossReptilController : EnemyController { }
    public class BossDragonController : EnemyController { }
    public class BossLeviathanController : EnemyController { }
    public class BossDemongodController : EnemyController { }
    public class BossTwinsdemonController : EnemyController { }
}
