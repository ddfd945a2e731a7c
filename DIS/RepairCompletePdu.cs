/*
 * Wraps a datagram as a RepairCompletePdu; no fields are decoded here.
 */
namespace DIS
{
    public class RepairCompletePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RepairCompletePdu(d);
        }

        public RepairCompletePdu(Datagram d): base(d) {}
    }
}
