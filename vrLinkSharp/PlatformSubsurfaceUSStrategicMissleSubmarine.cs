/*
 * Gives the single US strategic missile submarine name the integer code 1.
 */
namespace lorsaRen
{
    public enum PlatformSubsurfaceUSStrategicMissleSubmarine
    {
        SBBNOhio = 1
    }
}
