/*
 * Air platform categories, followed by enums of specific aircraft, each for one country and
 * category such as US attack helicopter. Members of the category enum are declared out of numeric
 * order, so declaration order does not follow value.
 */
namespace lorsaRen {
    /// <summary>
    /// Electronic warfare 6 and reconnaissance 8 come after the helicopter codes 20 to 22, and
    /// unmanned air vehicle is 50.
    /// </summary>
    public enum PlatformAir            {
        Fighter                     = 1,
        // '1' Fighter,
        Attack                      = 2,
        // '2' Attack,
        Bomber                      = 3,
        // '3' Bomber,
        Cargo                       = 4,
        // '4' Cargo,
        AntiSubmarinePatrol         = 5,
        // '5' Anti-Submarine-Patrol,
        AttackHelicopter            = 20,
        // '20' Attack-Helicopter,
        UtilityHelicopter           = 21,
        // '21' Utility-Helicopter,
        SeaGoingHelicopter          = 22,
        // '22' Sea-Going-Helicopter,
        ElectronicWarfare           = 6,
        // '6' Electronic-Warfare,
        UnmannedAirVehicle          = 50, // 0x32
        // '50' Unmanned-Air-Vehicle,
        Reconnaisance               = 8,
        // '8' Reconnaisance,
        SpecialOperations           = 25
        // '25' Special-Operations
    }
    /// <summary>
    /// Currently only one kind of country 
    /// </summary>
    public enum PlatformAirFranceUtilityHelicopter {
        Gazelle = 6
    }
    public enum PlatformAirUSAttack    {
        A10 = 4
    }
    public enum PlatformAirUSAttackHelicopter    {
        AH64    =   1,
        // '1' AH-64,
        AH1W    =   2,
        // '2' AH-1W,
        RAH66   =   3
        // '3' RAH-66
    }
    /// <summary>
    /// KC130 and C130 share the value 1, so they are aliases. A stored 1 converts back to only one
    /// of the two names, and comparisons cannot tell them apart.
    /// </summary>
    public enum PlatformAirUSCargo    {
        KC130   =   1,
        // '1' KC-130,
        C130    =   1
        // '1' C-130
    }
    /// <summary>
    /// F15 and F15E both equal 5, and once stored as a number they likewise cannot be told apart.
    /// </summary>
    public enum PlatformAirUSFighter    {
        F117    =   1,
        // '1' F-117, //also F117A and F117N per vol 1 table 3.4 s
        F16     =   3,
        // '3' F-16,
        F15     =   5,
        // '5' F-15,
        F15E   =   5,
        F18    =   9
        // '9' F-18
    }
    public enum PlatformAirUSObservationHelicopter    {
        OH58    =   1
        // '1' OH - 58
    }
    public enum PlatformAirUSSRAttack    {
        SU25    =   8
    }
    public enum PlatformAirUSSRAttackHelicopter    {
        MI28    =   1,
        // '1' MI-28,
        MI24    =   2
        // '2' MI-24
    }
    public enum PlatformAirUSSRBomber    {
        TU26    =   3,
        // '3' TU-26,
        TU95    =   5
        // '5' TU-95
    }
    public enum PlatformAirUSSRFighter    {
        MiG29   =   2,
        // '2' MiG-29,
        MiG23   =   5
        // '5' MiG-23
    }
    public enum PlatformAirUSSpecialOperations    {
        MH60   =   1,
        // '1' MH-60,
        MH53   =   3
        // '3' MH-53
    }
    /// <summary>
    /// UAV uses zero, the default value of any enum field, so an unset field of this type reads as
    /// UAV.
    /// </summary>
    public enum PlatformAirUSUnmannedAirVehicle    {
        UAV     =   0
    }
}
