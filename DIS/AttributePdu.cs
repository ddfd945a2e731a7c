/*
 * Decodes an Attribute PDU on demand. Each property reads straight from the datagram bytes at a
 * fixed position shifted by myOffset. No decoded value is stored, so every get decodes again. The
 * record-set array is built by walking variable-length sets one after another, starting at
 * myOffset + 32.
 */
using System;
using Util;

namespace DIS
{
    public class AttributePdu : Pdu
    {
      public static Pdu create(Datagram d) {
        return new AttributePdu(d);
      }

      /// <summary>
      /// Base position added to every field offset below. It is 0 when the object is built through
      /// create, so fields are then read relative to the start of the datagram.
      /// </summary>
      private int myOffset;

      public AttributePdu(Datagram d, int offset = 0)
        : base(d)
      {
           myOffset = offset;
      }

      public SimulationAddress originatingAddress
      {
          get { return DecoderFactory.decode<SimulationAddress>(myData.bytes, originatingAddressOffset, 0); }
      }

      public byte attributeRecordPduType
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, attributeRecordPduTypeOffset, 0); }
      }

      public byte attributeRecordProtocolVersion
      {
          get { return DecoderFactory.decode<byte>(myData.bytes, attributeRecordProtocolVersionOffset, 0); }
      }

      public ushort attributeRecordSetCount
      {
          get { return DecoderFactory.decode<ushort>(myData.bytes, attributeRecordSetCountOffset, 0); }
      }

      public AttributeRecordSet[] attributeRecordSets
      {
          get
          {
              // Sets vary in length, so each start is the previous start plus that set's size. For
              // example, with myOffset 0 and a first set of size 20, the second set begins at 32 +
              // 20 = 52. A count of 0 yields an empty array.
              AttributeRecordSet[] rval = new AttributeRecordSet[attributeRecordSetCount];
              int offset = attributeRecordSetsOffset;
              for (int idx = 0; idx < attributeRecordSetCount; idx++)
              {
                  rval[idx] = new AttributeRecordSet(myData.bytes.AsSpan()[offset..]);
                  offset += rval[idx].size;
              }
              return rval;
          }
     }

      /// <summary>
      /// location in byte array of originatingAddress
      /// </summary>
      private int originatingAddressOffset
      {
          get { return myOffset + 12; }
      }

      /// <summary>
      /// location in byte array of attributeRecordPduType
      /// </summary>
      private int attributeRecordPduTypeOffset
      {
          get { return myOffset + 22; }
      }

      /// <summary>
      /// location in byte array of attributeRecordProtocolVersion
      /// </summary>
      private int attributeRecordProtocolVersionOffset
      {
          get { return myOffset + 23; }
      }

      /// <summary>
      /// location in byte array of attributeRecordSetCount
      /// </summary>
      private int attributeRecordSetCountOffset
      {
          // The two-byte count sits at 30–31, so the sets follow directly at 32.
          get { return myOffset + 30; }
      }

      /// <summary>
      /// location in byte array of attributeRecordSets
      /// </summary>
      private int attributeRecordSetsOffset
      {
          get { return myOffset + 32; }
      }
      
    }
}
