/*
 * Wraps a datagram as a TimeAndDatePdu, with no fields beyond the base.
 */
namespace DIS
{
    public class TimeAndDatePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new TimeAndDatePdu(d);
        }

        public TimeAndDatePdu(Datagram d): base(d) {}
    }
}
