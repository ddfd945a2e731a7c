/*
 * Wraps a datagram as a StopFreezePdu, with no fields beyond the base.
 */
namespace DIS
{
    public class StopFreezePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new StopFreezePdu(d);
        }

        public StopFreezePdu(Datagram d): base(d) {}
    }
}
