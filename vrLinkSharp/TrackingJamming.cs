/*
 * Tracking flag that is 1 when all targets are tracked and 0 otherwise.
 */
namespace lorsaRen
{
    public enum TrackingJamming
    {
        NotTrackingAllTargets = 0,
        TrackingAllTargets = 1
    }
}
