/*
 * Gives typed access to the DIS PDU header fields of a received datagram by reading its bytes at
 * fixed offsets. Nothing is cached: each property reads the bytes on every access, so a datagram
 * too short for a field throws only when that field is read.
 */
namespace DIS
{
    /// <summary>
    /// Base of all PDUs: the 12 byte PDU header (DIS 7, 6.2.66) over the received datagram
    /// </summary>
    public class Pdu
    {
        public Pdu(Datagram d)
        {
            myData = d;
        }

        public Datagram datagram
        {
            get { return myData; }
        }

        public byte protocolVersion
        {
            get { return myData.bytes[0]; }
        }

        public byte pduType
        {
            get { return myData.bytes[2]; }
        }

        public uint timestamp
        {
            get { return Util.BigEndianConverter.ReadUInt32(myData.bytes, 4); }
        }

        public ushort length
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 8); }
        }

        public byte status
        {
            get { return myData.bytes[10]; }
        }

        protected Datagram myData;
    }
}
