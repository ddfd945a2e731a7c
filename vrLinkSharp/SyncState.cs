/*
 * Two synchronization levels coded 1 and 2, so code 0 has no name.
 */
namespace lorsaRen
{
    public enum SyncState
    {
        COURSE = 1,
        FINE = 2
    }
}
