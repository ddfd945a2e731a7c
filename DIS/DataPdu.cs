/*
 * Decodes a Data PDU from the datagram bytes on every property get. It reads the originating and
 * receiving identifiers, the request id and the two counts at fixed offsets. It then walks the
 * fixed datum list from byte 40, and the variable datum list that follows it.
 */
using System;
using System.Collections.Generic;

namespace DIS {
    public class DataPdu : Pdu {

      public static Pdu create(Datagram d) {
        return new DataPdu(d);
      }

        public DataPdu(Datagram d) : base(d) { }

        public EntityIdentifier originatingId {
            get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 12, 0); }
        }

        public EntityIdentifier receivingId {
            get { return DecoderFactory.decode<EntityIdentifier>(myData.bytes, 18, 0); }
        }

        public uint requestId {
            get { return DecoderFactory.decode<uint>(myData.bytes, 24, 0); }
        }

        public uint fixedDatumCount {
            get { return DecoderFactory.decode<uint>(myData.bytes, 32, 0); }
        }

        public uint variableDatumCount {
            get { return DecoderFactory.decode<uint>(myData.bytes, 36, 0); }
        }

        public FixedDatum[] fixedDatum {
            get
            {
                uint count = fixedDatumCount;
                List<FixedDatum> rval = new List<FixedDatum>();
                // The fixed list starts right after the variable datum count, which occupies bytes
                // 36–39. Each datum moves the position forward by its own size.
                int offset = 40;
                for (uint idx = 0; idx < count; idx++)
                {
                    FixedDatum datum = new FixedDatum(myData.bytes.AsSpan()[offset..]);
                    rval.Add(datum);
                    offset += datum.size;
                }
                return rval.ToArray();
            }
        }

        public VariableDatum[] variableDatum {
            get
            {
                uint count = variableDatumCount;
                List<VariableDatum> rval = new List<VariableDatum>();
                int offset = variableDatumOffset;
                for (uint idx = 0; idx < count; idx++)
                {
                    // The selected LengthDataType.Bits makes each record's length field count
                    // bits, not bytes.
                    VariableDatum datum = new VariableDatum(myData.bytes.AsSpan()[offset..], VariableDatum.LengthDataType.Bits);
                    rval.Add(datum);
                    offset += datum.size;
                }
                return rval.ToArray();
            }
        }

        /// <summary>
        /// position in the array of bytes where the variable datum list appears
        /// </summary>
        private int variableDatumOffset {
            // The start of the variable list is computed from the count alone, at 8 bytes per
            // fixed datum. With fixedDatumCount 3, the variable list starts at 40 + 24 = 64.
            get { return 40 + (int)fixedDatumCount * 8; }
        }
    }
}
