/*
 * Life form domain codes 0 to 5, in the same order as the platform, environmental and cultural
 * feature domains, so 1 is land, 2 is air and 5 is space.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2012 Sec 4.5.3.1.3
    /// </summary>
    public enum LifeFormDomain {
        /// <summary>
        /// Zero is other.
        /// </summary>
        LifeFormDomainOther                     =   0,
        // '0'  Life-Form-Domain-Other,
        LifeFormDomainLand                      =   1,
        // '1' Life-Form-Domain-Land,
        LifeFormDomainAir                       =   2,
        // '2' Life-Form-Domain-Air,
        LifeFormDomainSurface                   =   3,
        // '3' Life-Form-Domain-Surface,
        LifeFormDomainSubsurface                =   4,
        // '4' Life-Form-Domain-Subsurface,
        LifeFormDomainSpace                     =   5
        // '5' Life-Form-Domain-Space
    }
}
