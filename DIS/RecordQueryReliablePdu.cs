/*
 * Wraps a datagram as a RecordQueryReliablePdu; no fields are decoded here.
 */
namespace DIS
{
    public class RecordQueryReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RecordQueryReliablePdu(d);
        }

        public RecordQueryReliablePdu(Datagram d): base(d) {}
    }
}
