/*
 * Wraps a datagram as a StopFreezeReliablePdu; no fields are decoded here.
 */
namespace DIS
{
    public class StopFreezeReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new StopFreezeReliablePdu(d);
        }

        public StopFreezeReliablePdu(Datagram d): base(d) {}
    }
}
