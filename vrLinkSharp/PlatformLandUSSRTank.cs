/*
 * Maps two USSR tank names to the integer codes 2 and 3.
 */
namespace lorsaRen
{
    public enum PlatformLandUSSRTank
    {
        T72 = 2,
        T64 = 3
    }
}
