/*
 * Gives the single US carrier platform name the integer code 4.
 */
namespace lorsaRen
{
    public enum PlatformSurfaceUSCarrier
    {
        CV59 = 4
    }
}
