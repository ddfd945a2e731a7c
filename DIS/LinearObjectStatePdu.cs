/*
 * Wraps a datagram as a LinearObjectStatePdu; no fields are decoded here.
 */
namespace DIS
{
    public class LinearObjectStatePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new LinearObjectStatePdu(d);
        }

        public LinearObjectStatePdu(Datagram d): base(d) {}
    }
}
