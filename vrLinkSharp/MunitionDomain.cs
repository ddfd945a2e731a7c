/*
 * Munition domain codes 0 to 10, plus seven small enums, one for each domain from anti-air to
 * battlefield support. Each small enum splits its domain into guided 1 and unguided 2.
 */
namespace lorsaRen
{
    /// <summary>
    /// Guided is 1 and unguided is 2 in all seven of these enums, so a value read as one of them
    /// can be cast to another.
    /// </summary>
    public enum MunitionAntiAir {
        MunitionGuided      =   1,
        MunitionUnguided    =   2
    }
    public enum MunitionAntiArmor {
        AntiArmorGuided     =   1,
        AntiArmorUnguided   =   2
    }
    public enum MunitionAntiPersonnel {
        AntiPersonnelGuided     =   1,
        AntiPersonnelUnguided   =   2
    }
    public enum MunitionAntiRadar {
        AntiRadarGuided     =   1,
        AntiRadarUnguided   =   2
    }
    public enum MunitionAntiShip {
        AntiShipGuided      =   1,
        AntiShipUnguided    =   2
    }
    public enum MunitionAntiSubmarine {
        AntiSubmarineGuided     =   1,
        AntiSubmarineUnguided   =   2
    }
    public enum MunitionBattlefieldSupport {
        BattlefieldSupportGuided    =   1,
        BattlefieldSupportUnguided  =   2
    }
    /// <summary>
    /// The domain codes do not follow the declaration order of the guided enums above;
    /// anti-personnel is 8 while anti-radar is 4. A domain must therefore be matched by value, not
    /// by position.
    /// </summary>
    public enum MunitionDomain {
        MunitionDomainOther     =   0,
        AntiAir                 =   1,
        AntiArmor               =   2,
        AntiGuidedMunition      =   3,
        AntiRadar               =   4,
        AntiSatellite           =   5,
        AntiShip                =   6,
        AntiSubmarine           =   7,
        AntiPersonnel           =   8,
        BattlefieldSupport      =   9,
        Strategic               =   10
    }
}
