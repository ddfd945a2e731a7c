/*
 * Tent position, with not extended as 0 and extended as 1.
 */
namespace lorsaRen
{
    public enum Tent
    {
        NOT_EXTENDED = 0,
        EXTENDED = 1
    }
}
