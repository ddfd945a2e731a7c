/*
 * Environmental domain codes 0 to 5, in the same order as the cultural feature, life form and
 * platform domain enums: other, land, air, surface, subsurface and space.
 */
namespace lorsaRen {
    public enum EnvironmentalDomain    {
        EnvironmentalDomainOther                =   0,
        // '0'  Environmental-Domain-Other,
        EnvironmentalDomainLand                 =   1,
        // '1' Environmental-Domain-Land,
        EnvironmentalDomainAir                  =   2,
        // '2' Environmental-Domain-Air,
        EnvironmentalDomainSurface              =   3,
        // '3' Environmental-Domain-Surface,
        EnvironmentalDomainSubsurface           =   4,
        // '4' Environmental-Domain-Subsurface,
        EnvironmentalDomainSpace                =   5
        // '5' Environmental-Domain-Space
    }
}
