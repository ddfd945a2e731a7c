/*
 * Decodes a fire PDU lazily: every property decodes its field from a fixed offset in the datagram
 * bytes on each read, and nothing is cached. The fields are packed without gaps from byte 12
 * through the range field at 92.
 */
namespace DIS
{
    public class FirePdu : Pdu
    {
        public static Pdu create(Datagram d)
        {
            return new FirePdu(d);
        }

        public FirePdu(Datagram d): base(d) {}

        /// <summary>
        /// The four identifiers lie six bytes apart, at 12, 18, 24 and 30, and a 4-byte index
        /// follows at 36.
        /// </summary>
        public EntityIdentifier firingId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 12); }
        }

        public EntityIdentifier targetId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 18); }
        }

        public EntityIdentifier munitionId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 24); }
        }

        public EntityIdentifier eventId
        {
            get { return DecoderFactory.decode <EntityIdentifier> (myData.bytes, 30); }
        }

        public uint fireMissionIdx
        {
            get { return DecoderFactory.decode <uint> (myData.bytes, 36); }
        }

        /// <summary>
        /// Spans bytes 40 to 63, since munitionType begins at 64.
        /// </summary>
        public Util.Vector3d location
        {
            get { return DecoderFactory.decode <Util.Vector3d> (myData.bytes, 40); }
        }

        public EntityType munitionType
        {
            get { return DecoderFactory.decode<EntityType>(myData.bytes, 64); }
        }

        /// <summary>
        /// munitionType fills bytes 64 to 71, so the four 16-bit fields sit at 72, 74, 76 and 78.
        /// </summary>
        public ushort warhead
        {
            get { return DecoderFactory.decode <ushort> (myData.bytes, 72); }
        }

        public ushort fuse
        {
            get { return DecoderFactory.decode <ushort> (myData.bytes, 74); }
        }

        public ushort quantity
        {
            get { return DecoderFactory.decode <ushort> (myData.bytes, 76); }
        }

        public ushort rate
        {
            get { return DecoderFactory.decode <ushort> (myData.bytes, 78); }
        }

        /// <summary>
        /// Takes 12 bytes, 80 to 91, which is why range is read at 92.
        /// </summary>
        public Util.Vector3 velocity
        {
            get { return DecoderFactory.decode <Util.Vector3> (myData.bytes, 80); }
        }

        public float range
        {
            get { return DecoderFactory.decode <float> (myData.bytes, 92); }
        }
    }
}
