/*
 * Decodes a relative location PDU field by field from fixed datagram offsets on each property
 * read. The fields are two entity identifiers, an algorithm byte, a position, four vectors and
 * four 16-bit values that end at byte 106.
 */
namespace DIS
{
    public class RelativeLocationPdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new RelativeLocationPdu(d);
        }

        public RelativeLocationPdu(Datagram d): base(d) {}

        public EntityIdentifier entityId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 12); }
        }

        public EntityIdentifier hostId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 18); }
        }

        /// <summary>
        /// Bytes 25 and 26 are not read; relativeLocation starts at 27.
        /// </summary>
        public byte relativeAlgorithm
        {
            get { return myData.bytes[24]; }
        }

        /// <summary>
        /// Covers bytes 27 to 50, since relativeVelocity begins at 51.
        /// </summary>
        public Util.Vector3d relativeLocation
        {
            get { return DecoderFactory.decode <Util.Vector3d> (myData.bytes, 27); }
        }

        /// <summary>
        /// The four vectors are 12 bytes each and sit back to back at 51, 63, 75 and 87, so the
        /// last one ends at 98.
        /// </summary>
        public Util.Vector3 relativeVelocity
        {
            get { return DecoderFactory.decode <Util.Vector3> (myData.bytes, 51); }
        }

        public Util.Vector3 relativeAcceleration
        {
            get { return DecoderFactory.decode <Util.Vector3> (myData.bytes, 63); }
        }

        public Util.Vector3 relativeOrientation
        {
            get { return DecoderFactory.decode <Util.Vector3> (myData.bytes, 75); }
        }

        public Util.Vector3 relativeRotationalVelocity
        {
            get { return DecoderFactory.decode <Util.Vector3> (myData.bytes, 87); }
        }

        /// <summary>
        /// The four 16-bit fields sit at 99, 101, 103 and 105, two bytes apart.
        /// </summary>
        public ushort nature
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 99); }
        }

        public ushort partPosition
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 101); }
        }

        public ushort stationName
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 103); }
        }

        public ushort stationNumber
        {
            get { return Util.BigEndianConverter.ReadUInt16(myData.bytes, 105); }
        }
    }
}
