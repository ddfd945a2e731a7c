/*
 * Cultural feature domain codes from 0 for other through land, air, surface and subsurface to 5
 * for space. Each member's comment keeps its hyphenated text label.
 */
namespace lorsaRen {
    public enum CulturalFeatureDomain {
        CulturalFeatureDomainOther          = 0,
        // '0'  CulturalFeatureDomain-Other,
        CulturalFeatureDomainLand           = 1,
        // '1' CulturalFeatureDomain-Land,
        CulturalFeatureDomainAir            = 2,
        // '2' CulturalFeatureDomain-Air,
        CulturalFeatureDomainSurface        = 3,
        // '3' CulturalFeatureDomain-Surface,
        CulturalFeatureDomainSubsurface     = 4,
        // '4' CulturalFeatureDomain-Subsurface,
        CulturalFeatureDomainSpace          = 5,
        // '5' CulturalFeatureDomain-Space
    }
}
