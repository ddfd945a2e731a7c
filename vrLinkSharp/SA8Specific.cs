/*
 * Gives the single SA8 specific variant the integer code 1.
 */
namespace lorsaRen
{
    public enum SA8Specific
    {
        SpecificSA8 = 1
    }
}
