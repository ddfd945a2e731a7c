/*
 * Gives the single SA10 specific variant the integer code 1.
 */
namespace lorsaRen
{
    public enum SA10Specific
    {
        SpecificSA10 = 1
    }
}
