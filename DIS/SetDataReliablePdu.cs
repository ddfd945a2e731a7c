/*
 * Wraps a datagram as a SetDataReliablePdu; no fields are decoded here.
 */
namespace DIS
{
    public class SetDataReliablePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new SetDataReliablePdu(d);
        }

        public SetDataReliablePdu(Datagram d): base(d) {}
    }
}
