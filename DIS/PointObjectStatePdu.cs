/*
 * Wraps a datagram as a PointObjectStatePdu and, during construction, opens a MemoryStream over
 * the datagram bytes with a big-endian reader on top of it.
 */
namespace DIS
{
    public class PointObjectStatePdu : Pdu
    {
        private System.IO.MemoryStream myMemoryStream;
        private Util.BigEndianBinaryReader myReader;
        public static Pdu create(Datagram d)
        {
            return new PointObjectStatePdu(d);
        }

        public PointObjectStatePdu(Datagram d): base(d) 
        {
            myMemoryStream = new System.IO.MemoryStream(myData.bytes);
            myReader = new Util.BigEndianBinaryReader(myMemoryStream); 
        }
    }
}
