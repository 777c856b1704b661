/*
 * Maps an enemy type value from the shared constants to the runtime Type of the controller class
 * for that enemy, as one part of the partial EnemyStatsHelper class. Lookup is a single static
 * switch with no shared state, caching or call order to respect, so it can be called at any time
 * from any thread. The result is a Type descriptor, not an instance, so the caller decides how to
 * create or attach the controller. A null result signals that the value has no controller mapped
 * here.
 */
using System;
using UnityEngine;
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Controllers.Enemies;


namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public partial class EnemyStatsHelper
    {

        /// <summary>
        /// Returns the controller Type for enemyType by direct case matching, or null when no case
        /// matches. Each listed case returns a different controller type, so two enemy kinds never
        /// share a controller here. Callers should check for null before using the result, because
        /// reflection or component calls made with a null Type will fail.
        /// </summary>
        public static Type GetEnemyController(XQConsts.EnemiesTypes enemyType)
        {

            // A switch on the enum compares the underlying value, so order of the cases does not
            // change the result and a new case can be added anywhere above default.
            switch(enemyType)
            {
                // Related variants are distinct entries: spider returns typeof(SpiderController),
                // while spider1_giant further down returns typeof(Spider1GiantController), not the
                // base spider controller.
                case XQConsts.EnemiesTypes.spider:
                    return typeof(SpiderController);
                case XQConsts.EnemiesTypes.goblin:
                    return typeof(GoblinController);
                case XQConsts.EnemiesTypes.troll_giant:
                    return typeof(TrollGiantController);
                case XQConsts.EnemiesTypes.zombie:
                    return typeof(ZombieController);
                // Leader variants such as zombie_leader map to their own controller rather than
                // falling back to the plain zombie one, so leader behaviour is chosen entirely by
                // the enum value passed in.
                case XQConsts.EnemiesTypes.zombie_leader:
                    return typeof(ZombieLeaderController);
                case XQConsts.EnemiesTypes.spider1_giant:
                    return typeof(Spider1GiantController);
                case XQConsts.EnemiesTypes.spider2_arachnid:
                    return typeof(Spider2ArachnidController);
                case XQConsts.EnemiesTypes.spider3_mutant:
                    return typeof(Spider3MutantController);
                case XQConsts.EnemiesTypes.spider4_alien:
                    return typeof(Spider4AlienController);
                case XQConsts.EnemiesTypes.orc:
                    return typeof(OrcController);
                case XQConsts.EnemiesTypes.ogre:
                    return typeof(OgreController);
                case XQConsts.EnemiesTypes.fat_ogre:
                    return typeof(FatOgreController);
                case XQConsts.EnemiesTypes.hellrot:
                    return typeof(HellrotController);
                case XQConsts.EnemiesTypes.demon_dark:
                    return typeof(DemonDarkController);
                case XQConsts.EnemiesTypes.skeleton:
                    return typeof(SkeletonController);
                case XQConsts.EnemiesTypes.wraith:
                    return typeof(WraithController);
                case XQConsts.EnemiesTypes.ghoul:
                    return typeof(GhoulController);
                case XQConsts.EnemiesTypes.ratkin:
                    return typeof(RatkinController);
                case XQConsts.EnemiesTypes.ratkin_leader:
                    return typeof(RatkinLeaderController);
                case XQConsts.EnemiesTypes.poison_trap:
                    return typeof(PoisonTrapController);
                case XQConsts.EnemiesTypes.poison_claw:
                    return typeof(PoisonClawController);
                case XQConsts.EnemiesTypes.pangolin:
                    return typeof(PangolinController);
                case XQConsts.EnemiesTypes.insect:
                    return typeof(InsectController);
                // The parazite_ entries each map to a separate class; their spelling must match
                // the enum members and class names exactly as written, or the code will not
                // compile.
                case XQConsts.EnemiesTypes.parazite_slider:
                    return typeof(ParaziteSliderController);
                case XQConsts.EnemiesTypes.parazite_spider:
                    return typeof(ParaziteSpiderController);
                case XQConsts.EnemiesTypes.parazite_soldier:
                    return typeof(ParaziteSoldierController);
                case XQConsts.EnemiesTypes.parazite_slug:
                    return typeof(ParaziteSlugController);
                case XQConsts.EnemiesTypes.parazite_fat:
                    return typeof(ParaziteFatController);
                case XQConsts.EnemiesTypes.parazite_hunter:
                    return typeof(ParaziteHunterController);
                case XQConsts.EnemiesTypes.parazite_juggernaut:
                    return typeof(ParaziteJuggernautController);
                case XQConsts.EnemiesTypes.demon_dog:
                    return typeof(DemonDogController);
                case XQConsts.EnemiesTypes.rain_soldier:
                    return typeof(RainSoldierController);
                case XQConsts.EnemiesTypes.rain_mage:
                    return typeof(RainMageController);
                // Some controller names mix an underscore into the type name, such as
                // RainLeader_warriorController; the case label and the returned type are matched
                // by hand, so renaming either side means editing this line too.
                case XQConsts.EnemiesTypes.rain_leader_warrior:
                    return typeof(RainLeader_warriorController);
                case XQConsts.EnemiesTypes.rain_leader_giant:
                    return typeof(RainLeader_giantController);
                case XQConsts.EnemiesTypes.white_ghost:
                    return typeof(WhiteGhostController);
                case XQConsts.EnemiesTypes.troll:
                    return typeof(TrollController);
                case XQConsts.EnemiesTypes.lizard:
                    return typeof(LizardController);
                case XQConsts.EnemiesTypes.lizard_leader:
                    return typeof(LizardLeaderController);
                case XQConsts.EnemiesTypes.cyclop:
                    return typeof(CyclopController);
                case XQConsts.EnemiesTypes.cyclop_leader:
                    return typeof(CyclopLeaderController);
                case XQConsts.EnemiesTypes.beasts:
                    return typeof(BeastsController);
                case XQConsts.EnemiesTypes.pighead:
                    return typeof(PigheadController);
                case XQConsts.EnemiesTypes.centaur:
                    return typeof(CentaurController);

                // The merc_ entries are handled by the same lookup as hostile enemies; nothing
                // here distinguishes them, so any difference in how they are used lives in the
                // returned controller or in the caller.
                case XQConsts.EnemiesTypes.merc_knight:
                    return typeof(MercKnightController);

                case XQConsts.EnemiesTypes.merc_fallen_angel:
                    return typeof(MercFallen_angelController);

                case XQConsts.EnemiesTypes.merc_evil_priest:
                    return typeof(MercEvil_priestController);

                case XQConsts.EnemiesTypes.merc_golem1:
                    return typeof(MercGolem1Controller);

                case XQConsts.EnemiesTypes.merc_golem2:
                    return typeof(MercGolem2Controller);

                case XQConsts.EnemiesTypes.merc_golem3:
                    return typeof(MercGolem3Controller);

                case XQConsts.EnemiesTypes.merc_golem4:
                    return typeof(MercGolem4Controller);
                
                // Boss types are ordinary cases in the same switch, so adding a new boss needs
                // only a new case that returns its controller type.
                case XQConsts.EnemiesTypes.boss_arachnya:
                    return typeof(BossArachnyaController);

                case XQConsts.EnemiesTypes.boss_axemaster:
                    return typeof(BossAxemasterController);

                case XQConsts.EnemiesTypes.boss_destroyer:
                    return typeof(BossDestroyerController);

                case XQConsts.EnemiesTypes.boss_fire_demon:
                    return typeof(BossFire_demonController);

                case XQConsts.EnemiesTypes.boss_reptil:
                    return typeof(BossReptilController);

                case XQConsts.EnemiesTypes.boss_dragon:
                    return typeof(BossDragonController);

                case XQConsts.EnemiesTypes.boss_leviathan:
                    return typeof(BossLeviathanController);

                case XQConsts.EnemiesTypes.boss_demongod:
                    return typeof(BossDemongodController);

                case XQConsts.EnemiesTypes.boss_twinsdemon:
                    return typeof(BossTwinsdemonController);


                // Any value without a case above, including an integer cast to the enum that names
                // no member, ends here and yields null instead of throwing, so an unmapped type is
                // reported only through the null return.
                default:
                    return null;            
            }
        }
    }
}
