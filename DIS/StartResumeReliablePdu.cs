/*
 * Wraps a datagram as a StartResumeReliablePdu; no fields are decoded here.
 */
namespace DIS
{
    public class StartResumeReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new StartResumeReliablePdu(d);
        }

        public StartResumeReliablePdu(Datagram d): base(d) {}
    }
}
