/*
 * Decodes a Detonation PDU by reading each field at a fixed byte position in the datagram on every
 * get. The firing, target, munition and event identifiers come first, 6 bytes apart from 12 to 30.
 * Velocity, location and munition type follow, then four 2-byte descriptors. The layout ends with
 * the entity-relative location, the result byte and the articulation count at byte 101.
 */
using Util;

namespace DIS {
  /// <summary>
  /// 5.3.4.4
  /// </summary>
    public class DetonationPdu : Pdu {

      public static Pdu create(Datagram d) {
        return new DetonationPdu(d);
      }

      public DetonationPdu(Datagram d)
        : base(d) {
      }

      public EntityIdentifier firingId
      {
          get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0); }
      }

      public EntityIdentifier targetId
      {
          get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 18, 0); }
      }

      public EntityIdentifier munitionId
      {
          get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 24, 0); }
      }

      public EntityIdentifier eventId
      {
          get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 30, 0); }
      }

      public Vector3 velocity
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 36, 0); }
      }

      /// <summary>
      /// Spans bytes 48–71, because munitionType starts at 72. That gives 8 bytes per component,
      /// against 4 for the Vector3 fields such as velocity at 36–47.
      /// </summary>
      public Vector3d location
      {
          get { return DecoderFactory.decode<Vector3d>(myData.bytes, 48, 0); }
      }

      public EntityType munitionType
      {
          get { return DecoderFactory.decode<EntityType>(myData.bytes, 72, 0); }
      }

      /// <summary>
      /// Warhead, fuse, quantity and rate are consecutive 2-byte values at 80, 82, 84 and 86. They
      /// follow the 8-byte munition type at 72.
      /// </summary>
      public ushort warhead
      {
          get { return DecoderFactory.decode<ushort>(myData.bytes, 80, 0); }
      }

      public ushort fuse
      {
          get { return DecoderFactory.decode<ushort>(myData.bytes, 82, 0); }
      }
      
      public ushort quantity
      {
          get { return DecoderFactory.decode<ushort>(myData.bytes, 84, 0); }
      }


      public ushort rate
      {
          get { return DecoderFactory.decode<ushort>(myData.bytes, 86, 0); }
      }

      public Vector3 entityLocation
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 88, 0); }
      }
      
      public byte result
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, 100, 0); }
      }

      /// <summary>
      /// This is the single byte right after result at 100.
      /// </summary>
      public byte artPartCount
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, 101, 0); }
      }
    }
}
