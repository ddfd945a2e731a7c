/*
 * Wraps a datagram as a RemoveEntityReliablePdu; it reads no fields of its own.
 */
namespace DIS
{
    public class RemoveEntityReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RemoveEntityReliablePdu(d);
        }

        public RemoveEntityReliablePdu(Datagram d): base(d) {}
    }
}
