/*
 * Wraps a set data PDU and exposes only the receiving entity identifier, which is decoded from
 * byte 18; bytes 12 to 17 are not read.
 */
namespace DIS
{
    public class SetDataPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new SetDataPdu(d);
        }

        public SetDataPdu(Datagram d): base(d) {}

        public EntityIdentifier receivingEntityID
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 18); }
        }
    }
}
