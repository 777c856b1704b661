/*
 * Fills in a Hero's starting values: the four base attributes, the names of its gender-dependent
 * sound effects and the XP band for its current level. The methods form one chain, InitHero to
 * InitHeroStats to InitHeroXP, so entering at any point runs every step below it. Callers must set
 * IsFemale and CharLevel on the hero first, because the sound names and the XP band are read from
 * them at the moment of the call and are not recomputed later. The XP band comes from a fixed
 * table of levels 1 to 100, in which each level starts exactly where the previous one ends.
 */
using Zenvodor.XQuestARPG1.Common;
using Zenvodor.XQuestARPG1.Domain.Chars;
using Zenvodor.XQuestARPG1.Domain.Character;

namespace Zenvodor.XQuestARPG1.Engine.Stats
{
    /// <summary>
    ///  Handy class that wraps rules that let stats for a Hero.
    /// </summary>
    public class HeroStatsHelper
    {
        /// <summary>
        /// Initialize all details of the Hero, including XP params, strengh, dexterity, cost of attribute upgrade and everything related.
        /// </summary>
        /// <param name="hero"></param>
        public static void InitHero(Hero hero)
        {
            // Delegates entirely to InitHeroStats, which finishes with InitHeroXP, so this entry
            // point and InitHeroStats give the same result.
            InitHeroStats(hero);
        }        

        /// <summary>
        /// Initialize Hero's strengh, dexterity, cost of attribute upgrade and everything related.
        /// </summary>
        /// <param name="hero"></param>
        public static void InitHeroStats(Hero hero)
        {
            // A hero whose Stats is null gets a fresh CharStats. An existing Stats object is kept,
            // and this method writes only the four base values on it.
            if(hero.Stats == null)
            {
                // Creating the object here means the base values below can be written without the
                // caller doing a null check first.
                hero.Stats = new CharStats();
            }

            // Every attribute starts at 15 regardless of gender or level. Calling this on a hero
            // whose base values were already raised puts them back to 15.
            hero.Stats.BaseStr = 15;
            hero.Stats.BaseDex = 15;
            hero.Stats.BaseInt = 15;
            hero.Stats.BaseCon = 15;

            // The suffix is F for a female hero and M otherwise. For example, IsFemale true gives
            // HurtF, AttackF and DeathF, while false gives HurtM, AttackM and DeathM. IsFemale
            // must already hold its final value, since these names are plain strings once written.
            hero.SfxHurtName = "Hurt" + (hero.IsFemale ? "F" : "M");
            hero.SfxAttackName = "Attack" + (hero.IsFemale ? "F" : "M");
            hero.SfxDeathName = "Death" + (hero.IsFemale ? "F" : "M");
            // The footstep sound name is the same for both genders, unlike the three names above.
            hero.SfxSteps = "steps-hero-std";
            // The XP step reads only CharLevel and writes only the two XP thresholds, so it does
            // not depend on the stat and sound steps above. Calling InitHeroXP on its own after a
            // level change updates the band without resetting the attributes.
            InitHeroXP(hero);
        }

        /// <summary>
        /// Sets StartLevelRequiredXP and NextLevelRequiredXP from CharLevel through a fixed table.
        /// For levels 1 to 99, each level's start equals the next threshold of the level below, so
        /// the bands join with no gap or overlap. For example, level 2 spans 500 to 1500 and level
        /// 3 spans 1500 to 4000. Any level outside 1 to 100 falls to the default branch.
        /// </summary>
        public static void InitHeroXP(Hero hero)
        {
            //Handle Hero first nextLevel
            switch (hero.CharLevel)
            {
                // Level 1 starts at 0 and its next threshold is 500. It is the only table level
                // whose start is 0.
                case 1:
                    {
                        hero.StartLevelRequiredXP = 0;
                        hero.NextLevelRequiredXP = 500;
                        break;
                    }
                case 2:
                    {
                        hero.StartLevelRequiredXP = 500;
                        hero.NextLevelRequiredXP = 1500;
                        break;
                    }
                // Early bands widen quickly: levels 1 to 5 span 500, 1000, 2500, 4000 and 6000.
                case 3:
                    {
                        hero.StartLevelRequiredXP = 1500;
                        hero.NextLevelRequiredXP = 4000;
                        break;
                    }
                case 4:
                    {
                        hero.StartLevelRequiredXP = 4000;
                        hero.NextLevelRequiredXP = 8000;
                        break;
                    }
                case 5:
                    {
                        hero.StartLevelRequiredXP = 8000;
                        hero.NextLevelRequiredXP = 14000;
                        break;
                    }
                case 6:
                    {
                        hero.StartLevelRequiredXP = 14000;
                        hero.NextLevelRequiredXP = 22000;
                        break;
                    }
                case 7:
                    {
                        hero.StartLevelRequiredXP = 22000;
                        hero.NextLevelRequiredXP = 32500;
                        break;
                    }
                case 8:
                    {
                        hero.StartLevelRequiredXP = 32500;
                        hero.NextLevelRequiredXP = 45500;
                        break;
                    }
                case 9:
                    {
                        hero.StartLevelRequiredXP = 45500;
                        hero.NextLevelRequiredXP = 61000;
                        break;
                    }
                // Band size grows from level to level but drops back at a few points. Level 10
                // spans 11590 (61000 to 72590), while level 9 spanned 15500 (45500 to 61000).
                case 10:
                    {
                        hero.StartLevelRequiredXP = 61000;
                        hero.NextLevelRequiredXP = 72590;
                        break;
                    }
                // After the drop at level 10, each band is about 19 percent larger than the last.
                // For example, level 11 spans 13790 and level 12 spans 16410.
                case 11:
                    {
                        hero.StartLevelRequiredXP = 72590;
                        hero.NextLevelRequiredXP = 86380;
                        break;
                    }
                case 12:
                    {
                        hero.StartLevelRequiredXP = 86380;
                        hero.NextLevelRequiredXP = 102790;
                        break;
                    }
                case 13:
                    {
                        hero.StartLevelRequiredXP = 102790;
                        hero.NextLevelRequiredXP = 122325;
                        break;
                    }
                case 14:
                    {
                        hero.StartLevelRequiredXP = 122325;
                        hero.NextLevelRequiredXP = 145565;
                        break;
                    }
                case 15:
                    {
                        hero.StartLevelRequiredXP = 145565;
                        hero.NextLevelRequiredXP = 173225;
                        break;
                    }
                case 16:
                    {
                        hero.StartLevelRequiredXP = 173225;
                        hero.NextLevelRequiredXP = 206135;
                        break;
                    }
                case 17:
                    {
                        hero.StartLevelRequiredXP = 206135;
                        hero.NextLevelRequiredXP = 245300;
                        break;
                    }
                case 18:
                    {
                        hero.StartLevelRequiredXP = 245300;
                        hero.NextLevelRequiredXP = 291910;
                        break;
                    }
                // Another drop: level 19 spans 37950 against 46610 for level 18. After it, each
                // band is about 13 percent larger than the one before; level 20 spans 42880 and
                // level 21 spans 48455.
                case 19:
                    {
                        hero.StartLevelRequiredXP = 291910;
                        hero.NextLevelRequiredXP = 329860;
                        break;
                    }
                case 20:
                    {
                        hero.StartLevelRequiredXP = 329860;
                        hero.NextLevelRequiredXP = 372740;
                        break;
                    }
                case 21:
                    {
                        hero.StartLevelRequiredXP = 372740;
                        hero.NextLevelRequiredXP = 421195;
                        break;
                    }
                case 22:
                    {
                        hero.StartLevelRequiredXP = 421195;
                        hero.NextLevelRequiredXP = 475955;
                        break;
                    }
                case 23:
                    {
                        hero.StartLevelRequiredXP = 475955;
                        hero.NextLevelRequiredXP = 537825;
                        break;
                    }
                case 24:
                    {
                        hero.StartLevelRequiredXP = 537825;
                        hero.NextLevelRequiredXP = 607745;
                        break;
                    }
                case 25:
                    {
                        hero.StartLevelRequiredXP = 607745;
                        hero.NextLevelRequiredXP = 686750;
                        break;
                    }
                case 26:
                    {
                        hero.StartLevelRequiredXP = 686750;
                        hero.NextLevelRequiredXP = 776030;
                        break;
                    }
                case 27:
                    {
                        hero.StartLevelRequiredXP = 776030;
                        hero.NextLevelRequiredXP = 876915;
                        break;
                    }
                case 28:
                    {
                        hero.StartLevelRequiredXP = 876915;
                        hero.NextLevelRequiredXP = 990915;
                        break;
                    }
                case 29:
                    {
                        hero.StartLevelRequiredXP = 990915;
                        hero.NextLevelRequiredXP = 1119735;
                        break;
                    }
                case 30:
                    {
                        hero.StartLevelRequiredXP = 1119735;
                        hero.NextLevelRequiredXP = 1265300;
                        break;
                    }
                case 31:
                    {
                        hero.StartLevelRequiredXP = 1265300;
                        hero.NextLevelRequiredXP = 1429785;
                        break;
                    }
                case 32:
                    {
                        hero.StartLevelRequiredXP = 1429785;
                        hero.NextLevelRequiredXP = 1615660;
                        break;
                    }
                case 33:
                    {
                        hero.StartLevelRequiredXP = 1615660;
                        hero.NextLevelRequiredXP = 1825695;
                        break;
                    }
                case 34:
                    {
                        hero.StartLevelRequiredXP = 1825695;
                        hero.NextLevelRequiredXP = 2063035;
                        break;
                    }
                case 35:
                    {
                        hero.StartLevelRequiredXP = 2063035;
                        hero.NextLevelRequiredXP = 2331230;
                        break;
                    }
                // Level 36 spans 209815, less than the 268195 of level 35. From here each band
                // grows by roughly 9 percent; level 37 spans 228695 and level 38 spans 249275.
                case 36:
                    {
                        hero.StartLevelRequiredXP = 2331230;
                        hero.NextLevelRequiredXP = 2541045;
                        break;
                    }
                case 37:
                    {
                        hero.StartLevelRequiredXP = 2541045;
                        hero.NextLevelRequiredXP = 2769740;
                        break;
                    }
                case 38:
                    {
                        hero.StartLevelRequiredXP = 2769740;
                        hero.NextLevelRequiredXP = 3019015;
                        break;
                    }
                case 39:
                    {
                        hero.StartLevelRequiredXP = 3019015;
                        hero.NextLevelRequiredXP = 3290725;
                        break;
                    }
                case 40:
                    {
                        hero.StartLevelRequiredXP = 3290725;
                        hero.NextLevelRequiredXP = 3586890;
                        break;
                    }
                case 41:
                    {
                        hero.StartLevelRequiredXP = 3586890;
                        hero.NextLevelRequiredXP = 3909710;
                        break;
                    }
                case 42:
                    {
                        hero.StartLevelRequiredXP = 3909710;
                        hero.NextLevelRequiredXP = 4261585;
                        break;
                    }
                case 43:
                    {
                        hero.StartLevelRequiredXP = 4261585;
                        hero.NextLevelRequiredXP = 4645130;
                        break;
                    }
                case 44:
                    {
                        hero.StartLevelRequiredXP = 4645130;
                        hero.NextLevelRequiredXP = 5063190;
                        break;
                    }
                case 45:
                    {
                        hero.StartLevelRequiredXP = 5063190;
                        hero.NextLevelRequiredXP = 5518880;
                        break;
                    }
                case 46:
                    {
                        hero.StartLevelRequiredXP = 5518880;
                        hero.NextLevelRequiredXP = 6015575;
                        break;
                    }
                case 47:
                    {
                        hero.StartLevelRequiredXP = 6015575;
                        hero.NextLevelRequiredXP = 6556980;
                        break;
                    }
                case 48:
                    {
                        hero.StartLevelRequiredXP = 6556980;
                        hero.NextLevelRequiredXP = 7147110;
                        break;
                    }
                case 49:
                    {
                        hero.StartLevelRequiredXP = 7147110;
                        hero.NextLevelRequiredXP = 7790350;
                        break;
                    }
                // Midway through the table, level 50 spans 701130 (7790350 to 8491480).
                case 50:
                    {
                        hero.StartLevelRequiredXP = 7790350;
                        hero.NextLevelRequiredXP = 8491480;
                        break;
                    }
                case 51:
                    {
                        hero.StartLevelRequiredXP = 8491480;
                        hero.NextLevelRequiredXP = 9255715;
                        break;
                    }
                case 52:
                    {
                        hero.StartLevelRequiredXP = 9255715;
                        hero.NextLevelRequiredXP = 10088725;
                        break;
                    }
                case 53:
                    {
                        hero.StartLevelRequiredXP = 10088725;
                        hero.NextLevelRequiredXP = 10996715;
                        break;
                    }
                case 54:
                    {
                        hero.StartLevelRequiredXP = 10996715;
                        hero.NextLevelRequiredXP = 11986415;
                        break;
                    }
                case 55:
                    {
                        hero.StartLevelRequiredXP = 11986415;
                        hero.NextLevelRequiredXP = 13065195;
                        break;
                    }
                case 56:
                    {
                        hero.StartLevelRequiredXP = 13065195;
                        hero.NextLevelRequiredXP = 14241065;
                        break;
                    }
                case 57:
                    {
                        hero.StartLevelRequiredXP = 14241065;
                        hero.NextLevelRequiredXP = 15522760;
                        break;
                    }
                case 58:
                    {
                        hero.StartLevelRequiredXP = 15522760;
                        hero.NextLevelRequiredXP = 16919805;
                        break;
                    }
                case 59:
                    {
                        hero.StartLevelRequiredXP = 16919805;
                        hero.NextLevelRequiredXP = 18442590;
                        break;
                    }
                // Level 60 spans 1106555 against 1522785 for level 59. The following bands grow by
                // about 6 percent each; level 61 spans 1172950 and level 62 spans 1243325.
                case 60:
                    {
                        hero.StartLevelRequiredXP = 18442590;
                        hero.NextLevelRequiredXP = 19549145;
                        break;
                    }
                case 61:
                    {
                        hero.StartLevelRequiredXP = 19549145;
                        hero.NextLevelRequiredXP = 20722095;
                        break;
                    }
                case 62:
                    {
                        hero.StartLevelRequiredXP = 20722095;
                        hero.NextLevelRequiredXP = 21965420;
                        break;
                    }
                case 63:
                    {
                        hero.StartLevelRequiredXP = 21965420;
                        hero.NextLevelRequiredXP = 23283345;
                        break;
                    }
                case 64:
                    {
                        hero.StartLevelRequiredXP = 23283345;
                        hero.NextLevelRequiredXP = 24680345;
                        break;
                    }
                case 65:
                    {
                        hero.StartLevelRequiredXP = 24680345;
                        hero.NextLevelRequiredXP = 26161170;
                        break;
                    }
                case 66:
                    {
                        hero.StartLevelRequiredXP = 26161170;
                        hero.NextLevelRequiredXP = 27730840;
                        break;
                    }
                case 67:
                    {
                        hero.StartLevelRequiredXP = 27730840;
                        hero.NextLevelRequiredXP = 29394690;
                        break;
                    }
                case 68:
                    {
                        hero.StartLevelRequiredXP = 29394690;
                        hero.NextLevelRequiredXP = 31158370;
                        break;
                    }
                case 69:
                    {
                        hero.StartLevelRequiredXP = 31158370;
                        hero.NextLevelRequiredXP = 33027870;
                        break;
                    }
                case 70:
                    {
                        hero.StartLevelRequiredXP = 33027870;
                        hero.NextLevelRequiredXP = 35009545;
                        break;
                    }
                case 71:
                    {
                        hero.StartLevelRequiredXP = 35009545;
                        hero.NextLevelRequiredXP = 37110120;
                        break;
                    }
                case 72:
                    {
                        hero.StartLevelRequiredXP = 37110120;
                        hero.NextLevelRequiredXP = 39336725;
                        break;
                    }
                case 73:
                    {
                        hero.StartLevelRequiredXP = 39336725;
                        hero.NextLevelRequiredXP = 41696930;
                        break;
                    }
                case 74:
                    {
                        hero.StartLevelRequiredXP = 41696930;
                        hero.NextLevelRequiredXP = 44198745;
                        break;
                    }
                case 75:
                    {
                        hero.StartLevelRequiredXP = 44198745;
                        hero.NextLevelRequiredXP = 46850670;
                        break;
                    }
                case 76:
                    {
                        hero.StartLevelRequiredXP = 46850670;
                        hero.NextLevelRequiredXP = 49661710;
                        break;
                    }
                case 77:
                    {
                        hero.StartLevelRequiredXP = 49661710;
                        hero.NextLevelRequiredXP = 52641410;
                        break;
                    }
                case 78:
                    {
                        hero.StartLevelRequiredXP = 52641410;
                        hero.NextLevelRequiredXP = 55799895;
                        break;
                    }
                case 79:
                    {
                        hero.StartLevelRequiredXP = 55799895;
                        hero.NextLevelRequiredXP = 59147890;
                        break;
                    }
                // Level 80 spans 1774440, about half of the 3347995 spanned by level 79. Beyond it
                // each band is about 3 percent larger than the one before; level 81 spans 1827670
                // and level 82 spans 1882500.
                case 80:
                    {
                        hero.StartLevelRequiredXP = 59147890;
                        hero.NextLevelRequiredXP = 60922330;
                        break;
                    }
                case 81:
                    {
                        hero.StartLevelRequiredXP = 60922330;
                        hero.NextLevelRequiredXP = 62750000;
                        break;
                    }
                case 82:
                    {
                        hero.StartLevelRequiredXP = 62750000;
                        hero.NextLevelRequiredXP = 64632500;
                        break;
                    }
                case 83:
                    {
                        hero.StartLevelRequiredXP = 64632500;
                        hero.NextLevelRequiredXP = 66571475;
                        break;
                    }
                case 84:
                    {
                        hero.StartLevelRequiredXP = 66571475;
                        hero.NextLevelRequiredXP = 68568615;
                        break;
                    }
                case 85:
                    {
                        hero.StartLevelRequiredXP = 68568615;
                        hero.NextLevelRequiredXP = 70625675;
                        break;
                    }
                case 86:
                    {
                        hero.StartLevelRequiredXP = 70625675;
                        hero.NextLevelRequiredXP = 72744445;
                        break;
                    }
                case 87:
                    {
                        hero.StartLevelRequiredXP = 72744445;
                        hero.NextLevelRequiredXP = 74926780;
                        break;
                    }
                case 88:
                    {
                        hero.StartLevelRequiredXP = 74926780;
                        hero.NextLevelRequiredXP = 77174585;
                        break;
                    }
                case 89:
                    {
                        hero.StartLevelRequiredXP = 77174585;
                        hero.NextLevelRequiredXP = 79489820;
                        break;
                    }
                case 90:
                    {
                        hero.StartLevelRequiredXP = 79489820;
                        hero.NextLevelRequiredXP = 81874515;
                        break;
                    }
                case 91:
                    {
                        hero.StartLevelRequiredXP = 81874515;
                        hero.NextLevelRequiredXP = 84330750;
                        break;
                    }
                case 92:
                    {
                        hero.StartLevelRequiredXP = 84330750;
                        hero.NextLevelRequiredXP = 86860675;
                        break;
                    }
                case 93:
                    {
                        hero.StartLevelRequiredXP = 86860675;
                        hero.NextLevelRequiredXP = 89466495;
                        break;
                    }
                case 94:
                    {
                        hero.StartLevelRequiredXP = 89466495;
                        hero.NextLevelRequiredXP = 92150490;
                        break;
                    }
                case 95:
                    {
                        hero.StartLevelRequiredXP = 92150490;
                        hero.NextLevelRequiredXP = 94915005;
                        break;
                    }
                case 96:
                    {
                        hero.StartLevelRequiredXP = 94915005;
                        hero.NextLevelRequiredXP = 97762455;
                        break;
                    }
                case 97:
                    {
                        hero.StartLevelRequiredXP = 97762455;
                        hero.NextLevelRequiredXP = 100695325;
                        break;
                    }
                case 98:
                    {
                        hero.StartLevelRequiredXP = 100695325;
                        hero.NextLevelRequiredXP = 103716185;
                        break;
                    }
                // Level 99's next threshold, 106827675, is reused as level 100's start.
                case 99:
                    {
                        hero.StartLevelRequiredXP = 103716185;
                        hero.NextLevelRequiredXP = 106827675;
                        break;
                    }
                // Level 100 is the last table entry. Its start follows the same chaining as every
                // other level, but its next threshold is 0, which is below its own start, unlike
                // levels 1 to 99.
                case 100:
                    {
                        hero.StartLevelRequiredXP = 106827675;
                        hero.NextLevelRequiredXP = 0;
                        break;
                    }
                // Any CharLevel outside 1 to 100 lands here, such as 0, a negative number or 101.
                default:
                    {
                        // Outside the table the band starts at 0, as it does at level 1.
                        hero.StartLevelRequiredXP = 0;
                        // The next threshold here is far above the level 100 start of 106827675.
                        // The literal exceeds the 32-bit int range, so the property's type must be
                        // wide enough to hold it.
                        hero.NextLevelRequiredXP = 999999999999;
                        break;
                    }
            }
        }
    }
}
