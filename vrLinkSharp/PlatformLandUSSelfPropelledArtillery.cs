/*
 * Gives the single US self-propelled artillery platform the integer code 3.
 */
namespace lorsaRen
{
    public enum PlatformLandUSSelfPropelledArtillery
    {
        M109 = 3
    }
}
