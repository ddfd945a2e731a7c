/*
 * Gives the one USSR towed artillery platform name the integer code 3.
 */
namespace lorsaRen
{
    public enum PlatformLandUSSRSelfTowedArtillery
    {
        D20 = 3
    }
}
