/*
 * Bridge subtypes 0 to 6, grouped by construction (concrete, truss and suspension), with a
 * two-lane code followed by a four-lane code for each.
 */
namespace lorsaRen
{
    /// <summary>
    /// SISO-REF-010-2012 Table 21, Sec 4.5.3.1.5
    /// </summary>
    public enum LandCulturalFeatureBridge    {
        /// <summary>
        /// Zero is other. From 1 upward, each odd code is two-lane and the next even code is the
        /// four-lane form of the same construction; for example, 3 is truss two-lane and 4 is truss
        /// four-lane.
        /// </summary>
        LandCulturalFeatureBridgeOther                      =   0,
        // '0'  Land-Cultural-Feature-Bridge-Other,
        LandCulturalFeatureBridgeConcreteTwoLane            =   1,
        // '1' Land-Cultural-Feature-Bridge-Concrete-Two-Lane,
        LandCulturalFeatureBridgeConcreteFourLane           =   2,
        // '2' Land-Cultural-Feature-Bridge-Concrete-Four-Lane,
        LandCulturalFeatureBridgeTrussTwoLane               =   3,
        // '3' Land-Cultural-Feature-Bridge-Truss-Two-Lane,
        LandCulturalFeatureBridgeTrussFourLane              =   4,
        // '4' Land-Cultural-Feature-Bridge-Truss-Four-Lane,
        LandCulturalFeatureBridgeSuspensionTwoLane          =   5,
        // '5' Land-Cultural-Feature-Bridge-Suspension-Two-Lane,
        LandCulturalFeatureBridgeSuspensionFourLane         =   6
        // '6' Land-Cultural-Feature-Bridge-Suspension-Four-Lane
    }
}
