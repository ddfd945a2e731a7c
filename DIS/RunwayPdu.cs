/*
 * Wraps a datagram as a RunwayPdu, with no fields beyond the base.
 */
namespace DIS
{
    public class RunwayPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RunwayPdu(d);
        }

        public RunwayPdu(Datagram d): base(d) {}
    }
}
