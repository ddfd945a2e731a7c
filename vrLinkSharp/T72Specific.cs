/*
 * Gives the single T72 specific variant the integer code 1.
 */
namespace lorsaRen
{
    public enum T72Specific
    {
        BasicT72 = 1
    }
}
