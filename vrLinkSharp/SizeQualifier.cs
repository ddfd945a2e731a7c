/*
 * Size grades step by 20 from 0 to 100, with 0 meaning other.
 */
namespace lorsaRen
{
    public enum SizeQualifier
    {
        Other = 0,
        VerySmall = 20,
        Small = 40,
        Medium = 60,
        Large = 80,
        VeryLarge = 100
    }
}
