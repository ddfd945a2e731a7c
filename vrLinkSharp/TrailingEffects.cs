/*
 * Trailing effect sizes ranked from NONE at 0 to LARGE at 3.
 */
namespace lorsaRen
{
    public enum TrailingEffects
    {
        NONE = 0,
        SMALL = 1,
        MEDIUM = 2,
        LARGE = 3
    }
}
