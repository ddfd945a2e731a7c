/*
 * Wraps a datagram as a MinefieldResponseNackPdu; it exposes no fields of its own.
 */
namespace DIS
{
    public class MinefieldResponseNackPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new MinefieldResponseNackPdu(d);
        }

        public MinefieldResponseNackPdu(Datagram d): base(d) {}
    }
}
