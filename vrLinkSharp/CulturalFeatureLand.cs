namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2019 Sec 4.4.1.8 Cultural Features.
    /// </summary>
    public enum CulturalFeatureLand {
        /// <summary>
        /// Values are sparse and there is no zero member. A default CulturalFeatureLand field and
        /// gaps such as 2 to 6 have no name.
        /// </summary>
        BridgeConcreteTwoLane           =   1,
        // '1' Bridge-Concrete-Two-Lane,
        BuildingOneStory                =   7,
        // '7' Building-One-Story,
        BuildingTwoStory                =   8,
        // '8' Building-Two-Story,
        BuildingThreeStory              =   9,
        // '9' Building-Three-Story,
        BuildingFourStory               =   10,
        // '10' Building-Four-Story,
        DragonsTeeth                    =   20,
        // '20' Dragons-Teeth,
    }
}
