/*
 * Platform domain codes 0 to 5 (other, land, air, surface, subsurface and space), in the same
 * order as the life form, cultural feature and environmental domains.
 */
namespace lorsaRen
{
    public enum PlatformDomain
    {
        PlatformDomainOther                     =   0,
        // '0'  Platform-Domain-Other,
        PlatformDomainLand                      =   1,
        // '1' Platform-Domain-Land,
        PlatformDomainAir                       =   2,
        // '2' Platform-Domain-Air,
        PlatformDomainSurface                   =   3,
        // '3' Platform-Domain-Surface,
        PlatformDomainSubsurface                =   4,
        // '4' Platform-Domain-Subsurface,
        PlatformDomainSpace                     =   5
        // '5' Platform-Domain-Space
    }
}
