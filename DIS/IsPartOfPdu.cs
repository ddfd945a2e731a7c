/*
 * Wraps a datagram as an IsPartOfPdu, with no fields beyond the base Pdu.
 */
namespace DIS
{
    public class IsPartOfPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new IsPartOfPdu(d);
        }

        public IsPartOfPdu(Datagram d): base(d) {}
    }
}
