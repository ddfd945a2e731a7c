/*
 * Decodes an environment record header (32-bit type, 16-bit length, an index byte and a padding
 * byte) and copies the body that follows the 8-byte header.
 */
using System;
using Util;

namespace DIS
{
    public class EnvironmentRecord
    {
        public uint type { get; set; }
        public ushort length { get; set; }
        public byte index { get; set; }
        public int size { get { return length; }}
        public byte padding1 { set { this._padding1 = value; } }
        public byte[] record { get; set; }

        private byte _padding1;

        public EnvironmentRecord(Span<byte> d)
        {
            type = BigEndianConverter.ReadUInt32(d, 0);
            length = BigEndianConverter.ReadUInt16(d, 4);
            // The wire length is divided by 8 before use, and size reports this divided value: a
            // wire length of 256 becomes 32, and then 24 body bytes are copied.
            length = (ushort) (length / 8);
            index = d[6];
            padding1 = d[7];
            record = DecoderFactory.decode<byte[]>(d, 8, length - 8);
        }
    }
}
