/*
 * Wraps a datagram as an EventReportReliablePdu; it reads no fields of its own.
 */
namespace DIS
{
    public class EventReportReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new EventReportReliablePdu(d);
        }

        public EventReportReliablePdu(Datagram d): base(d) {}
    }
}
