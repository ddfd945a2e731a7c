/*
 * Reads a signal PDU's radio reference identifier from byte 12 and its 16-bit radio number from
 * byte 18, decoding them again on every property read.
 */
namespace DIS
{
    public class SignalPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new SignalPdu(d);
        }

        public SignalPdu(Datagram d): base(d) {}

        public EntityIdentifier radioReferenceID
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 12); }
        }

        public ushort radioNumber
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 18); }
        }
    }
}
