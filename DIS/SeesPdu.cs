/*
 * Wraps a datagram as a SeesPdu, with no fields beyond the base.
 */
namespace DIS
{
    public class SeesPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new SeesPdu(d);
        }

        public SeesPdu(Datagram d): base(d) {}
    }
}
