/*
 * Wraps a datagram as a RemoveEntityPdu; it reads no fields of its own.
 */
namespace DIS
{
    public class RemoveEntityPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RemoveEntityPdu(d);
        }

        public RemoveEntityPdu(Datagram d): base(d) {}
    }
}
