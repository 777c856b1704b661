namespace Zenvodor.XQuestARPG1.Controllers.Enemies
{
    // One controller class per ally kind (EnemyStatsHelper.GetAllyController); the kinds differ
    // in stats, models and clips, not in the AI. The baron's daughter has her own file. The
    // SpellEvo demons are the allies summoned by the evocation spells.

    public class AllyDefaultknightController : AllyController { }
    public class AllyBarbarian1Controller : AllyController { }
    public class AllyWizard1Controller : AllyController { }
    public class AllyPaladin1Controller : AllyController { }
    public class AllyThief1Controller : AllyController { }
    public class AllyShaman1Controller : AllyController { }
    public class AllyDwarf1Controller : AllyController { }
    public class AllyBaronsoldierController : AllyController { }
    public class AllyTemplar1Controller : AllyController { }
    public class SpellEvoEvoicedemonController : AllyController { }
    public class SpellEvoEvofiredemonController : AllyController { }
}
