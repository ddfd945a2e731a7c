/*
 * Three transmit states, from OFF at 0 up to ON at 2.
 */
namespace lorsaRen
{
    public enum TransmitState
    {
        OFF = 0,
        RADIO_ON_NOT_TRANSMITTING = 1,
        ON = 2
    }
}
