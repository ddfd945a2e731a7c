/*
 * Maps USSR self-propelled and air-defence platform names to integer codes, with two names sharing
 * code 19.
 */
namespace lorsaRen
{
    public enum PlatformLandUSSRSelfPropelledArtillery
    {
        SS1ScudMissileLauncher = 10,
        ZSU23_4 = 18,
        SA6Launcher = 19, 
        SAMSite = 19,   // alternate name
        SA10FlapLidRadar = 42,
        SA8LauncherRadar = 41
    }
}
