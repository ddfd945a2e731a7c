/*
 * Lists outcome kinds as contiguous codes from 0 through 21.
 */
namespace lorsaRen
{
    public enum ResultType
    {
        OTHER = 0,
        ENTITYIMPACT = 1,
        ENTITYPROXIMATE = 2,
        GROUNDIMPACT = 3,
        GROUNDPROXIMATE = 4,
        DETONATION = 5,
        NONE = 6,
        /// <summary>
        /// From here on, effects come in small, medium and large runs, such as 7 to 9.
        /// </summary>
        HE_SMALL = 7,
        HE_MEDIUM = 8,
        HE_LARGE = 9,
        ARMORPEIRCING = 10,
        DIRTBLAST_SMALL = 11,
        DIRTBLAST_MEDIUM = 12,
        DIRTBLAST_LARGE = 13,
        WATERBLAST_SMALL = 14,
        WATERBLAST_MEDIUM = 15,
        WATERBLAST_LARGE = 16,
        CLEARINGLINECHARGE = 17,
        ENVIRONMENTALOBJECTIMPACT = 18,
        ENVIRONMENTALOBJECTPROXIMATE = 19,
        WATERIMPACT = 20,
        AIRBURST = 21
    }
}
