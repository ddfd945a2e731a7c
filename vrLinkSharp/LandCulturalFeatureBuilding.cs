/*
 * Building subtypes by storey count. For codes 1 to 10 the code equals the number of storeys, so 4
 * is a four-storey building.
 */
namespace lorsaRen
{
    /// <summary>
    /// The values run without gaps from 0 to 10, so a storey count above ten has no named member.
    /// </summary>
    public enum LandCulturalFeatureBuilding    {
        /// <summary>
        /// Zero is the other code, not a building with no storeys.
        /// </summary>
        LandCulturalFeatureBuildingOther                =   0,
        // '0'  Land-Cultural-Feature-Building-Other,
        LandCulturalFeatureBuildingOneStory             =   1,
        // '1' Land-Cultural-Feature-Building-One-Story,
        LandCulturalFeatureBuildingTwoStory             =   2,
        // '2' Land-Cultural-Feature-Building-Two-Story,
        LandCulturalFeatureBuildingThreeStory           =   3,
        // '3' Land-Cultural-Feature-Building-Three-Story,
        LandCulturalFeatureBuildingFourStory            =   4,
        // '4' Land-Cultural-Feature-Building-Four-Story,
        LandCulturalFeatureBuildingFiveStory            =   5,
        // '5' Land-Cultural-Feature-Building-Five-Story,
        LandCulturalFeatureBuildingSixStory             =   6,
        // '6' Land-Cultural-Feature-Building-Six-Story,
        LandCulturalFeatureBuildingSevenStory           =   7,
        // '7' Land-Cultural-Feature-Building-Seven-Story,
        LandCulturalFeatureBuildingEightStory           =   8,
        // '8' Land-Cultural-Feature-Building-Eight-Story,
        LandCulturalFeatureBuildingNineStory            =   9,
        // '9' Land-Cultural-Feature-Building-Nine-Story,
        LandCulturalFeatureBuildingTenStory             =   10
        // '10' Land-Cultural-Feature-Building-Ten-Story
    }
}
