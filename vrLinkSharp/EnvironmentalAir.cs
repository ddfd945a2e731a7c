/*
 * Air environmental codes 0 to 5: smoke, fog, plain cloud, and cloud with rain or snow falling,
 * with zero for other.
 */
namespace lorsaRen {
    public enum EnvironmentalAir    {
        EnvironmentalDomainAirOther         =   0,
        // '0'  Environmental-Domain-Air-Other,
        Smoke                               =   1,
        // '1' Smoke,
        Fog                                 =   2,
        // '2' Fog,
        Cloud                               =   3,
        // '3' Cloud,
        CloudWithRainFalling                =   4,
        // '4' Cloud-With-Rain-falling,
        CloudWithSnowFalling                =   5
        // '5' Cloud-With-Snow-Falling
    }
}
