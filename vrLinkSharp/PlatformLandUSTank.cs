/*
 * Gives the single US tank platform name the integer code 1.
 */
namespace lorsaRen
{
    public enum PlatformLandUSTank
    {
        M1 = 1
    }
}
