/*
 * Wraps a datagram as a RepairResponsePdu; no fields are decoded here.
 */
namespace DIS
{
    public class RepairResponsePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RepairResponsePdu(d);
        }

        public RepairResponsePdu(Datagram d): base(d) {}
    }
}
