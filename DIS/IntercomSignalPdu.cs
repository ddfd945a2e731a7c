/*
 * Wraps a datagram as an IntercomSignalPdu; it decodes no fields of its own.
 */
namespace DIS
{
    public class IntercomSignalPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new IntercomSignalPdu(d);
        }

        public IntercomSignalPdu(Datagram d): base(d) {}
    }
}
