/*
 * Wraps a datagram as a ResupplyOfferPdu; no fields are decoded here.
 */
namespace DIS
{
    public class ResupplyOfferPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new ResupplyOfferPdu(d);
        }

        public ResupplyOfferPdu(Datagram d): base(d) {}
    }
}
