/*
 * Decodes a variable datum: a 32-bit id, a 32-bit length, the data bytes, then zero to seven
 * padding bytes that round the data up to an eight-byte boundary.
 */
using System;
using Util;

namespace DIS
{
    public class VariableDatum
    {
        public enum LengthDataType { Bits, Bytes }

        public int size
        {
            get { return 4 + 4 + data.Length + padding.Length;  }
        }

        public VariableDatum(Span<byte> d, LengthDataType ldtype = LengthDataType.Bits)
        {
            id = BigEndianConverter.ReadUInt32(d, 0);
            length = BigEndianConverter.ReadUInt32(d, 4);
            // By default the length is given in bits and converted to bytes; a remainder only
            // triggers a warning and is then dropped.
            if(ldtype == LengthDataType.Bits)
            {
                if((length % 8) != 0)
                {
                    Warn.print("Data length not a multiple of 8");
                }
                length = length / 8;
            }
            data = DecoderFactory.decode<byte[]>(d, 8, (int)length);
            // For example, 12 data bytes need (8 - 4) % 8 = 4 padding bytes, making size 8 + 12 +
            // 4 = 24.
            int padSize = (8 - (int)length % 8) % 8;
            padding = DecoderFactory.decode<byte[]>(d, 8 + (int)length, padSize);
        }

        public uint id { get; set; }
        public uint length { get; set; }
        public byte[] data { get; set; }
        public byte[] padding { get; set; }
    }
}
