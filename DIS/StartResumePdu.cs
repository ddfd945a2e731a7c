/*
 * Wraps a datagram as a StartResumePdu, with no fields beyond the base.
 */
namespace DIS
{
    public class StartResumePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new StartResumePdu(d);
        }

        public StartResumePdu(Datagram d): base(d) {}
    }
}
