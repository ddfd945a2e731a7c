/*
 * Wraps a datagram as a MinefieldStatePdu; no fields are decoded here.
 */
namespace DIS
{
    public class MinefieldStatePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new MinefieldStatePdu(d);
        }

        public MinefieldStatePdu(Datagram d): base(d) {}
    }
}
