/*
 * Wraps a datagram as an IntercomControlPdu; it decodes no fields of its own.
 */
namespace DIS
{
    public class IntercomControlPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new IntercomControlPdu(d);
        }

        public IntercomControlPdu(Datagram d): base(d) {}
    }
}
