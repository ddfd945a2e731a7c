/*
 * Wraps a datagram as an EventReportPdu, adding no fields to the base Pdu.
 */
namespace DIS
{
    public class EventReportPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new EventReportPdu(d);
        }

        public EventReportPdu(Datagram d): base(d) {}
    }
}
