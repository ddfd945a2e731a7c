/*
 * Crypto system codes 0 to 7, with zero reserved for other systems.
 */
namespace lorsaRen
{
    /// <summary>
    /// Vol 2 Table 3.6.4 cc
    /// </summary>
    public enum CryptoSystem {
        OTHER = 0,
        KY_28 = 1,
        VINSON = 2,
        NSVE = 3,
        WSVE = 4,
        SINGARS_ICOM = 5,
        KY_75 = 6,
        KY_100 = 7

    }
}
