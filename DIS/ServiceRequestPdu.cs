/*
 * Wraps a datagram as a ServiceRequestPdu; no fields are decoded here.
 */
namespace DIS
{
    public class ServiceRequestPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new ServiceRequestPdu(d);
        }

        public ServiceRequestPdu(Datagram d): base(d) {}
    }
}
