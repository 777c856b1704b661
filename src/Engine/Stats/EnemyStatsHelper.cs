/*
 * Lookup tables for enemy and ally setup. GetEnemyVariants lists the variants an enemy type may
 * take. GetEnemyRandomVariant picks one of those variants with fixed odds from the shared
 * XQGameContext.Rnd. GetAllyController maps an ally type to the controller class that drives it.
 * The two enemy methods switch over the same enemy types, and for each type the random pick can
 * return exactly the variants its list holds, so a new type or variant has to go into both
 * switches. An unlisted type gets a fallback, not an exception: null for the list and the
 * controller, and warrior for the random pick.
 */
using Zenvodor.XQuestARPG1.Common;
using System;


namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    public partial class EnemyStatsHelper
    {
        /// <summary>
        /// Returs the allowed enemy variant for enemy variant generation
        /// </summary>
        public static XQConsts.EnemiesVariants[] GetEnemyVariants(XQConsts.EnemiesTypes enemyType)
        {
            // Each case builds and returns a new array, so a caller that changes the returned
            // array does not change what later calls return. Element 0 is warrior for every type
            // except zombie and zombie_leader, which start with regular.
            switch (enemyType)
            {
                // Types with a single-entry list have no choice of variant, and
                // GetEnemyRandomVariant returns that one entry for them without looking at its
                // random draw.
                case XQConsts.EnemiesTypes.spider:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Goblin allows all three armed variants. The array order is warrior, archer,
                // wizard, but the random bands in GetEnemyRandomVariant test archer first, so
                // nothing ties an index here to a probability there.
                case XQConsts.EnemiesTypes.goblin:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.archer, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.troll_giant:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Zombie is the only type whose list holds strong and fat, and it uses regular
                // where other types use warrior. GetEnemyRandomVariant returns regular as zombie's
                // last band, not the warrior fallback.
                case XQConsts.EnemiesTypes.zombie:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.regular, XQConsts.EnemiesVariants.strong, XQConsts.EnemiesVariants.fat };
                // Zombie_leader allows only regular. This is one of only two types whose single
                // entry is not warrior.
                case XQConsts.EnemiesTypes.zombie_leader:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.regular };
                case XQConsts.EnemiesTypes.spider1_giant:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.spider2_arachnid:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.spider3_mutant:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.spider4_alien:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.orc:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.archer, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.ogre:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.fat_ogre:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.hellrot:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.demon_dark:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Skeleton shares the three-variant list of goblin and orc, and
                // GetEnemyRandomVariant gives all three the same bands.
                case XQConsts.EnemiesTypes.skeleton:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.archer, XQConsts.EnemiesVariants.wizard };
                // Two-entry lists such as this one pair warrior with one other variant. In
                // GetEnemyRandomVariant, the other variant always takes the low band and warrior
                // takes the rest.
                case XQConsts.EnemiesTypes.wraith:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.ghoul:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Ratkin has the same list as goblin, but its random bands differ, so identical
                // lists here do not mean identical odds.
                case XQConsts.EnemiesTypes.ratkin:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior,XQConsts.EnemiesVariants.archer, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.ratkin_leader:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.poison_trap:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.poison_claw:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.pangolin:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.insect:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.parazite_slider:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_spider:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_soldier:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_slug:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_fat:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_hunter:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.parazite_juggernaut:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.demon_dog:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.rain_soldier:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.rain_mage:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.rain_leader_warrior:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.rain_leader_giant:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.white_ghost:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.troll:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                // Lizard pairs warrior with archer rather than wizard. Its random pick tests for
                // archer in the low band.
                case XQConsts.EnemiesTypes.lizard:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.archer };
                case XQConsts.EnemiesTypes.lizard_leader:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.cyclop:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.cyclop_leader:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Beasts allows wizard as well as warrior, while every other type from
                // lizard_leader to boss_demongod allows warrior only.
                case XQConsts.EnemiesTypes.beasts:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };
                case XQConsts.EnemiesTypes.pighead:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.centaur:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_knight:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_fallen_angel:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_evil_priest:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_golem1:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_golem2:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_golem3:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.merc_golem4:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_arachnya:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_axemaster:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_destroyer:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_fire_demon:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_reptil:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_dragon:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_leviathan:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                case XQConsts.EnemiesTypes.boss_demongod:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior };
                // Boss_twinsdemon is the only boss with more than one listed variant. This matches
                // the even wizard and warrior split it gets in GetEnemyRandomVariant.
                case XQConsts.EnemiesTypes.boss_twinsdemon:
                    return new XQConsts.EnemiesVariants[] { XQConsts.EnemiesVariants.warrior, XQConsts.EnemiesVariants.wizard };

            }
            // Only a type with no case above reaches this line. The caller gets null, not an empty
            // array, so code that reads Length or indexes the result must test for null first.
            // GetEnemyRandomVariant still returns warrior for the same type, so the two methods
            // disagree on unlisted types.
            return null;
        }

        /// <summary>
        /// returns a variant taking into account some probability
        /// </summary>
        public static XQConsts.EnemiesVariants GetEnemyRandomVariant(XQConsts.EnemiesTypes enemyType)
        {
            // Drawn before the switch, so every call takes one value from XQGameContext.Rnd, even
            // for types whose result is fixed. With an exclusive upper bound, as
            // System.Random.Next has, rnd covers 0 to 99, which is 100 values. A "rnd < 25" band
            // is then 25 of 100 draws, a round 25%.
            int rnd = XQGameContext.Rnd.Next(100);
            // Each case either returns one fixed variant or compares rnd against ascending
            // thresholds. Every path in every case ends in a return, so no case falls through to
            // the next.
            switch (enemyType)
            {
                // Types with one listed variant ignore rnd and return that variant. Here it is
                // warrior, matching spider's single-entry list.
                case XQConsts.EnemiesTypes.spider:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.goblin:
                    // The bands are cumulative: the else-if only sees rnd 25 and above, so wizard
                    // covers 25 to 44. Goblin odds are archer 25, wizard 20 and warrior 55 out of
                    // 100. The thresholds must stay ascending; a second threshold at or below the
                    // first would never be reached.
                    if (rnd < 25) return XQConsts.EnemiesVariants.archer;
                    else if (rnd < 45) return XQConsts.EnemiesVariants.wizard;
                    // Only rnd 45 to 99 reaches this line. At the boundaries, rnd 24 gives archer,
                    // rnd 25 and rnd 44 give wizard, and rnd 45 gives warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.troll_giant:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.zombie:
                    // Zombie bands: strong for 0 to 34 (35 of 100), fat for 35 to 54 (20 of 100),
                    // regular for 55 to 99 (45 of 100).
                    if (rnd < 35) return XQConsts.EnemiesVariants.strong;
                    else if (rnd < 55) return XQConsts.EnemiesVariants.fat;
                    // Only rnd 55 to 99 reaches this line. For example, rnd 60 fails both tests
                    // above and gives regular, zombie's default band in place of warrior.
                    return XQConsts.EnemiesVariants.regular;
                // Zombie_leader returns regular, its only listed variant. Without this case it
                // would drop to the warrior fallback at the end of the method, a variant
                // GetEnemyVariants does not list for it.
                case XQConsts.EnemiesTypes.zombie_leader:
                    return XQConsts.EnemiesVariants.regular;
                case XQConsts.EnemiesTypes.spider1_giant:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.spider2_arachnid:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.spider3_mutant:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.spider4_alien:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.orc:
                    // Same bands as goblin: archer 25, wizard 20 and warrior 55 out of 100.
                    if (rnd < 25) return XQConsts.EnemiesVariants.archer;
                    else if (rnd < 45) return XQConsts.EnemiesVariants.wizard;
                    // Reached for rnd 45 and above. Rnd 30 stops at the wizard test instead: it
                    // fails rnd < 25 but passes rnd < 45.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.ogre:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.fat_ogre:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.hellrot:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.demon_dark:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.skeleton:
                    // Same bands as goblin and orc: archer 25, wizard 20 and warrior 55 out of
                    // 100.
                    if (rnd < 25) return XQConsts.EnemiesVariants.archer;
                    else if (rnd < 45) return XQConsts.EnemiesVariants.wizard;
                    // As with goblin and orc, rnd 0 to 24 has already returned archer and rnd 25
                    // to 44 wizard, so rnd 45 to 99 reaches warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.wraith:
                    // Wraith gets wizard for 0 to 24 (25 of 100) and warrior for the other 75.
                    if (rnd < 25) return XQConsts.EnemiesVariants.wizard;
                    // Rnd 24 returns wizard above, and rnd 25 is the first value to reach this
                    // line.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.ghoul:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.ratkin:
                    // Ratkin has a wider archer band than goblin: archer for 0 to 29 (30 of 100),
                    // wizard for 30 to 49 (20 of 100), warrior for 50 to 99 (50 of 100).
                    if (rnd < 30) return XQConsts.EnemiesVariants.archer;
                    else if (rnd < 50) return XQConsts.EnemiesVariants.wizard;
                    // Rnd 29 is archer, rnd 30 and rnd 49 are wizard, and rnd 50 reaches this line
                    // as warrior. Moving the 30 threshold shifts draws only between archer and
                    // wizard. Moving the 50 threshold shifts them only between wizard and warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.ratkin_leader:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.poison_trap:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.poison_claw:
                    // Wizard for 0 to 19, which is 20 of 100 draws; warrior for the other 80.
                    if (rnd < 20) return XQConsts.EnemiesVariants.wizard;
                    // Reached for rnd 20 to 99. Rnd 19 returns wizard above.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.pangolin:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.insect:
                    // Same split as poison_claw: wizard 20 of 100, warrior 80.
                    if (rnd < 20) return XQConsts.EnemiesVariants.wizard;
                    // Insect uses the same single threshold as poison_claw, so rnd 20 is the first
                    // value to reach warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_slider:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_spider:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_soldier:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_slug:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_fat:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_hunter:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.parazite_juggernaut:
                    return XQConsts.EnemiesVariants.warrior;
                // Demon_dog's wizard band is wider than poison_claw's. Its threshold is 30, not
                // 20, so 10 more of every 100 draws go to wizard.
                case XQConsts.EnemiesTypes.demon_dog:
                    // Wizard for 0 to 29, which is 30 of 100 draws; warrior for the other 70.
                    if (rnd < 30) return XQConsts.EnemiesVariants.wizard;
                    // Rnd 29 returns wizard above, and rnd 30 is the first value to reach this
                    // line.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.rain_soldier:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.rain_mage:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.rain_leader_warrior:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.rain_leader_giant:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.white_ghost:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.troll:
                    // Same split as demon_dog: wizard 30 of 100, warrior 70.
                    if (rnd < 30) return XQConsts.EnemiesVariants.wizard;
                    // Troll has the same threshold as demon_dog, so rnd 30 to 99 ends here as
                    // warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.lizard:
                    // Lizard is the only type here with archer but no wizard. Archer covers 0 to
                    // 34 (35 of 100), warrior the other 65.
                    if (rnd < 35) return XQConsts.EnemiesVariants.archer;
                    // Rnd 34 returns archer above, and rnd 35 to 99 ends here as warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.lizard_leader:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.cyclop:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.cyclop_leader:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.beasts:
                    // Wizard for 0 to 24 (25 of 100), warrior for the other 75.
                    if (rnd < 25) return XQConsts.EnemiesVariants.wizard;
                    // Beasts has the same threshold as wraith, so rnd 25 and above reaches
                    // warrior.
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.pighead:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.centaur:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_knight:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_fallen_angel:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_evil_priest:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_golem1:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_golem2:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_golem3:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.merc_golem4:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_arachnya:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_axemaster:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_destroyer:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_fire_demon:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_reptil:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_dragon:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_leviathan:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_demongod:
                    return XQConsts.EnemiesVariants.warrior;
                case XQConsts.EnemiesTypes.boss_twinsdemon:
                    // Wizard covers 0 to 49, which is 50 of 100 draws. Warrior gets the other 50, so
                    // the split is even.
                    if (rnd < 50) return XQConsts.EnemiesVariants.wizard;
                    // Rnd 49 returns wizard above, and rnd 50 is the first value to reach this
                    // line.
                    return XQConsts.EnemiesVariants.warrior;

            }
            // Any type without a case above falls back to warrior, including types for which
            // GetEnemyVariants returns null. For such types, the variant returned here is not
            // found in any list from that method.
            return XQConsts.EnemiesVariants.warrior;
        }
        

        /// <summary>
        /// Returns the type that matches autoAttack script for ally type
        /// </summary>
        /// <param name="allyType"></param>
        /// <returns></returns>
        public static Type GetAllyController(XQConsts.AllyTypes allyType)
        {
            // Returns a System.Type rather than an instance, so the caller decides how to create
            // or attach the controller. Every type returned here sits in the Controllers.Enemies
            // namespace, the ally controllers included.
            switch (allyType)
            {
                // Each listed ally type maps to its own controller class, and no two cases share
                // one.
                case XQConsts.AllyTypes.default_knight:
                    return typeof(Controllers.Enemies.AllyDefaultknightController);
                case XQConsts.AllyTypes.barbarian1:
                    return typeof(Controllers.Enemies.AllyBarbarian1Controller);
                case XQConsts.AllyTypes.wizard1:
                    return typeof(Controllers.Enemies.AllyWizard1Controller);
                case XQConsts.AllyTypes.paladin1:
                    return typeof(Controllers.Enemies.AllyPaladin1Controller);
                case XQConsts.AllyTypes.thief1:
                    return typeof(Controllers.Enemies.AllyThief1Controller);
                case XQConsts.AllyTypes.shaman1:
                    return typeof(Controllers.Enemies.AllyShaman1Controller);
                case XQConsts.AllyTypes.dwarf1:
                    return typeof(Controllers.Enemies.AllyDwarf1Controller);
                // The two baron entries map to separate controllers, one for baron_daughter and
                // one for baron_soldier.
                case XQConsts.AllyTypes.baron_daughter:
                    return typeof(Controllers.Enemies.AllyBarondaughterController);
                case XQConsts.AllyTypes.baron_soldier:
                    return typeof(Controllers.Enemies.AllyBaronsoldierController);
                case XQConsts.AllyTypes.templar1:
                    return typeof(Controllers.Enemies.AllyTemplar1Controller);
                // The two evo entries map to Spell-prefixed controllers rather than Ally-prefixed
                // ones. The lookup treats them no differently from the other ally types.
                case XQConsts.AllyTypes.evo_ice_demon:
                    return typeof(Controllers.Enemies.SpellEvoEvoicedemonController);
                case XQConsts.AllyTypes.evo_fire_demon:
                    return typeof(Controllers.Enemies.SpellEvoEvofiredemonController);
                

            }

            // Reached for an ally type with no case above. The result is null, so a caller that
            // passes it on where a Type is required must check for null first.
            return null;
        }
    }
}
