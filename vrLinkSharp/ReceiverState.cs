/*
 * Three receiver states, from OFF at 0 to receiving at 2.
 */
namespace lorsaRen
{
    public enum ReceiverState
    {
        OFF = 0,
        ON_NOT_RECEIVING = 1,
        ON_RECEIVING = 2
    }
}
