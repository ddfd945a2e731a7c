/*
 * Gives the single US guided missile frigate name the integer code 1.
 */
namespace lorsaRen
{
    public enum PlatformSurfaceUSGuidedMissleFrigate
    {
        FFG7 = 1
    }
}
