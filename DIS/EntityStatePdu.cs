/*
 * Decodes an Entity State PDU by reading each field from the datagram bytes at a fixed offset
 * whenever the property is read. The layout runs from the entity identifier at 12 to capabilities
 * at 140. It then continues with a run of articulated part records, whose count comes from the
 * byte at 19. Fields are contiguous except byte 128, which no property reads. Every get decodes
 * again, so repeated reads cost repeated decoding.
 */
using System;
using Util;

namespace DIS
{
    /// <summary>
    /// 29.4.2
    /// </summary>
    public class EntityStatePdu : Pdu
    {
      public static Pdu create(Datagram d) {
        return new EntityStatePdu(d);
      }

      public EntityStatePdu(Datagram d) : base(d) {
      }

      public EntityIdentifier entityId
      {
          get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0); }
      }

      public byte forceId
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, 18, 0); }
      }

      public byte artPartCount
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, 19, 0); }
      }

      public EntityType entityType
      {
          get { return DecoderFactory.decode<EntityType>(myData.bytes, 20, 0); }
      }

      public EntityType guise
      {
          // Uses the same 8-byte EntityType layout as entityType at 20, so the guise follows at
          // 28.
          get { return DecoderFactory.decode<EntityType>(myData.bytes, 28, 0); }
      }

      public Vector3 linearVelocity
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 36, 0); }
      }

      public Vector3d location
      {
          get { return DecoderFactory.decode<Vector3d>(myData.bytes, 48, 0); }
      }

      public Vector3 orientation
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 72, 0); }
      }

      public uint appearance
      {
          get { return DecoderFactory.decode<uint>(myData.bytes, 84, 0); }
      }

      public byte deadReckoningAlgorithm
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, 88, 0); }
      }

      /// <summary>
      /// Returns the 15 bytes from 89 to 103 as a raw array, ending where linearAcceleration starts
      /// at 104.
      /// </summary>
      public byte[] deadReckoningParameters
      {
          get { return DecoderFactory.decode<Byte[]>(myData.bytes, 89, 15); }
      }

      public Vector3 linearAcceleration
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 104, 0); }
      }

      public Vector3 angularVelocity
      {
          get { return DecoderFactory.decode<Vector3>(myData.bytes, 116, 0); }
      }

      public String markingText
      {
          // Reads 11 bytes, 129–139, ending where capabilities begins at 140.
          get { return DecoderFactory.decode<String>(myData.bytes, 129, 11); }
      }

      public uint capabilities
      {
          get { return DecoderFactory.decode<uint>(myData.bytes, 140, 0); }
      }

      public ArticulatedPart[] artParts
      {
          get
          {
              ArticulatedPart[] rval = new ArticulatedPart[artPartCount];
              // Parts follow capabilities at 144, and each advances the position by its reported
              // size. If every part reports size 16, the third starts at 144 + 32 = 176. An
              // artPartCount of 0 yields an empty array.
              int offset = 144;
              for (int idx = 0; idx < artPartCount; idx++)
              {
                  rval[idx] = new ArticulatedPart(myData.bytes.AsSpan()[offset..]);
                  offset += rval[idx].size;
              }
              return rval;
          }
      }
    }
}
