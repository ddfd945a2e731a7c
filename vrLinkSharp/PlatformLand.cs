/*
 * Land platform categories 1 to 10, from tanks and fighting vehicles through artillery and utility
 * vehicles to mortars.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2019 6.2.67
    /// </summary>
    public enum PlatformLand
    {
        /// <summary>
        /// There is no zero member, so a default-initialised field of this type holds 0, which has
        /// no name. Utility vehicles come in small and large, wheeled and tracked pairs at 6 to 9.
        /// </summary>
        Tank                                    =   1,
        // '1' Tank,
        ArmoredFightingVehicle                  =   2,
        // '2' Armored-Fighting-Vehicle,
        ArmoredUtilityVehicle                   =   3,
        // '3' Armored-Utility-Vehicle,
        SelfPropelledArtillery                  =   4,
        // '4' Self-Propelled-Artillery,
        TowedArtillery                          =   5,
        // '5' Towed-Artillery,
        SmallWheeledUtilityVehicle              =   6,
        // '6' Small-Wheeled-Utility-Vehicle,
        LargeWheeledUtilityVehicle              =   7,
        // '7' Large-Wheeled-Utility-Vehicle,
        SmallTrackedUtilityVehicle              =   8,
        // '8' Small-Tracked-Utility-Vehicle,
        LargeTrackedUtilityVehicle              =   9,
        // '9' Large-Tracked-Utility-Vehicle,
        Mortar                                  =   10
        // '10' Mortar
    }
}
