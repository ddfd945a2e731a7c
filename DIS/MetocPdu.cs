/*
 * Wraps a datagram as a MetocPdu, with no fields beyond the base.
 */
namespace DIS
{
    public class MetocPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new MetocPdu(d);
        }

        public MetocPdu(Datagram d): base(d) {}
    }
}
