/*
 * Wraps a datagram as a ResupplyReceivedPdu; it decodes no fields itself.
 */
namespace DIS
{
    public class ResupplyReceivedPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new ResupplyReceivedPdu(d);
        }

        public ResupplyReceivedPdu(Datagram d): base(d) {}
    }
}
