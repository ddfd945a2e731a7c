/*
 * Land cultural feature categories from 0 to 20. The bridge, building and obstacle categories, 1,
 * 2 and 5, each have a subtype enum of their own that names specific features.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2019 Table 20, Sec 4.5.3.1.5
    /// </summary>
    public enum LandCulturalFeature {
        /// <summary>
        /// Zero stands for any land feature that has no code here.
        /// </summary>
        LandCulturalFeatureOther                =   0,
        // '0'  Land-Cultural-Feature-Other,
        LandCulturalFeatureBridge               =   1,
        // '1' Land-Cultural-Feature-Bridge,
        LandCulturalFeatureBuilding             =   2,
        // '2' Land-Cultural-Feature-Building,
        LandCulturalFeatureTracks               =   3,
        // '3' Land-Cultural-Feature-Tracks,
        LandCulturalFeatureCrater               =   4,
        // '4' Land-Cultural-Feature-Crater,
        LandCulturalFeatureObstacle             =   5,
        // '5' Land-Cultural-Feature-Obstacle,
        LandCulturalFeatureFlagsMarkers         =   6,
        // '6' Land-Cultural-Feature-Flags-Markers,
        LandCulturalFeaturePreparedPositions    =   7,
        // '7' Land-Cultural-Feature-Prepared-Positions,
        LandCulturalFeatureUndergroundFacility  =   8,
        // '8' Land-Cultural-Feature-Underground-Facility,
        LandCulturalFeatureSSMSite              =   9,
        // '9' Land-Cultural-Feature-SSM-Site,
        LandCulturalFeatureRunway               =   10,
        // '10' Land-Cultural-Feature-Runway
        LandCulturalFeatureSAMSite              =   11,
        // '11' Land-Cultural-Feature-SAM-Site
        LandCulturalFeatureNuclearPowerPlant    =   12,
        // '12' Land-Cultural-Feature-Nuclear-Power-Plant
        LandCulturalFeatureRailyard             = 13,

        /// Vol 2 app g Cult Feat full text names then shortname
        LandCulturalFeatureCampLejeuneMOUTCTF   = 14, //'14' Land-Cultural-Feature-Camp-Lejeune-MOUTCTF,
        /// <summary>
        /// Codes 15 to 20 continue after 14 without gaps, so every integer from 0 to 20 has a name.
        /// </summary>
        LandCulturalFeaturePOLStorageTank       = 15, //'15' Land-Cultural-Feature-POL-Storage-Tank,
        LandCulturalFeatureCargoContainer       = 16, //'16' Land-Cultural-Feature-Cargo-Container,
        LandCulturalFeatureTower                = 17, //'17' Land-Cultural-Feature-Tower,
        LandCulturalFeatureAAASite              = 18, //'18' Land-Cultural-Feature-AAA-Site,
        LandCulturalFeatureBridgeSpan           = 19, //'19' Land-Cultural-Feature-Bridge-Span,
        /// <summary>
        /// Road element 20 is the highest code. A larger integer cast to this enum keeps its number
        /// but has no name, and Enum.IsDefined returns false for it.
        /// </summary>
        LandCulturalFeatureRoadElement          = 20 //'20' Land-Cultural-Feature-Road-Element  
    }

}
